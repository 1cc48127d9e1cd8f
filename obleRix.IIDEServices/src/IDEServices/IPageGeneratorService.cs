/*
 * Contract for building insert, preview, select and plain pages from data groups, with a blank
 * variant for most page kinds.
 */
using PortalBuilder.Base;
using PortalBuilder.Model;


namespace PortalBuilder.IDEServices
{
    public interface IPageGeneratorService
    {
        IPortalInsertPage GenerateInsertPage(IDataGroup dataGroup);
        IPortalInsertPage GenerateBlankInsertPage(IDataGroup dataGroup);

        IPortalPreviewPage GeneratePreviewPage(IDataGroup dataGroup);
        IPortalPreviewPage GenerateBlankPreviewPage(IDataGroup dataGroup);

        /// <summary>
        /// The data view group overload has no blank variant.
        /// </summary>
        IPortalPreviewPage GeneratePreviewPage(IDataViewGroup dataViewGroup);

        IPortalSelectPage GenerateSelectPage(IDataGroup dataGroup);
        IPortalSelectPage GenerateBlankSelectPage(IDataGroup dataGroup);

        IPortalPage GenerateNewPage();

    }
}
