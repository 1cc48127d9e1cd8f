/*
 * Builder that creates an AspPortalLayoutCompiler for the PortalLayout type key; the overload that
 * takes constructor values ignores them and delegates to the parameterless Build.
 */
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspPortalLayoutCompilerBuider : ASPXModelCompailerBuider
    {
        public AspPortalLayoutCompilerBuider():base()
		{
		}

		protected override string ModelType
		{
			get
			{
				return typeof(PortalLayout).Name;
			}
		}

		protected override ASPXModelCompailer Build()
		{
			return new AspPortalLayoutCompiler();
		}
		protected override ASPXModelCompailer Build(object[] constructorValues)
		{
			return this.Build();
		}
    }
}
