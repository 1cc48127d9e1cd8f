using System;

namespace PortalBuilder.Base
{
    //Contains the return values from
    //any of the database provider methods
    [Serializable]
    public class DBProviderReturn<T> : System.MarshalByRefObject
    {
        /// <summary>
        /// Starts with Sucess false and Exception null, so a caller has to set Sucess before the
        /// result reads as a success.
        /// </summary>
        public DBProviderReturn()
        {
        }


        /// <summary>
        /// Holds the result value; it stays at default(T) unless a caller assigns it.
        /// </summary>
        private T m_Object;
        public T Object
        {
            get
            {
                return this.m_Object;
            }
            set
            {
                this.m_Object = value;
            }
        }

        private bool m_Sucess = false;
        public bool Sucess
        {
            get
            {
                return this.m_Sucess;
            }
            set
            {
                this.m_Sucess = value;
            }
        }

        //Container for the exception that may or may not have occured
        private Exception m_Exception = null;
        public Exception Exception
        {
            get
            {
                return this.m_Exception;
            }
            set
            {
                this.m_Exception = value;
            }
        }
    }
}
