/*
 * Sealed factory type that fixes the generic factory to HTMLControl products and
 * HTMLControlBuilder builders and adds nothing of its own.
 */
using PortalBuilder.Base.Factory;

namespace PageDesigner
{
    public sealed class oXHTMLControlFactory : oXFactory<HTMLControl, HTMLControlBuilder>
    {
    }
}
