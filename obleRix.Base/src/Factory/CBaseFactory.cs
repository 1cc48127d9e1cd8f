/*
 * Generic factory that keeps one builder per type string and hands object creation to it. Builders
 * are registered under their own Type value, looked up by that string, and asked to Build with or
 * without constructor arguments; a missing builder raises NoBuilderException.
 */
using System;
using System.Collections.Generic;


namespace PortalBuilder.Base.Factory 
{
    /// <summary>
    /// Default implemantation for factory class, If type chekcing is needed or custom object construction, implement fucntionalty in child class 
    /// But first try with customized builders.. this saves you for mess with factory body
    /// Base on Factory GOF patern
    /// </summary>
    /// <typeparam name="TObj"></typeparam>
    /// <typeparam name="TBuilder"></typeparam>
    public class CBaseFactory<TObj,TBuilder> : IBaseFactory<TObj,TBuilder>
        where TBuilder : IBaseBuilder<TObj>
    {
       
        
        protected Dictionary<string, TBuilder> m_Buiders = new Dictionary<string, TBuilder>();

       
        public CBaseFactory()
        {
        }

       
        #region IBaseFactory Members

        public virtual void AddBuilder(TBuilder builder)
        {
            // Builders derived from CBaseBuider<TObj> report typeof(TObj).Name unless they
            // override Type, so a second such builder lands here and throws
            // DuplicateBuilderException.
            if (!m_Buiders.ContainsKey(builder.Type))
                m_Buiders.Add(builder.Type, builder);
            else
            {
                string msg = string.Format("Duplicate builder for: {0} ", builder.Type);
                throw new DuplicateBuilderException(msg);
            }
        }

        /// <summary>
        /// With repalce true, an existing builder for the same Type is overwritten instead of
        /// rejected.
        /// </summary>
        public virtual void AddBuilder(TBuilder builder,bool repalce)
        {
            if (!repalce) AddBuilder(builder);
            else
            {
                if (!m_Buiders.ContainsKey(builder.Type))
                    m_Buiders.Add(builder.Type, builder);
                else
                    m_Buiders[builder.Type] = builder;
            }
        }

        public virtual TBuilder GetBuilder(string type)
        {
            // TryGetValue leaves default(TBuilder), which is null for reference types, when the
            // type is unknown, and Create treats that as no builder.
            TBuilder builder = default(TBuilder);
            m_Buiders.TryGetValue(type, out builder);
            return builder;
        }

        public virtual TObj Create(string type)
        {
            TBuilder builder = GetBuilder(type);
            if (builder != null)
                return builder.Build();
            else
            {
                string msg = string.Format("There is no builder available for the: {0} ", type);
                throw new NoBuilderException(msg);
            }
        }

        public virtual TObj Create(string type, object[] constructorValues)
        {
            TBuilder builder = GetBuilder(type);
            if (builder != null)
                return builder.Build(constructorValues);
            else
            {
                string msg = string.Format("There is no builder available for the: {0} ", type);
                throw new NoBuilderException(msg);
            }
       
        }

       #endregion

        #region IBaseFactory Members

        /// <summary>
        /// Both collections are live views of the dictionary, so builders added later show up in
        /// them, and adding while enumerating them throws.
        /// </summary>
        public virtual ICollection<TBuilder> GetAllBulders()
        {
           return m_Buiders.Values;
        }

        public virtual ICollection<string> GetAllBulderTypes()
        {
            return m_Buiders.Keys;
        }

        #endregion
    }
}
