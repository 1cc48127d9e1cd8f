/*
 * When BildItems runs, it registers every model serializer builder in this assembly with the
 * shared model serializer factory, and the XML portal serializer builder with the portal
 * serializer factory. Serializers here later ask that same model factory for a serializer by a
 * type name string. The page serializer passes a control's Type when writing and the XML element
 * name when reading. So a model type can be written or read only if its builder was added in this
 * method.
 */
using PortalBuilder.Base.Factory;
using PortalBuilder.Serializer;

[assembly: PortalBuilder.XMLSerializer.Addin]

namespace PortalBuilder.XMLSerializer
{
    public class Addin : PortalBuilder.Base.AddinAttribute
    {

        /// <summary>
        /// Runs the base registration first, then adds one fresh builder instance per serializable
        /// model type. Nothing here checks for duplicate type names, so what happens when two
        /// builders serve the same name is left to the factory.
        /// </summary>
        public override void BildItems() 
        {
            base.BildItems();

            // Each builder exposes a ModelType name. For example, the page builder's is
            // typeof(PortalPage).Name, which is "PortalPage", and the page serializer calls
            // Factory.Create with names of this kind.
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CButtonSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CLineSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CLabelSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CImageSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CPortalPageSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CEditFieldSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CEditTextSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CSelectedBoxSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CSelectedListSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new COptionFieldSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CCheckBoxSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CFileUploadSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CImageUploadSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CViewFieldSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CViewTextSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CViewListBoxSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CViewCheckBoxSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CViewFileSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CViewImageSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CPortalSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CPortalInsertPageSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CPortalGridViewSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CLinkControlSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CDGFilterSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CBindEditFiledSerializerBuilder());
            // Validators, grid row actions, styles, menu styles and confirmations go into the same
            // factory as the controls, so all of them share one set of type-name keys.
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new MandatoryFieldValidatorSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new ComparerValidatorSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new PortalGridViewRowActionSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new PortalGridViewRowActionsSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new BaseStyleSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new MenuItemStyleSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new MenuItemHoverStyleSerializerrBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new SubMenuItemStyleSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new SubMenuItemHoverStyleSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new CButtonConfirmSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new PortalGridViewRowActionConfirmSerializerBuilder());
            oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.AddBuilder(new DynamicFilterSerializerBuilder());
            // This is a different factory, keyed by serializer type rather than model type; this
            // builder reports "XML", the same name XMLPortalSerializer.SerializerType returns.
            oXFactory<IPortalSerializer, PortalSerializerBuilder>.Factory.AddBuilder(new XMLSerializerBuilder());
        }
    }
}
