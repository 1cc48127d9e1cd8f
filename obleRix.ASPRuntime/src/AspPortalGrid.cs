/*
 * Adds row selection to the shared portal grid by supplying a PortalGridView as the inner grid and
 * putting a SelectColumn first. The nested grid turns a postback command named select, in any
 * letter case, into SelectRow, with the argument parsed as the row index.
 */
namespace PortalBuilder.ASP
{
    using System.Web.UI;

    public class AspPortalGrid : AspBasePortalGrid
    {
        public AspPortalGrid() : base() { }

        #region Instance Getter and Static Methods
        protected override BaseGridView CreateGridViewInstance()
        {
            return new PortalGridView();
        }

        // Add the select column.
        protected override void InitializeGridView()
        {
            base.InitializeGridView();
            // Inserted at index 0 after base initialization, so it comes before every configured
            // column.
            m_GridView.Columns.Insert(0, new SelectColumn());
        }

        #endregion

        #region internal class PortalGridView
        internal class PortalGridView : BaseGridView
        {
            public PortalGridView() : base() { }

            protected override void EventHandler(string commndName, string commandArgumnet)
            {
                base.EventHandler(commndName, commandArgumnet);

                // A missing or non-numeric argument selects no row.
                int rowIndex;
                if (commndName.ToLower() == "select" && int.TryParse(commandArgumnet, out rowIndex) && rowIndex >= 0)
                    SelectRow(rowIndex);
            }
        }
        #endregion

    }
}
