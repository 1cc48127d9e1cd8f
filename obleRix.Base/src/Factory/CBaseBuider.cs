using System;

namespace PortalBuilder.Base.Factory 
{
    /// <summary>
    /// Base builder implementation
    /// Inherit this class in your custom buileders
    /// Base on Builder GOF patern
    /// </summary>
    /// <typeparam name="TObj"></typeparam>
    public abstract class CBaseBuider<TObj> : IBaseBuilder<TObj>
    {
        public CBaseBuider() 
        {
            m_Type = typeof(TObj).Name;
        }


        public virtual string Type
        {
            get { return m_Type; }
        }
        
        public abstract TObj Build();

        public abstract TObj Build(object[] constructorValues);
        
        protected string m_Type = string.Empty;
       
    }
}
