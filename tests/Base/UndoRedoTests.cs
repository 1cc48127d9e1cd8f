/*
 * Checks UndoRedoManager against an object that reports its own property changes. A change to Name
 * is recorded, while a change to the property marked NotUndoableProperty is not. Undo, Redo and a
 * new edit after an Undo then behave like an undo stack.
 */
using System;
using PortalBuilder.Base.Inercept;
using PortalBuilder.Base.Undo;
using Xunit;

namespace PortalBuilder.Tests.Base
{
    public class Watched : INotifyPropertyChange
    {
        private string m_Name = "first";
        private string m_Note = "";

        public event PropertyChangedHandler PropertyChanged;
        public event PropertyChangingHandler PropertyChanging;

        public string Name
        {
            get { return m_Name; }
            // The field changes first, then PropertyChanged carries the old and new values, which
            // the manager needs to restore and reapply the change.
            set { string old = m_Name; m_Name = value; FirePropertyChanged("Name", old, value); }
        }

        [NotUndoableProperty]
        public string Note
        {
            get { return m_Note; }
            set { string old = m_Note; m_Note = value; FirePropertyChanged("Note", old, value); }
        }

        /// <summary>
        /// Returns false and raises no PropertyChanging event, because these tests only use
        /// PropertyChanged.
        /// </summary>
        public bool FirePropertyChanging(string property, object oldValue, object newValue)
        {
            return false;
        }

        public void FirePropertyChanged(string property, object oldValue, object newValue)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property, oldValue, newValue));
        }
    }

    public class UndoRedoTests
    {
        [Fact]
        public void PropertyChangeIsUndoneAndRedone()
        {
            UndoRedoManager undo = new UndoRedoManager();
            Watched watched = new Watched();
            undo.AddObject(watched);

            watched.Name = "second";
            watched.Note = "not recorded";
            // Only the Name change counts, because Note carries NotUndoableProperty, so UndoLevel
            // is 1 and not 2.
            Assert.Equal(1, undo.UndoLevel);

            undo.Undo();
            Assert.Equal("first", watched.Name);
            // After one Undo, Name is back to "first" and the undone change can be redone.
            Assert.True(undo.AllowRedo);

            undo.Redo();
            Assert.Equal("second", watched.Name);

            // A new edit after an undo drops what could be redone.
            undo.Undo();
            watched.Name = "third";
            Assert.False(undo.AllowRedo);
        }
    }
}
