/*
 * Keeps the UMID of the last filter added, saves the DataGroup name in view state, and reads the
 * selected row from session under that name.
 */
using PortalBuilder.Model;
namespace PortalBuilder.ASP {

	public class AspPreviewPage: AspPage,IPortalPreviewPage {
		string m_DGFilterUMID = string.Empty;
		public AspPreviewPage() {
		}

		~AspPreviewPage() {
		}

		public string DGFilterUMID {
			get {
				return m_DGFilterUMID;
			}
		}
		protected override void AddedControl(System.Web.UI.Control control, int index)
		{
			base.AddedControl (control, index);
			if(control is IDGFilter)
			{
				// A later filter overwrites this value, so only the last one added counts.
				m_DGFilterUMID=(control as IDGFilter).UMID;
			}
		}

		public string DataGroup
		{
			get
			{
				return (base.ViewState["DataGroup"]!=null?(string)base.ViewState["DataGroup"]:string.Empty);
			}
			set
			{
				base.ViewState["DataGroup"]=value;
			}
		}

		public IDGRow SelectedRow
		{
			get
			{
				IDGRow rtn=null;
				// An unset DataGroup gives the key ".Row"; a missing or non-IDGRow value yields
				// null.
				rtn= Page.Session[DataGroup+".Row"] as IDGRow;
				return rtn;
			}

		}
	}
}
