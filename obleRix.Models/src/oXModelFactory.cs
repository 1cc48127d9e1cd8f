/*
 * The program's one model factory. Each class marked [PortalModel] gets a builder keyed by its
 * class name (the model's Type); the model assembly registers its own models on first use, and
 * AddModels adds those of another assembly. Model names can be listed by the interface their class
 * implements, and CreateModel<T> makes the model whose class implements T.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.Model
{
    public sealed class oXModelFactory
    {
        private static IModelFactory m_Factory = null;
        private static object objLock = new object();

        private oXModelFactory()
        {
        }

        public static IModelFactory Factory
        {
            get
            {
                if (m_Factory == null)
                {
                    lock (objLock)
                    {
                        if (m_Factory == null)
                        {
                            IModelFactory factory = new ModelFactory();
                            factory.AddModels(typeof(oXModelFactory).Assembly);
                            m_Factory = factory;
                        }
                    }
                }
                return m_Factory;
            }
        }
    }

    /// <summary>
    /// Makes one model class through its constructor.
    /// </summary>
    public class ModelBuilder : IModelBuilder
    {
        private Type m_ModelClass = null;
        private string m_ModelType = string.Empty;

        public ModelBuilder(Type modelClass)
        {
            m_ModelClass = modelClass;
            m_ModelType = modelClass.Name;
        }

        public Type ModelClass
        {
            get { return m_ModelClass; }
        }

        public string ModelType
        {
            get { return m_ModelType; }
            set { m_ModelType = value; }
        }

        public string Type
        {
            get { return m_ModelType; }
        }

        public IBaseModel Build()
        {
            return (IBaseModel)Activator.CreateInstance(m_ModelClass);
        }

        public IBaseModel Build(object[] constructorValues)
        {
            return (IBaseModel)Activator.CreateInstance(m_ModelClass, constructorValues);
        }
    }

    public class ModelFactory : CBaseFactory<IBaseModel, IModelBuilder>, IModelFactory
    {
        public ModelFactory()
        {
        }

        #region IModelFactory Members

        /// <summary>
        /// Registers every concrete [PortalModel] class of the assembly; a class registered again
        /// replaces the earlier builder of its name.
        /// </summary>
        public void AddModels(Assembly asm)
        {
            foreach (Type t in asm.GetTypes())
            {
                if (t.IsAbstract || !t.IsDefined(typeof(PortalModelAttribute), false))
                    continue;
                if (typeof(IBaseModel).IsAssignableFrom(t))
                    AddBuilder(new ModelBuilder(t), true);
            }
        }

        public IPortalControl CreateControl(string type)
        {
            return Create(type) as IPortalControl;
        }

        public IDGColumn CreateColumn()
        {
            return new DGColumn();
        }

        public IEnumerable<string> StaticControls()
        {
            return GetModelsByInterface(typeof(IStaticControl));
        }

        public IEnumerable<string> ViewControls()
        {
            return GetModelsByInterface(typeof(IViewControl));
        }

        public IEnumerable<string> EditControls()
        {
            return GetModelsByInterface(typeof(IEditControl));
        }

        /// <summary>
        /// Names of the models whose class implements (or derives from) the given type, sorted.
        /// </summary>
        public IEnumerable<string> GetModelsByInterface(Type type)
        {
            List<string> names = new List<string>();
            foreach (IModelBuilder builder in m_Buiders.Values)
            {
                ModelBuilder mb = builder as ModelBuilder;
                if (mb != null && type.IsAssignableFrom(mb.ModelClass))
                    names.Add(mb.Type);
            }
            names.Sort();
            return names;
        }

        /// <summary>
        /// Makes the model whose class implements TModel; where several do, the base-most one
        /// (CButton rather than the CButtonConfrim derived from it).
        /// </summary>
        public TModel CreateModel<TModel>()
        {
            ModelBuilder found = null;
            foreach (IModelBuilder builder in m_Buiders.Values)
            {
                ModelBuilder mb = builder as ModelBuilder;
                if (mb == null || !typeof(TModel).IsAssignableFrom(mb.ModelClass))
                    continue;
                if (found == null || mb.ModelClass.IsAssignableFrom(found.ModelClass))
                    found = mb;
            }
            if (found == null)
                throw new NoBuilderException(string.Format("There is no model available for the: {0} ", typeof(TModel).Name));
            return (TModel)found.Build();
        }

        #endregion
    }
}
