/*
 * Pairs a compiler that writes CEditText models as the aspmodel:AspEditText tag with a builder
 * that reports the same model type name, so the compiler factory can hand out an
 * AspEditTextCompiler for that type.
 */
using PortalBuilder.ASP;
using System.Web.UI;

namespace PortalBuilder.ASP
{
    public class AspEditTextCompiler : EditControlCompailer
    {

        public AspEditTextCompiler()
            : base()
        { }
        public override string ASPXTag
        {
            get
            {

                return "aspmodel:AspEditText";
            }
        }
        public override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.CEditText).Name;
            }
        }
    }
    public class AspEditTextCompilerBuilder : ASPXModelCompailerBuider
    {

        protected override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.CEditText).Name;
            }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspEditTextCompiler();
        }
        /// <summary>
        /// Constructor values are ignored; both overloads return a new compiler that takes no state
        /// from the caller.
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return this.Build();
        }

    }
}
