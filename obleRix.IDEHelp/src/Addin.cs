/*
 * Builds the add-in's items: after the base items, creates a help pad and shows it in the
 * workspace.
 */
[assembly: obleRix.IDEHelp.Addin]

namespace obleRix.IDEHelp
{
	using PortalBuilder.IDE;
	using PortalBuilder.Base;

	public class Addin: AddinAttribute
	{
	public			Addin()
	{

	}

	~Addin()
	{

	}

		// overrides

	public override void BildItems()
	{
		base.BildItems ();
	

		IPadContent padContent  = new HelpPad();
		oXWorkSpace.WorkSpace.ShowPad (padContent);
	}
	}
}
