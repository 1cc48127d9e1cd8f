using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Root of the model classes. Every model gets a UMID of its own when it is made; Type is the
    /// class name, which is also the model's XML element name and its builder key.
    /// </summary>
    [Serializable]
    public class CBaseModel : IBaseModel
    {
        protected string m_ModelName = string.Empty;
        protected string m_UMID = Guid.NewGuid().ToString("N");

        public CBaseModel()
        {
        }

        public virtual string ModelName
        {
            get { return m_ModelName; }
            set { m_ModelName = value; }
        }

        public virtual string UMID
        {
            get { return m_UMID; }
            set { m_UMID = value; }
        }

        public virtual string Type
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// A copy of this model; models holding other models copy those too.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return m_ModelName;
        }
    }
}
