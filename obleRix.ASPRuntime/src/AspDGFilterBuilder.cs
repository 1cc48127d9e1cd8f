/*
 * Maps a DGFilter model to ASPX markup: the compiler names the tag "aspmodel:AspDGFilter" and
 * writes the model's filter attributes, while the builder hands out new compilers for the same
 * model type name. Both classes key on DGFilter's type name.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
namespace PortalBuilder.ASP
{
    public class AspDGFilterCompiler : ASPXModelCompailer
	{
		public AspDGFilterCompiler()
		{
		}
		#region Override ASPXModelCompailer
		public override string ASPXTag
		{
			get
			{
				return "aspmodel:AspDGFilter";
			}
		}
		public override string ModelType
		{
			get
			{
				return typeof(PortalBuilder.Model.DGFilter).Name;
			}
		}
		public override void WriteAttributes(ASPXWriter writer)
		{
			// Base attributes are written first; FilterName and DataGroup follow them. The model
			// must implement IDGFilter, since the cast yields null otherwise.
			base.WriteAttributes (writer);
			writer.WriteAttribute("FilterName", (m_IBaseModel as IDGFilter).FilterName);
			writer.WriteAttribute("DataGroup", (m_IBaseModel as IDGFilter).DataGroup);
		}

		#endregion
    }
    public class AspDGFilterBuilder : ASPXModelCompailerBuider
    {
        public AspDGFilterBuilder()
		{
		}
		#region Override PortalBuilder.ASP.ASPXModelCompailerBuider
		protected override string ModelType
		{
			get
			{
				return typeof(PortalBuilder.Model.DGFilter).Name;
			}
		}
		protected override ASPXModelCompailer Build ()
		{
			return new AspDGFilterCompiler();
		}

		/// <summary>
		/// Constructor values are ignored; every build returns a fresh parameterless compiler.
		/// </summary>
		protected override ASPXModelCompailer Build (object[] constructorValues)
		{
			return Build ();
		}
		#endregion
    }

}
