/*
 * Registers the page designer's builders and menu commands with the IDE when the assembly
 * attribute below is processed. BildItems fills two shared factories in turn: first one builder
 * per HTML control kind for HTMLControl, then four page designer builders for IModelDesigner. Each
 * control builder names a model type through ModelType and wraps a model of that type in its
 * HTMLControl, throwing when the first constructor value is missing or of the wrong type. Menu
 * commands are added last, after every builder is in place.
 */
using PortalBuilder.Model;
using System;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Base.Factory;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;

[assembly: PageDesigner.Addin]

namespace PageDesigner
{
    /// <summary>
    /// Assembly-level attribute the IDE uses to load this add-in and let it register its builders.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        /// <summary>
        /// Takes no arguments, so the bare assembly attribute above can create it; all registration
        /// happens later in BildItems.
        /// </summary>
        public Addin()
        { }

        /// <summary>
        /// The base registration runs first, then every control builder this add-in supplies is
        /// added to the shared factory.
        /// </summary>
        public override void BildItems()
        {
            // Keeps whatever the base attribute registers before the controls here are added.
            base.BildItems();

            //ControlBuilder
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLButtonBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLCheckBoxBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLEditFieldBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLEditTextBuilder());
            // HTMLLabelBuilder takes CLabel models; like the other control builders shown, it
            // throws InvalidOperationException with no constructor values and InvalidCastException
            // for a model of another type.
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLLabelBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLLineBuilder());
            // HTMLImageBuilder takes CImage models, whose picture file is chosen from the portal's
            // Images\Pages folder.
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLImageBuilder());   
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLSelectedBoxBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLSelectedListBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLOptionFieldBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLFileUploadBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLImageUploadBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLGridViewBuilder());
            // The page, insert, select and preview page builders also go into the HTMLControl
            // factory; the designer factory below gets its own page designer builders.
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLPageBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLInsertPageBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLSelectPageBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLPreviewPageBuilder());
            // HTMLViewFieldBuilder takes its model type name from the CViewField class name
            // instead of a literal string.
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLViewFieldBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLViewTextBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLViewCheckBoxBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLViewFileBuilder()); 
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLViewImageBuilder());
            oXFactory<HTMLControl,HTMLControlBuilder>.Factory.AddBuilder(new HTMLLinkControlBuilder());
            // HTMLDGFilterBuilder answers to the model type "DGFilter" and wraps such models in
            // HTMLDGFilter.
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLDGFilterBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLBindEditFieldBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLMandatoryValidatorBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLCompareValidatorBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLGridViewRowsActionsBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLButtonConfirmBuilder());
            oXFactory<HTMLControl, HTMLControlBuilder>.Factory.AddBuilder(new HTMLDynamicFilterBuilder());

            //DesignerBuilder
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new PortalPageDesignerBuilder());
            // Designer builders go into a separate factory instance, the IModelDesigner one,
            // distinct from the control builders above.
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new PortalSelectPageDesignerBuilder());
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new InsertPortalPageDesignerBuilder());
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new PortalPreviewPageDesignerBuilder());
            
            // The menu service is looked up only after all builders are registered, so menu
            // commands found in this assembly can create any of these controls.
            IMenuService service = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            // Menu commands are discovered from this assembly rather than listed here.
            service.AddMenuCommand(this.GetType().Assembly);
        }
    }
}
