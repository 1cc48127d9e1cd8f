using System;
using System.IO;
using System.Web.UI;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// An HtmlTextWriter with configurable attribute and new line handling.
    /// 
    /// useful references:
    /// http://www.4guysfromrolla.com/articles/031405-1.aspx
    /// http://www.asp.net/learn/custom-server-controls/tutorial-3-rendermethods-htmltextwriter-and-the-render-method.aspx
    /// </summary>
    [Serializable]
    public class ASPXWriter : HtmlTextWriter
    {
        /// <summary>
        /// Set to true to ignore any empty string attributes added.
        /// Otherwise an empty string will render as an empty string.
        /// </summary>
        protected bool m_IgnoreAttributeValueEmpty = false;

        /// <summary>
        /// Set to true to ignore any null attribute added.
        /// Otherwise the attr will be added and rendered with no value or
        /// value set to empty string to make the attr.
        /// </summary>
        protected bool m_IgnoreAttributeValueNull = true;

        /// <summary>
        /// Set to true to write a new line before all end tags.
        /// </summary>
        protected bool m_WriteNewLineBeforeEndTag = true;

        /// <summary>
        /// Set to true to write a new line after all begin tags.
        /// </summary>
        protected bool m_WriteNewLineAfterBeginTag = true;

        /// <summary>
        /// Set to true to write a new line after all end tags.
        /// </summary>
        protected bool m_WriteNewLineAfterEndTag = true;
        /// <summary>
        /// OutputFileName is only stored and returned here, and nothing in this class reads it. The
        /// default is "" rather than null.
        /// </summary>
        private string m_OutputFileName = "";

        /// <summary>
        /// Creates a new instance of a <see cref="ASPXWriter"/> Object.
        /// </summary>
        /// <param name="textWriter"></param>
        public ASPXWriter(TextWriter textWriter)
            :base(textWriter)
        {
        }

        /// <summary>
        /// Instantiates a <see cref="ASPXWriter"/> Object using the specified
        /// <see cref="TextWriter"/> and tab string.
        /// </summary>
        /// <param name="textWriter">The <see cref="TextWriter"/> instance used to write markup to.</param>
        /// <param name="tabString">The string to use for indentation.</param>
        public ASPXWriter(TextWriter textWriter, string tabString)
            :base(textWriter, tabString)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to ignore attributes where
        /// the value is empty ("").
        /// </summary>
        public bool IgnoreAttributeValueEmpty
        {
            get
            {
                return m_IgnoreAttributeValueEmpty;
            }
            set
            {
                m_IgnoreAttributeValueEmpty = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to ignore attributes where
        /// the value is null.
        /// </summary>
        public bool IgnoreAttributeValueNull
        {
            get
            {
                return m_IgnoreAttributeValueNull;
            }
            set
            {
                m_IgnoreAttributeValueNull = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to write a new line before all end tags.
        /// </summary>
        public bool WriteNewLineBeforeEndTag
        {
            get
            {
                return m_WriteNewLineBeforeEndTag;
            }
            set
            {
                m_WriteNewLineBeforeEndTag = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to write a new line after all begin
        /// tags.
        /// </summary>
        public bool WriteNewLineAfterBeginTag
        {
            get
            {
                return m_WriteNewLineAfterBeginTag;
            }
            set
            {
                m_WriteNewLineAfterBeginTag = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to write a new line after all end
        /// tags.
        /// </summary>
        public bool WriteNewLineAfterEndTag
        {
            get
            {
                return m_WriteNewLineAfterEndTag;
            }
            set
            {
                m_WriteNewLineAfterEndTag = value;
            }
        }

        /// <summary>
        /// Gets or sets the output file name.
        /// </summary>
        public string OutputFileName
        {
            get
            {
                return m_OutputFileName;
            }
            set
            {
                m_OutputFileName = value;
            }
        }

        /// <summary>
        /// Determines whether the attribute, given by the name, is a valid form
        /// attribute.
        /// </summary>
        /// <param name="attribute">The attribute to test for validity.</param>
        /// <returns>true if the attribute is a valid form attribute; otherwise, false.</returns>
        public override bool IsValidFormAttribute(string attribute)
        {
            return base.IsValidFormAttribute(attribute);
        }

        /// <summary>
        /// Writes an attribute followed by "" to the output stream.
        /// </summary>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        public override void WriteAttribute(string name, string value)
        {
            // && binds tighter than ||, so this reads as (null and ignoring nulls) or (empty and
            // ignoring empties). A matching attribute writes nothing at all, not even its name.
            // With the defaults, null is dropped and "" is written.
            if (IgnoreAttributeValueNull && value == null ||
                IgnoreAttributeValueEmpty && value == String.Empty)
            {
            }
            else
            {
                base.WriteAttribute(name, value);
            }
        }

        /// <summary>
        /// Writes the specified beginning tag to the output stream.
        /// </summary>
        /// <param name="tagName">The specified HTML tag to be rendered.</param>
        public override void WriteBeginTag(string tagName)
        {
            base.WriteBeginTag(tagName);
        }

        /// <summary>
        /// Writes the end tag of a specified HTML element to the output stream.
        /// </summary>
        /// <param name="tagName">The added end tag to write.</param>
        public override void WriteEndTag(string tagName)
        {
            // Line breaks apply only to WriteEndTag. RenderEndTag uses WriteNewLineAfterEndTag
            // instead and ignores the before-tag setting.
            if (this.WriteNewLineBeforeEndTag)
            {
                base.WriteLine();
            }

            base.WriteEndTag(tagName);

            // With both flags true, the output is a break, then "</tag>", then another break. Two
            // end tags in a row therefore leave an empty line between them.
            if (this.WriteNewLineAfterEndTag)
            {
                base.WriteLine();
            }
        }

        /// <summary>
        /// Adds an attribute to the opening tag of the specified HTML element.
        /// </summary>
        protected override void AddAttribute(string name, string value, HtmlTextWriterAttribute key)
        {
            // Same rule as WriteAttribute, applied when the attribute is queued for the next
            // RenderBeginTag. A dropped attribute never reaches the base collection. With the
            // defaults, null is dropped and "" is kept.
            if (IgnoreAttributeValueNull && value == null ||
                IgnoreAttributeValueEmpty && value == String.Empty)
            {
            }
            else
            {
                base.AddAttribute(name, value, key);
            }
        }

        /// <summary>
        ///     This is really good since it allows you to render with custom NewLine settings.
        /// 
        ///     From .NET 2.0 Documentation:
        ///         This member overrides HtmlTextWriter.RenderBeginTag(HtmlTextWriterTag).
        /// 
        ///     Writes a tag to the beginning of the specified HTML element if the specified
        ///     attributes are defined.
        /// </summary>
        /// <param name="tagName">The specified HTML tag to be rendered.</param>
        public override void RenderBeginTag(string tagName)
        {
            // This routes through the two-argument overload so the WriteNewLineAfterBeginTag
            // setting is used. Calling base.RenderBeginTag here would always keep its own line
            // break.
            RenderBeginTag(tagName, this.WriteNewLineAfterBeginTag);
        }

        /// <summary>
        ///     This is really good since it allows you to render with custom NewLine settings.
        /// 
        ///     From .NET 2.0 Documentation:
        ///         This member overrides HtmlTextWriter.RenderEndTag().
        /// 
        ///     Writes the closing tag for an opening specified HTML element.
        /// </summary>
        public override void RenderEndTag()
        {
            // WriteNewLineAfterEndTag controls both RenderEndTag and WriteEndTag, so changing it
            // affects both paths.
            RenderEndTag(this.WriteNewLineAfterEndTag);
        }


        /// <summary>
        ///     This is really good since it allows you to render with custom NewLine settings.
        /// 
        ///     Writes the opening and closing tag to the specified html element.
        /// </summary>
        public void RenderBeginAndEndTags(string tagName, bool writeNewLineAfterTag)
        {
            // The begin tag never gets a trailing break, so the end tag follows straight after it.
            // For example, "div" with the flag true gives "<div></div>" followed by a break rather
            // than the two tags on separate lines.
            RenderBeginTag(tagName, false);
            RenderEndTag(writeNewLineAfterTag);
        }

        /// <summary>
        ///     This is really good since it allows you to render with custom NewLine settings.
        /// 
        ///     Writes a tag to the beginning of the specified HTML element if the specified
        ///     attributes are defined.
        /// </summary>
        /// <param name="tagName">The specified HTML tag to be rendered.</param>
        public void RenderBeginTag(string tagName, bool writeNewLineAfterTag)
        {
            if (writeNewLineAfterTag)
            {
                base.RenderBeginTag(tagName);
            }
            else
            {
                string newLine= this.NewLine;

                // HtmlTextWriter writes its NewLine string after the begin tag when that tag is
                // laid out on its own line. An empty NewLine means nothing is written there, so
                // the next output follows the tag on the same line.
                this.NewLine = "";
                base.RenderBeginTag(tagName);
                // Restore the saved NewLine so later writes get normal line breaks again. If
                // RenderBeginTag throws, this line is skipped and NewLine stays empty for the rest
                // of the writer's life.
                this.NewLine = newLine;
            }
        }

        /// <summary>
        ///     This is really good since it allows you to render with custom NewLine settings.
        /// 
        ///     Writes the closing tag for an opening specified HTML element.
        /// </summary>
        public void RenderEndTag(bool writeNewLineAfterTag)
        {
            if (writeNewLineAfterTag)
            {
                base.RenderEndTag();
            }
            else
            {
                string newLine= this.NewLine;

                // Empty NewLine stops the break after the closing tag. The tag stack kept by the
                // base class is still popped as usual.
                this.NewLine = "";
                base.RenderEndTag();
                // Restore the saved NewLine. An exception from RenderEndTag skips this line, so
                // NewLine would stay empty afterwards.
                this.NewLine = newLine;
            }
        }
    }
}
