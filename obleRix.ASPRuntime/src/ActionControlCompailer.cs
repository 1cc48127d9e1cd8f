using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// Writes the attributes of a control that starts a transition: its process, node and
    /// transition, with its border.
    /// </summary>
    public abstract class ActionControlCompailer : PrortalControlCompailer
    {
        public ActionControlCompailer()
        {
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            IActionControl control = m_IBaseModel as IActionControl;
            writer.WriteAttribute("Process", control.Process);
            writer.WriteAttribute("Node", control.Node);
            writer.WriteAttribute("Transition", control.Transition);
            WriteBoredrAttributes(writer, control);
        }
    }
}
