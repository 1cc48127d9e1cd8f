/*
 * Gives the application one shared help engine, a MultilangHelpEngine created lazily on first
 * access to Engine.
 */
namespace PortalBuilder.HelpEngine
{
    public sealed class oXHelpEngine
    {
        public oXHelpEngine() { }
        ~oXHelpEngine() { }

        private static IHelpEngine m_HelpEngine = null;
        private static object lockObj=new object();

        public static IHelpEngine Engine
        {
            get
            {
                if (m_HelpEngine == null)
                {
                    lock (lockObj)
                    {
                        // A second check under the lock keeps concurrent first callers from
                        // building two engines.
                        if (m_HelpEngine == null)
                        {
                            IHelpEngine helpEngine = new MultilangHelpEngine();

                            if (!helpEngine.IsInitialize)
                                helpEngine.Initialize();

                            // The engine is assigned only after Initialize, so callers receive an
                            // engine whose paths are already set.
                            m_HelpEngine = helpEngine;
                        }
                    }
                }
                return m_HelpEngine;
            }
        }
    }

}
