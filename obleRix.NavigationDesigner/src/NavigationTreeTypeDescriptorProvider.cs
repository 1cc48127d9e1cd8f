/*
 * Supplies the filtering descriptor for NavigationTree. Each request takes the descriptor from the
 * provider this one was built on and wraps it in NavigationTreeTypeDescriptor.
 */
using System;
using System.ComponentModel;

namespace obleRix.NavigationDesigner
{
    public class NavigationTreeTypeDescriptorProvider : TypeDescriptionProvider
    {
        public NavigationTreeTypeDescriptorProvider() : base(TypeDescriptor.GetProvider(typeof(NavigationTree)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            var baseDescriptor = base.GetTypeDescriptor(objectType, instance);
            return new NavigationTreeTypeDescriptor(baseDescriptor);
        }
    }
}
