using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// A grid column as the page compiler writes it (aspmodel:BoundField and the columns built on
    /// it): it carries its model's name and UMID, by which the grid finds the column's model, its
    /// header is the language string StringID names, and it sorts by its field.
    /// </summary>
    public class BoundField : System.Web.UI.WebControls.BoundField, IBaseModel
    {
        private string m_ID = string.Empty;
        private string m_UMID = string.Empty;
        private string m_ModelName = string.Empty;
        private string m_StringID = string.Empty;

        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string UMID
        {
            get { return m_UMID; }
            set { m_UMID = value; }
        }

        public string ModelName
        {
            get { return m_ModelName; }
            set { m_ModelName = value; }
        }

        public string Type
        {
            get { return GetType().Name; }
        }

        public string StringID
        {
            get { return m_StringID; }
            set { m_StringID = value; }
        }

        /// <summary>
        /// The column sorts by its field, as the grid's sort arrows expect.
        /// </summary>
        public override string SortExpression
        {
            get { return string.IsNullOrEmpty(base.SortExpression) ? DataField : base.SortExpression; }
            set { base.SortExpression = value; }
        }

        public override string HeaderText
        {
            get { return string.IsNullOrEmpty(m_StringID) ? base.HeaderText : oXPortalMultiLang.Lang.GetString(m_StringID); }
            set { base.HeaderText = value; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
