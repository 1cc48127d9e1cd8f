/*
 * Four builders match page model type names (PortalPage, PortalInsertPage, PortalSelectPage and
 * PortalPreviewPage) to the same designer. Each Build call returns a new HTMLEditor instance. The
 * overload that takes constructor values ignores them and simply calls Build, so any arguments
 * passed in have no effect. The Type string is the key that links a builder to its model type. The
 * four classes differ only in that string.
 */
using System;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.Base;

namespace PageDesigner
{   
    public class PortalPageDesignerBuilder : ModelDesignerBuider
    {
        public PortalPageDesignerBuilder()
        {}

        public override IModelDesigner Build()
        {
            return new HTMLEditor();
        }

        public override IModelDesigner Build(object[] constructorValues)
        {
            // The constructor values are discarded, and an editor is created just as with the
            // parameterless call.
            return Build();
        }

        public override string Type
        {
            get { return "PortalPage"; }
        }
    }

    public class InsertPortalPageDesignerBuilder : ModelDesignerBuider
    {
        public InsertPortalPageDesignerBuilder()
        { }

        public override IModelDesigner Build()
        {
            return new HTMLEditor();
        }

        public override IModelDesigner Build(object[] constructorValues)
        {
            return Build();
        }

        public override string Type
        {
            // The insert page shares the HTMLEditor designer used for portal pages.
            get { return "PortalInsertPage"; }
        }
    }

    public class PortalSelectPageDesignerBuilder : ModelDesignerBuider
    {
        public PortalSelectPageDesignerBuilder()
        { }

        public override IModelDesigner Build()
        {
            return new HTMLEditor();
        }

        public override IModelDesigner Build(object[] constructorValues)
        {
            return Build();
        }

        public override string Type
        {
            get { return "PortalSelectPage"; }
        }
    }
    public class PortalPreviewPageDesignerBuilder : ModelDesignerBuider
    {
        public PortalPreviewPageDesignerBuilder()
        { }

        public override IModelDesigner Build()
        {
            return new HTMLEditor();
        }

        public override IModelDesigner Build(object[] constructorValues)
        {
            return Build();
        }

        public override string Type
        {
            // This string matches the ModelType of HTMLPreviewPageBuilder, so the same model type
            // name selects both the editor and the control wrapper.
            get { return "PortalPreviewPage"; }
        }
    }
}
