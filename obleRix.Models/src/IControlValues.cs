/*
 * Read-only view of control values keyed by control name: the indexer and ControlValue give the
 * raw object, and ControlText gives a text form.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IControlValues
    {
        IEnumerable<string> ControlNames
        {
            get;
        }

        object this[string controlName] { get; }

        object ControlValue(string controlName);

        string ControlText(string controlName);
    }
}
