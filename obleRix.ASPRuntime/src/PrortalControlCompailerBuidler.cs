/*
 * Builder that creates a PrortalControlCompailer for the literal type key "CPortalControl". Both
 * Build overloads return a new compiler and ignore any constructor values.
 */
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;
namespace PortalBuilder.ASP
{
    /// <summary>
    /// 将模型转换成界面
    /// </summary>
    public class PrortalControlCompailerBuidler : ASPXModelCompailerBuider    {


        protected override string ModelType
        {
            get
            {
                return "CPortalControl";
            }
        }

        protected override ASPXModelCompailer Build()
        {
            return new PrortalControlCompailer();
        }
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new PrortalControlCompailer();
        }
    }
}
