/*
 * Creates the designer wrapper for grid row-action models: ModelType gives
 * PortalGridViewRowActions' short name, and Build wraps the first constructor value, throwing
 * InvalidOperationException for a null or empty array and InvalidCastException when that value
 * isn't that model type.
 */
using System;

namespace PageDesigner
{
    public class HTMLGridViewRowsActionsBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return typeof(PortalBuilder.Model.PortalGridViewRowActions).Name; }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            PortalBuilder.Model.PortalGridViewRowActions grid = constructorValues[0] as PortalBuilder.Model.PortalGridViewRowActions;

            if(grid == null)
                throw new InvalidCastException();

            return new HTMLGridViewRowsActions(grid);

        }

    }
}
