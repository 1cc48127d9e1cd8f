/*
 * Provides an image control that posts back a named command and bubbles it to its container as
 * DynamicFilterCommandEventArgs. It also provides the compiler pieces that write DynamicFilter
 * models out as aspmodel:AspDynamicFilter tags. The builder and the compiler both key on the
 * DynamicFilter type name. The builder creates the compiler, which writes the base attributes and
 * then the model's DataGridViewID.
 */
using System;
using PortalBuilder.Model;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    public class DynamicFilterCommand : Image,IPostBackEventHandler
    {      
        string m_CommandName = "";

        public DynamicFilterCommand()
        {
            ImageUrl = "~/Images/delete.png";
            Width = Unit.Pixel(21);
            Height = Unit.Pixel(21);
            ImageAlign = ImageAlign.NotSet;
        }

        /// <summary>
        /// Chaining this() first applies the default 21-pixel size; imageName is then appended to
        /// the images folder, so "add.png" gives "~/Images/add.png".
        /// </summary>
        public DynamicFilterCommand(string commandName, string imageName)
            : this()
        {
            m_CommandName = commandName;
            ImageUrl = "~/Images/"+imageName;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The ID must exist before the postback script is registered, since that script refers
            // to this control.
            EnsureID();
            string postBack = ASPHelper.RegisterFunctionToPostBack(this, m_CommandName);
            ASPHelper.RegisterOnClickEvent(this, postBack);
        }

        #region IPostBackEventHandler 成员

        public void RaisePostBackEvent(string eventArgument)
        {
            // Only an argument equal to this control's command name bubbles; any other argument is
            // ignored.
            if (eventArgument == m_CommandName)
                RaiseBubbleEvent(this, new DynamicFilterCommandEventArgs(eventArgument));
        }

        #endregion
    }

    public class DynamicFilterCommandEventArgs : EventArgs
    {
        string m_CommandName = "";

        public DynamicFilterCommandEventArgs()
        {
        }

        public DynamicFilterCommandEventArgs(string commandName)
            : this()
        {
            m_CommandName = commandName;
        }

        public string CommandName
        {
            get { return m_CommandName; }
        }

    }

    public class AspDynamicFilterCompiler : PrortalControlCompailer
    {
        public AspDynamicFilterCompiler()
        {

        }

        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspDynamicFilter";
            }
        }

        public override string ModelType
        {
            get { return typeof(DynamicFilter).Name; }
        }

        public override void WriteAttributes(ASPXWriter writer)
        {           
                base.WriteAttributes(writer);
                IDynamicFilter DynamicFilter = m_IBaseModel as IDynamicFilter;
                // Reads the grid ID through the IDynamicFilter view of the model and writes it
                // after the inherited attributes.
                writer.WriteAttribute("DataGridViewID", DynamicFilter.DataGridViewID);   
        }
    }

    public class AspDynamicFilterCompilerBuilder : ASPXModelCompailerBuider
    {
        public AspDynamicFilterCompilerBuilder()
        {

        }

        protected override string ModelType
        {
            get { return typeof(DynamicFilter).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspDynamicFilterCompiler();
        }

        /// <summary>
        /// The constructor values are not used; this overload returns the same parameterless
        /// compiler as Build().
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }
}
