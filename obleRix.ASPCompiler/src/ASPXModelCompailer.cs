/*
 * Writes one model as a server-run tag: Compaile stores the model, then writes the opening tag,
 * the model's attributes and the closing, in that order.
 */
namespace PortalBuilder.ASP
{
    using System;
    public abstract class ASPXModelCompailer : IDisposable
    {
        protected string m_Language = "aspx";

        protected PortalBuilder.Model.IBaseModel m_IBaseModel = null;

        public ASPXModelCompailer()
        {
        }

        /// <summary>
        /// The finalizer only drops the stored model reference through Dispose.
        /// </summary>
        ~ASPXModelCompailer()
        {
            this.Dispose();
        }

        public string Language
        {
            get
            {
                return this.m_Language;
            }
        }

        public abstract string ASPXTag
        {
            get;
        }

        public abstract string ModelType
        {
            get;
        }

        public virtual void WriteBeginTag(ASPXWriter writer)
        {
            writer.WriteBeginTag(this.ASPXTag);
        }

        public virtual void WriteEndTag(ASPXWriter writer)
        {
            // Closes the opening tag left open by WriteBeginTag and the attributes before the end
            // tag.
            writer.Write('>');
            writer.WriteEndTag(this.ASPXTag);
        }

        public virtual void WriteAttributes(ASPXWriter writer)
        {
            // Spaces become underscores, so "Main Menu" gives ID "Main_Menu"; ModelName below
            // keeps the original text.
            writer.WriteAttribute("ID", System.Web.HttpUtility.HtmlAttributeEncode(this.m_IBaseModel.ModelName.Replace(" ", "_")));
            writer.WriteAttribute("UMID", System.Web.HttpUtility.HtmlAttributeEncode(this.m_IBaseModel.UMID));
            writer.WriteAttribute("runat", "server");
            writer.WriteAttribute("ModelName", System.Web.HttpUtility.HtmlAttributeEncode(this.m_IBaseModel.ModelName));
        }


        public virtual void Compaile(ASPXWriter writer, PortalBuilder.Model.IBaseModel model)
        {
            // Set before writing because WriteAttributes reads it; Dispose clears it again.
            this.m_IBaseModel = model;
            this.WriteBeginTag(writer);
            this.WriteAttributes(writer);
            this.WriteEndTag(writer);
        }

        public void Dispose()
        {
            this.m_IBaseModel = null;
        }
    }
}
