/*
 * Dialog content contract that exposes the new page's name as a readable and writable string.
 */
namespace PortalBuilder.IDE
{
	public interface INewPageNameDialog: IDialogContent
	{
		string PageName{get;set;}
	}
}
