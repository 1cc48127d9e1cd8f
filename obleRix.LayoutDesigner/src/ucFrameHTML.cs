/*
 * The HTML page frame: the base frame with the URL and page file of its model. The grid shows the
 * properties that PortalLayoutFrameHtmlPage has (HTMLTypeDescriptor).
 */
using System;
using System.ComponentModel;
using PortalBuilder.Model;

namespace PortalBuilder.LayoutDesigner
{
    /// <summary>
    /// TypeDescriptor asks the named provider for this class's properties, so the grid gets them
    /// through HTMLTypeDescriptor rather than from reflection alone.
    /// </summary>
    [TypeDescriptionProvider(typeof(HTMLTypeDescriptorProvider))]
    public class ucFrameHTML : ucFrame, IPortalLayoutFrameHtmlPage
    {
        /// <summary>
        /// Size, position and colour come from the model before SetImage runs, and m_IsInitialized
        /// is set only once all of this setup is done.
        /// </summary>
        public ucFrameHTML(IPortalLayoutFrameHtmlPage frameHtmlPage)
            : base(frameHtmlPage)
        {
            this.Size = m_Frame.FrameSize;
            this.Location = m_Frame.FramePosition;
            this.BackColor = m_Frame.BackgroundColor;
            SetImage();
            m_FrameText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_FRAME_HTMLPAGE");
            m_IsInitialized = true;
        }

        [Category("General")]
        [Description("Address of the page shown in the frame.")]
        public string URL
        {
            get { return ((IPortalLayoutFrameHtmlPage)m_Frame).URL; }
            // The control keeps no copy of the value: the setter writes to the model before
            // FireOnPropertyChanged, so any listener already reads the new value.
            set { ((IPortalLayoutFrameHtmlPage)m_Frame).URL = value; FireOnPropertyChanged(); }
        }

        [Category("General")]
        [Description("File of the HTML page shown in the frame.")]
        public string HTMLPageFileName
        {
            get { return ((IPortalLayoutFrameHtmlPage)m_Frame).HTMLPageFileName; }
            set { ((IPortalLayoutFrameHtmlPage)m_Frame).HTMLPageFileName = value; FireOnPropertyChanged(); }
        }
    }

    public class HTMLTypeDescriptorProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Chaining to ucFrame's provider makes base.GetTypeDescriptor return the ordinary
        /// descriptor, which the override then wraps.
        /// </summary>
        public HTMLTypeDescriptorProvider()
            : base(TypeDescriptor.GetProvider(typeof(ucFrame)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            // Each request gets a new wrapper around the parent descriptor for that type and
            // instance.
            return new HTMLTypeDescriptor(base.GetTypeDescriptor(objectType, instance));
        }
    }
}
