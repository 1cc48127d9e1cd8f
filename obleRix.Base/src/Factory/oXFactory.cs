/*
 * Holds one process-wide factory per TObj and TBuilder pair, created lazily as a CBaseFactory
 * unless replaced through AttachFactory.
 */
using System;


namespace PortalBuilder.Base.Factory 
{   
    /// <summary>    
    /// Factory provider
    /// </summary>
    public class oXFactory<TObj, TBuilder> where TBuilder : IBaseBuilder<TObj>
    {       
        protected oXFactory()
        {} 

        /// <summary>
        /// Static fields belong to each closed generic type, so oXFactory&lt;A, B&gt; and
        /// oXFactory&lt;C, D&gt; keep separate factories.
        /// </summary>
        protected static IBaseFactory<TObj, TBuilder> m_Factory=null;
        protected static object objLock = new object();

        public static IBaseFactory<TObj, TBuilder> Factory
        {
            get {
                if (m_Factory == null)
                {
                    lock (objLock)
                    {
                        if (m_Factory == null)
                            m_Factory = new CBaseFactory<TObj, TBuilder>();
                    }
                }
                return m_Factory; 
            }
        }

        /// <summary>
        /// Overrides your custom Fctory class
        /// This method must be called berfor first call ofr oxFactory.Factory
        /// </summary>
        /// <param name="factory"></param>
        public static void AttachFactory(IBaseFactory<TObj, TBuilder> factory)
        {
            // Replaces any current factory outright; builders registered on the previous one are
            // not carried over.
            m_Factory = factory;
        }    
    }   

    /// <summary>
    /// Both builder exceptions derive from InvalidOperationException, so callers can catch either
    /// one through that base type.
    /// </summary>
    public class NoBuilderException : InvalidOperationException
    {
        public NoBuilderException(string msg) :base(msg){}
    }

    public class DuplicateBuilderException : InvalidOperationException
    {
        public DuplicateBuilderException(string msg) : base(msg) { }
    }
}
