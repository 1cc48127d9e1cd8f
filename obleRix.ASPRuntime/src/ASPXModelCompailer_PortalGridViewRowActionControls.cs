/*
 * Defines a server control for a plain grid row action, the compiler that writes such a model as
 * an aspmodel:AspRowAction tag, and the builder that creates that compiler. All three report the
 * PortalGridViewRowAction class name as their type key. The compiler copies the model's Process,
 * Node, Transition, Text and STR_ID onto the tag as attributes with matching names.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Base.Factory;

using PortalBuilder.Model;
namespace PortalBuilder.ASP
{
    public class AspRowAction : Control, IPortalGridViewRowAction
    {
        #region IPortalGridViewRowAction 成员
           /// <summary>
           /// Plain fields, not ViewState, so these values last for one request and are restored on
           /// postback only by re-parsing the markup.
           /// </summary>
           private string m_Process = "";
        private string m_Transiotion = "";
        private string m_Node = "";
        private string m_ModelName = "";
        private string m_UMID = "";
        private string m_Text = string.Empty;
        private string m_STR_ID = string.Empty;
        public AspRowAction()
		{
		}
        public string Process
        {
            get { return m_Process; }
            set { m_Process = value; }
        }

        public string Transition
        {
            get { return m_Transiotion; }
            set { m_Transiotion = value; }
        }

        public string Node
        {
            get { return m_Node; }
            set { m_Node = value; }
        }

        public string STR_ID
        {
            get { return m_STR_ID; }
            set { m_STR_ID = value; }
        }


        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        #endregion

        #region IBaseModel 成员

        public string ModelName
        {
            get { return m_ModelName; }
            set { m_ModelName = value; }
        }

        public string UMID
        {
            get { return m_UMID; }
            set { m_UMID = value; }
        }

        /// <summary>
        /// Fixed to the model class name, which is the key that AspRowActionCompilerBuilder reports
        /// as its ModelType.
        /// </summary>
        public string Type
        {
            get { return typeof(PortalBuilder.Model.PortalGridViewRowAction).Name; }
        }

        #endregion

        #region ICloneable 成员

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }

    public class AspRowActionCompiler : ASPXModelCompailer
    {
        public AspRowActionCompiler() : base()
        {
        }

        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspRowAction";
            }
        }

        public override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.PortalGridViewRowAction).Name;
            }
        }

        /// <summary>
        /// The common attributes come from the base call first. m_IBaseModel must implement
        /// IPortalGridViewRowAction, or the `as` cast gives null and the reads below throw.
        /// </summary>
        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);

            IPortalGridViewRowAction control = m_IBaseModel as IPortalGridViewRowAction;
            writer.WriteAttribute("Process", control.Process);
            writer.WriteAttribute("Node", control.Node);
            writer.WriteAttribute("Transition", control.Transition);
            writer.WriteAttribute("Text", control.Text);
             writer.WriteAttribute("STR_ID", control.STR_ID);
           
        }
    }

    public class AspRowActionCompilerBuilder : ASPXModelCompailerBuider
    {
        public AspRowActionCompilerBuilder()
        {
        }


        protected override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.PortalGridViewRowAction).Name;
            }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspRowActionCompiler();
        }
        /// <summary>
        /// Ignores constructorValues and behaves exactly like the parameterless Build.
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspRowActionCompiler();
        }
    }
}
