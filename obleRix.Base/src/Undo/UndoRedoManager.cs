/*
 * Records property changes on watched objects as undo entries and replays them. Objects are
 * registered with AddObject, and each PropertyChanged event that passes the RequireUndo flag, the
 * NotUndoablePropertyAttribute check and a value-equality test pushes the old value onto the undo
 * stack. Undo pops an entry, pushes the current value onto the redo stack, then restores the old
 * value through reflection. Redo pops from the redo stack and writes that value back. Listeners
 * learn of stack changes through UndoRedoChange.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PortalBuilder.Base.Inercept;
using System.ComponentModel;
using System.Reflection;

namespace PortalBuilder.Base.Undo
{
    public class UndoRedoManager : IDisposable
    {
        /// <summary>
        /// Wraps a Stack and adds removal of every entry that belongs to one owner; Push and Pop
        /// are internal, so outside code adds entries through the manager.
        /// </summary>
        public class UndoRedoStack : IEnumerable<UndoRedoStackItem>
        {
            Stack<UndoRedoStackItem> m_Stack = new Stack<UndoRedoStackItem>();
            public UndoRedoStack() { }

            /// <summary>
            /// Drains the stack into a temporary one, dropping entries whose Owner is obj by
            /// reference, then pours it back; the double reversal keeps the remaining entries in
            /// their original order. For top-to-bottom A, B, C with B owned by obj, the temporary
            /// stack holds C over A, and the result is again A over C.
            /// </summary>
            public void Remove(object obj)
            {
                UndoRedoStack keptStack = new UndoRedoStack();
                while (Count > 0)
                {
                    UndoRedoStackItem item = Pop();
                    if (!ReferenceEquals(item.Owner, obj))
                        keptStack.Push(item);

                }
                while (keptStack.Count > 0)
                {
                    this.Push(keptStack.Pop());
                }
            }

            internal void Push(UndoRedoStackItem item)
            {
                m_Stack.Push(item);
            }
            internal UndoRedoStackItem Pop()
            {
                return m_Stack.Pop();
            }

            public int Count
            {
                get { return m_Stack.Count; }
            }

            public void Clear()
            {
                m_Stack.Clear();
            }

            public IEnumerator<UndoRedoStackItem> GetEnumerator()
            {
                return m_Stack.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return m_Stack.GetEnumerator();
            }
        }

        /// <summary>
        /// One recorded change: the object, the property name and the value to write back when the
        /// entry is applied.
        /// </summary>
        public class UndoRedoStackItem : IDisposable
        {
            protected object m_Owner;
            protected string m_Property = "";
            protected object m_Value = "";

            public UndoRedoStackItem(object owner, string property, object value)
            {
                m_Owner = owner;
                m_Property = property;
                m_Value = value;
            }

            ~UndoRedoStackItem()
            {
                this.Dispose();
            }

            public string Property
            {
                get { return m_Property; }
            }

            public object Value
            {
                get { return m_Value; }
            }

            public object Owner
            {
                get { return m_Owner; }
            }

            /// <summary>
            /// Reads the property's current value before overwriting it so the change can be
            /// redone; swapping these two steps would record the restored value instead of the one
            /// being undone. The redo entry goes straight onto RedoStack, without AddToRedo and its
            /// event.
            /// </summary>
            public virtual void Undo(UndoRedoManager undoRedoManager)
            {
                PropertyInfo property = this.GetProperty(Owner, Property);
                object value = property.GetValue(Owner, null);
                UndoRedoStackItem item = new UndoRedoStackItem(Owner, Property, value);

                undoRedoManager.RedoStack.Push(item);

                property.SetValue(Owner, Value, null);
            }

            /// <summary>
            /// Only writes the stored value; nothing here pushes an undo entry.
            /// </summary>
            public virtual void Redo(UndoRedoManager undoRedoManager)
            {
                PropertyInfo property = this.GetProperty(Owner, Property);
                property.SetValue(Owner, Value, null);
            }

            /// <summary>
            /// Looks up a public instance property by name on the owner's runtime type; subclasses
            /// can override this to change how the target property is found.
            /// </summary>
            protected virtual PropertyInfo GetProperty(object owner, string property)
            {
                return owner.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            }

            public override string ToString()
            {
                return string.Format("{0} : {1}", Property, Value);
            }

            public void Dispose()
            {
                m_Owner = null;
                m_Property = null;
                m_Value = null;
            }
        }

        protected UndoRedoStack m_UndoStack;
        protected UndoRedoStack m_RedoStack;
        public event EventHandler UndoEvent;
        public event EventHandler RedoEvent;
        public event EventHandler UndoRedoChange;
        protected object m_Owner = null;

        /// <summary>
        /// When false, obj_PropertyChanged records nothing; Undo turns it off while it writes
        /// values back.
        /// </summary>
        protected bool m_RequireUndo = true;

        private bool m_InRedo = false;

        public UndoRedoManager()
        {
            m_RedoStack = new UndoRedoStack();
            m_UndoStack = new UndoRedoStack();
        }

        public UndoRedoManager(object owner)
            : this()
        {
            m_Owner = owner;
        }
        ~UndoRedoManager()
        {
            this.Dispose();
        }

        public int UndoLevel
        {
            get { return m_UndoStack.Count; }
        }
        public int RedoLevle
        {
            get { return m_RedoStack.Count; }
        }
        public bool RequireUndo
        {
            get { return m_RequireUndo; }
            set { m_RequireUndo = value; }
        }
        public UndoRedoStack UndoStack
        {
            get { return m_UndoStack; }
        }
        public UndoRedoStack RedoStack
        {
            get { return m_RedoStack; }
        }
        public object Owner
        {
            get { return m_Owner; }
        }
        public bool AllowUndo { get { return UndoLevel > 0; } }
        public bool AllowRedo { get { return RedoLevle > 0; } }

        /// <summary>
        /// Only subscribes; nothing is recorded until the object raises PropertyChanged.
        /// </summary>
        public void AddObject(INotifyPropertyChange obj)
        {
            obj.PropertyChanged += new PropertyChangedHandler(this.obj_PropertyChanged);

        }

        void obj_PropertyChanged(object sender, PortalBuilder.Base.Inercept.PropertyChangedEventArgs e)
        {
            // An entry is recorded only while recording is on, the property lacks
            // NotUndoablePropertyAttribute and the value really changed; the old value is stored
            // so that Undo can write it back.
            if (m_RequireUndo && IsUndoableProperty(sender, e.Property) && !IsEquals(e.OldValue, e.NewValue))
            {
                AddToUndo(new UndoRedoStackItem(sender, e.Property, e.OldValue));
            }
        }

        /// <summary>
        /// Uses Equals when the old value exists, otherwise falls back to reference comparison:
        /// null and null give true, null and "a" give false, and two boxed 5s give true through
        /// Equals.
        /// </summary>
        protected bool IsEquals(object oldValue, object newValue)
        {
            if (oldValue != null && oldValue.Equals(newValue))
                return true;
            if (oldValue != newValue)
                return false;
            return true;
        }

        protected bool IsUndoableProperty(object obj, string property)
        {
            // Finds the property by name on the sender's runtime type and treats it as undoable
            // unless it carries NotUndoablePropertyAttribute.
            return !System.Attribute.IsDefined(obj.GetType().GetProperty(property), typeof(NotUndoablePropertyAttribute));
        }

        /// <summary>
        /// Besides unsubscribing, purges the object's entries from both stacks, so later Undo or
        /// Redo calls no longer write to the removed object.
        /// </summary>
        public void RemoveObject(INotifyPropertyChange obj)
        {
            obj.PropertyChanged -= new PropertyChangedHandler(this.obj_PropertyChanged);
            m_UndoStack.Remove(obj);
            m_RedoStack.Remove(obj);
        }

        public void Undo()
        {
            if (UndoLevel > 0)
            {
                // Recording is off during the write so that the property set the item performs
                // does not push a new undo entry; the finally block turns it back on even if the
                // undo step fails.
                UndoRedoStackItem item = null;
                try
                {
                    try
                    {
                        // fix endless looping
                        m_RequireUndo = false;

                        item = m_UndoStack.Pop();
                        item.Undo(this);

                        OnUndo(item);
                        OnUndoRedoChange();
                    }
                    catch
                    {
                        if (item != null)
                        {
                            m_UndoStack.Push(item);
                            OnUndoRedoChange();
                        }
                        throw;
                    }
                }
                finally
                {
                    // fix endless looping
                    m_RequireUndo = true;
                }
            }
        }

        /// <summary>
        /// Unlike Undo, this leaves RequireUndo on, so if the owner raises PropertyChanged for the
        /// redone set, obj_PropertyChanged records it as a fresh undo entry.
        /// </summary>
        public void Redo()
        {
            UndoRedoStackItem item = null;
            try
            {
                try
                {
                    if (RedoLevle > 0)
                    {
                        m_InRedo = true;
                        item = m_RedoStack.Pop();
                        item.Redo(this);

                        OnRedo(item);
                        OnUndoRedoChange();
                    }
                }
                catch
                {
                    if (item != null)
                    {
                        m_RedoStack.Push(item);
                        OnUndoRedoChange();
                    }
                    throw;
                }
            }
            finally
            {
                m_InRedo = false;
            }
        }

        /// <summary>
        /// Lets callers push hand-built entries, such as UndoRedoStackItem subclasses overriding
        /// Undo or Redo, and raises UndoRedoChange. A new edit, pushed while recording is on and
        /// outside a redo, drops what could be redone; entries pushed while an undo or redo
        /// replays keep it.
        /// </summary>
        public void AddToUndo(UndoRedoStackItem item)
        {
            m_UndoStack.Push(item);
            if (m_RequireUndo && !m_InRedo)
                m_RedoStack.Clear();
            OnUndoRedoChange();
        }
        public void AddToRedo(UndoRedoStackItem item)
        {
            m_RedoStack.Push(item);
            OnUndoRedoChange();
        }

        protected void OnUndo(UndoRedoStackItem sItem)
        {
            if (UndoEvent != null)
                UndoEvent(this, EventArgs.Empty);
        }

        protected void OnRedo(UndoRedoStackItem sItem)
        {
            if (RedoEvent != null)
                RedoEvent(this, EventArgs.Empty);
        }
        protected void OnUndoRedoChange()
        {
            if (UndoRedoChange != null)
                UndoRedoChange(this, EventArgs.Empty);
        }

        #region IDisposable Members

        /// <summary>
        /// Drops the owner reference and empties both stacks; the finalizer also calls this.
        /// </summary>
        public void Dispose()
        {
            m_Owner = null;
            m_UndoStack.Clear();
            m_RedoStack.Clear();
        }

        #endregion
    }
}
