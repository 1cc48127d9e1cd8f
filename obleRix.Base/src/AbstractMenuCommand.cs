/*
 * Only Text, IsEnabled, IsChecked and Icon raise PropertyChanged. Each raises it on every set,
 * even when the value does not change. Path, Index, ImageID and the separator flags are plain
 * storage with no notice. The event carries only the property name, so a listener reads the new
 * value back from the command. Dispose detaches all listeners before the base disposal runs.
 */
using System;
using System.Drawing;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Base of the menu commands: holds what a menu item shows and tells the item when Text,
    /// IsEnabled, IsChecked or Icon change.
    /// </summary>
    public abstract class AbstractMenuCommand : AbstractCommand, IMenuCommand
    {
        /// <summary>
        /// The string fields start empty rather than null, so readers of Text, Path and ImageID get
        /// an empty string by default.
        /// </summary>
        protected string m_Text = string.Empty;
        protected string m_Path = string.Empty;
        protected int m_Index = 0;
        protected string m_ImageID = string.Empty;
        protected Image m_Icon = null;
        protected bool m_IsEnabled = true;
        protected bool m_IsChecked = false;
        protected bool m_BeginSeparator = false;
        protected bool m_EndSeparator = false;

        public event PropertyChangeDelegate PropertyChanged;

        public AbstractMenuCommand()
        {
        }

        /// <summary>
        /// Text and Path are virtual; an override of Text that does not call the base setter also
        /// skips the change notice.
        /// </summary>
        public virtual string Text
        {
            get { return m_Text; }
            set { m_Text = value; OnPropertyChanged("Text"); }
        }

        public virtual string Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set { m_IsEnabled = value; OnPropertyChanged("IsEnabled"); }
        }

        public bool IsChecked
        {
            get { return m_IsChecked; }
            set { m_IsChecked = value; OnPropertyChanged("IsChecked"); }
        }

        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        public string ImageID
        {
            get { return m_ImageID; }
            set { m_ImageID = value; }
        }

        public Image Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; OnPropertyChanged("Icon"); }
        }

        public bool BeginSeparator
        {
            get { return m_BeginSeparator; }
            set { m_BeginSeparator = value; }
        }

        public bool EndSeparator
        {
            get { return m_EndSeparator; }
            set { m_EndSeparator = value; }
        }

        /// <summary>
        /// Called when this command's own drop-down opens.
        /// </summary>
        public virtual void OnPopup()
        {
        }

        /// <summary>
        /// Called when the menu holding this command opens; commands update their state here.
        /// </summary>
        public virtual void OnParentPopup()
        {
        }

        /// <summary>
        /// Passes only the property name; with no listener attached it does nothing.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(propertyName);
        }

        /// <summary>
        /// Clearing the event first means no PropertyChanged reaches a listener once disposal has
        /// begun. It also lets the command drop its references to those listeners.
        /// </summary>
        public override void Dispose()
        {
            PropertyChanged = null;
            base.Dispose();
        }
    }
}
