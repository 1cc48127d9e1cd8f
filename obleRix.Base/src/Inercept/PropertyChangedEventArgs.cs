/*
 * Exposes the three values it is built with through read-only properties; afterwards only Dispose
 * changes anything, by nulling both values while the name stays.
 */
namespace PortalBuilder.Base.Inercept {
    using System;

    public class PropertyChangedEventArgs : EventArgs, IDisposable {
        protected object m_OldValue;
        protected object m_NewValue;
        protected string m_Property = "";

        public PropertyChangedEventArgs(string property, object oldValue, object newValue) {
            m_Property = property;
            m_OldValue = oldValue;
            m_NewValue = newValue;
        }

        public string Property {
            get {
                return m_Property;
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

        ~PropertyChangedEventArgs() {
            Dispose();
        }

        /// <summary>
        /// Sets both values to null, so reads after disposal return null; calling it again, as the
        /// finalizer may, does no harm because it only assigns null.
        /// </summary>
        public void Dispose() {
            m_NewValue = null;
            m_OldValue = null;
        }
    }
}
