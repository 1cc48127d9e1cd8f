/*
 * Registers this assembly's dialogs and menu commands with the IDE when the add-in loads. The
 * assembly attribute below applies the Addin attribute to its own assembly. When BildItems runs,
 * it first does the base work, then adds twelve dialog builders to the shared dialog factory.
 * Last, it gets the menu service from the IDE services and passes it this assembly.
 */
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;

[assembly: PortalBuilder.PortalDialogs.Addin]

namespace PortalBuilder.PortalDialogs
{
    /// <summary>
    /// The attribute may be placed only on an assembly, which matches the assembly-level use above.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin()
            : base()
        {
        }

        #region AddinAttribute Members

        public override void BildItems()
        {
            // Base registration runs before this add-in's own builders are added.
            base.BildItems();
            // Each builder goes into the one factory for IDialogContent and IDEDialogBuilder,
            // where later requests for a dialog find it.
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.RoleList.DialogRoleListBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.AccountList.DialogUserAccountBulder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.PageName.DialogNewPageNameBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new RoleStartupPage.FrmRoleStartupPageBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new NewDataGroup.DialogNewDataGroupBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.SelectDataColumn.FrmSelectDataColumnBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.EditDGColumn.FrmEditColumnBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.SelectDataGroup.SelectDataGroupDialogBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.ExternalDGProvider.ExternalDGProviderDialogBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.NewDataViewGroup.DialogNewDataVewGroupBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.UserAccount.UserAccountDialogBuilder());
            oXFactory<IDialogContent, IDEDialogBuilder>.Factory.AddBuilder(new PortalDialogs.RequestPermission.DialogRequestPermissionBuilder());

            IMenuService ms = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            // The assembly comes from this attribute's runtime type, so the menu service receives
            // the assembly that holds these dialogs.
            ms.AddMenuCommand(this.GetType().Assembly);
        }

        #endregion
    }
}
