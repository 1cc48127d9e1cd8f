/*
 * Built like the changed notice, plus a Cancel flag that is false until a listener sets it; the
 * three constructor values stay read-only.
 */
namespace PortalBuilder.Base.Inercept {
    using System;

    public class PropertyChangingEventArgs : EventArgs, IDisposable {
        protected object m_OldValue;
        protected object m_NewValue;
        protected string m_Property = "";
        protected bool m_Cancel = false;

        public PropertyChangingEventArgs(string property, object oldValue, object newValue) {
            m_Property = property;
            m_OldValue = oldValue;
            m_NewValue = newValue;
        }

        public string Property {
            get {
                return m_Property;
            }
        }

        /// <summary>
        /// The flag simply stores the last value written, so a later listener can set it back to
        /// false and undo an earlier cancel.
        /// </summary>
        public bool Cancel {
            get {
                return m_Cancel;
            }
            set {
                m_Cancel = value;
            }
        }

        public object OldValue {
            get {
                return m_OldValue;
            }
        }

        public object NewValue {
            get {
                return m_NewValue;
            }
        }

        ~PropertyChangingEventArgs() {
            Dispose();
        }

        /// <summary>
        /// Clears only the two values; Cancel and Property keep their state after disposal.
        /// </summary>
        public void Dispose() {
            m_NewValue = null;
            m_OldValue = null;
        }
    }
}
