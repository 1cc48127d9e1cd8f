using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A text that shows the value of its bound column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CViewText : CViewControl, IViewText
    {
        protected string m_TextValue = string.Empty;

        public CViewText()
        {
        }

        public string TextValue
        {
            get { return m_TextValue; }
            set { m_TextValue = value; }
        }
    }
}
