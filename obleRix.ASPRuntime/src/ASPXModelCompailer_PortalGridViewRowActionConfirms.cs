/*
 * Defines a server control for a grid row action that carries a confirmation, the compiler that
 * writes such a model as an aspmodel:AspRowActionConfirm tag, and the builder that creates that
 * compiler. The control's Type, the compiler's ModelType and the builder's ModelType all return
 * the PortalGridViewRowActionConfirm class name. Other compilers pass a model's Type to the
 * factory's Create call, so this name is the key. The compiler reads the model from the inherited
 * m_IBaseModel field, and writes each of the model's properties as an attribute of the tag.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Base.Factory;

using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspRowActionConfirm : Control, IPortalGridViewRowActionConfirm
    {
        #region IPortalGridViewRowActionConfirm 成员

        /// <summary>
        /// These backing fields live only for the current request. Unlike ConfirmMsg and
        /// STR_ID_Confrim, they are not kept in ViewState, so values set in code after the markup
        /// is parsed do not survive a postback.
        /// </summary>
        private string m_Process = "";
        private string m_Transiotion = "";
        private string m_Node = "";
        private string m_ModelName = "";
        private string m_UMID = "";
        private string m_Text = string.Empty;
        private string m_STR_ID = string.Empty;
        public AspRowActionConfirm()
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
        /// The value is the model class name, not this control's own class name. A control read
        /// back from markup therefore reports the same key that the compiler and builder below use.
        /// </summary>
        public string Type
        {
            get { return typeof(PortalBuilder.Model.PortalGridViewRowActionConfirm).Name; }
        }

        #endregion

        #region ICloneable 成员

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

       

        #region IPortalGridViewRowActionConfirm 成员

        /// <summary>
        /// Kept in ViewState so the value survives postbacks. The getter returns an empty string,
        /// never null, when nothing has been stored.
        /// </summary>
        public string ConfirmMsg
        {
            get { return ViewState["ConfirmMsg"] != null ? (string)ViewState["ConfirmMsg"] : string.Empty; }
            set { ViewState["ConfirmMsg"] = value; }
        }

        public string STR_ID_Confrim
        {
            get { return ViewState["STR_ID_Confrim"] != null ? (string)ViewState["STR_ID_Confrim"] : string.Empty; }
            set { ViewState["STR_ID_Confrim"] = value; }
        }

        #endregion
    }

    public class AspRowActionConfirmCompiler : ASPXModelCompailer
    {
        public AspRowActionConfirmCompiler()
            : base()
        {
        }

        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspRowActionConfirm";
            }
        }

        public override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.PortalGridViewRowActionConfirm).Name;
            }
        }

        /// <summary>
        /// base.WriteAttributes runs first, so the common attributes come before the ones written
        /// here. m_IBaseModel must implement IPortalGridViewRowActionConfirm, because the `as` cast
        /// yields null otherwise and the property reads would throw. The attribute names match this
        /// control's property names, so the written tag can be parsed back into an
        /// AspRowActionConfirm.
        /// </summary>
        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);

            IPortalGridViewRowActionConfirm control = m_IBaseModel as IPortalGridViewRowActionConfirm;
            writer.WriteAttribute("Process", control.Process);
            writer.WriteAttribute("Node", control.Node);
            writer.WriteAttribute("Transition", control.Transition);
            writer.WriteAttribute("Text", control.Text);
            writer.WriteAttribute("STR_ID", control.STR_ID);
           
            writer.WriteAttribute("STR_ID_Confrim", control.STR_ID_Confrim);
            writer.WriteAttribute("ConfirmMsg", control.ConfirmMsg);
        }
    }

    public class AspRowActionConfirmCompilerBuilder : ASPXModelCompailerBuider
    {
        public AspRowActionConfirmCompilerBuilder()
        {
        }


        protected override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.PortalGridViewRowActionConfirm).Name;
            }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspRowActionConfirmCompiler();
        }
        /// <summary>
        /// The constructor values are ignored; both overloads return a new compiler with default
        /// state.
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspRowActionConfirmCompiler();
        }
    }
}
