/*
 * Defines the abstract builder that creates IDialogContent, with or without constructor arguments,
 * and reports a Type string, and a factory type that pairs such content with that builder. The
 * factory's constructor is protected.
 */
using System;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.IDE
{
    public abstract class IDEDialogBuilder : IBaseBuilder<IDialogContent>
    {
        public abstract IDialogContent Build();
        public abstract IDialogContent Build(object[] constructorValues);
        public abstract string Type
        {
            get;
        }
    }

    public class oXIDEDialogFcatory : oXFactory<IDialogContent, IDEDialogBuilder>
    {
        protected oXIDEDialogFcatory()
        {
        }
    }
}
