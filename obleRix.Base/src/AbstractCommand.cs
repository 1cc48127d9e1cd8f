/*
 * Base class for commands that keeps the owner object and command ID, which
 * DefaultCommandFactory.CreateCommand sets after construction; subclasses supply Run.
 */
using System;

namespace PortalBuilder.Base
{
    public abstract class AbstractCommand : ICommand, IDisposable
    {
        #region ICommand Members
        protected string m_CommandID;
        protected object m_Owner = null;
        
		public virtual System.Object Owner
		{
			get { return m_Owner;}
			set { m_Owner=value;}
		}

        /// <summary>
        /// Uniqu command id.
        /// </summary>
        public virtual string CommandID
        {
            get { return m_CommandID; }
            set { m_CommandID = value; }
        }



        public abstract object Run();
        
        public AbstractCommand()
        {}

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dropping the owner reference here and in the finalizer releases the command's hold on
        /// the owner object.
        /// </summary>
        public virtual void Dispose()
        {         
            m_Owner=null;
        }
        ~AbstractCommand()
        {
          m_Owner = null;
        }
        #endregion
    }
}
