/*
 * The information frame: one ucSubFrameInfo per sub-frame of its model, in SubFramesPanel. The
 * grid edits the sub-frames as a collection; after an edit the sub-frame controls are rebuilt and
 * OnSubFrameCollectionChanged is raised. Selecting a sub-frame raises OnSubFrameSelected.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using PortalBuilder.Model;

namespace PortalBuilder.LayoutDesigner
{
    /// <summary>
    /// Property lookups for this class go through FrameInfoTypeDescriptorProvider, as for the HTML
    /// frame.
    /// </summary>
    [TypeDescriptionProvider(typeof(FrameInfoTypeDescriptorProvider))]
    public class ucFrameInfo : ucFrame, IPortalLayoutFrameInformation
    {
        /// <summary>
        /// The panel is docked to fill the frame and kept transparent, so the frame's own
        /// background stays visible behind the sub-frames.
        /// </summary>
        private Panel m_SubFramesPanel = new Panel();

        public event EventHandler OnSubFrameCollectionChanged;
        public event EventHandler OnSubFrameSelected;

        public ucFrameInfo(IPortalLayoutFrameInformation frameInformation)
            : base(frameInformation)
        {
            m_SubFramesPanel.Dock = DockStyle.Fill;
            m_SubFramesPanel.BackColor = System.Drawing.Color.Transparent;
            // The panel covers the frame, so the frame's own mouse handling gets its events.
            m_SubFramesPanel.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
            m_SubFramesPanel.MouseMove += delegate(object sender, MouseEventArgs e) { OnMouseMove(e); };
            m_SubFramesPanel.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
            Controls.Add(m_SubFramesPanel);
            // The size is set before LoadSubFrames, which takes each sub-frame's bounds from the
            // panel's client size.
            this.Size = m_Frame.FrameSize;
            this.Location = m_Frame.FramePosition;
            this.BackColor = m_Frame.BackgroundColor;
            SetImage();
            m_FrameText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_FRAME_INFORMATION");
            LoadSubFrames();
            m_IsInitialized = true;
        }

        [Browsable(false)]
        public Panel SubFramesPanel
        {
            get { return m_SubFramesPanel; }
        }

        [Category("General")]
        [Description("The information items of the frame.")]
        [Editor(typeof(SubFramesEditor), typeof(UITypeEditor))]
        public IPortalLayoutSubFrameInfoCollection SubFrames
        {
            get { return ((IPortalLayoutFrameInformation)m_Frame).SubFrames; }
            // The order matters: the model is updated first, the controls are rebuilt from it
            // next, and only then are listeners told, so handlers of both notifications already
            // see the new sub-frame controls.
            set
            {
                ((IPortalLayoutFrameInformation)m_Frame).SubFrames = value;
                LoadSubFrames();
                FireOnPropertyChanged();
                // Raised only when something has subscribed; an unsubscribed event is null.
                if (OnSubFrameCollectionChanged != null)
                    OnSubFrameCollectionChanged(this, EventArgs.Empty);
            }
        }

        private void LoadSubFrames()
        {
            // The old controls are discarded and a new one is built for every sub-frame, so the
            // panel always mirrors the model's current collection.
            m_SubFramesPanel.Controls.Clear();
            foreach (IPortalLayoutSubFrameInfo subFrame in SubFrames)
            {
                ucSubFrameInfo control = new ucSubFrameInfo(subFrame);
                // Each sub-frame gets the panel's client area from the origin, e.g.
                // (0,0)-(200,100) for a 200x100 panel.
                control.SetBorders(new System.Drawing.Rectangle(System.Drawing.Point.Empty, m_SubFramesPanel.ClientSize));
                // Every sub-frame reports its selection to this frame, which keeps at most one of
                // them selected.
                control.OnControlSelected += SubFrame_OnControlSelected;
                m_SubFramesPanel.Controls.Add(control);
            }
        }

        private void SubFrame_OnControlSelected(object sender, EventArgs e)
        {
            // The loop casts every child to ucSubFrameInfo, so the panel must hold only controls
            // of that type, as LoadSubFrames adds; any other control would throw
            // InvalidCastException.
            foreach (ucSubFrameInfo control in m_SubFramesPanel.Controls)
                if (control != sender)
                    control.DeselectControl();
            // The sub-frame that was picked is passed on as the sender, not this frame.
            if (OnSubFrameSelected != null)
                OnSubFrameSelected(sender, e);
        }

        /// <summary>
        /// Adds and removes the model's sub-frames; new ones are PortalLayoutSubFrameInfo, named by
        /// the naming service.
        /// </summary>
        public class SubFramesEditor : CollectionEditor
        {
            /// <summary>
            /// The base collection type lets CollectionEditor decide how to read and rebuild the
            /// edited list.
            /// </summary>
            public SubFramesEditor() : base(typeof(PortalLayoutSubFrameInfoCollection)) { }

            protected override Type CreateCollectionItemType()
            {
                // Only one item type is offered, so Add in the editor always creates a
                // PortalLayoutSubFrameInfo.
                return typeof(PortalLayoutSubFrameInfo);
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // context.Instance must be a ucFrameInfo. Assigning the result through SubFrames
                // runs its setter, which rebuilds the controls and raises the change events.
                object result = base.EditValue(context, provider, value);
                ((ucFrameInfo)context.Instance).SubFrames = (IPortalLayoutSubFrameInfoCollection)result;
                // New sub-frames are named once they stand in the layout, so each name is unique in it.
                PortalBuilder.IDEServices.INamingService naming = (PortalBuilder.IDEServices.INamingService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.IDEServices.INamingService));
                // Only sub-frames without a name get one; existing names are kept.
                foreach (IPortalLayoutSubFrameInfo subFrame in (IPortalLayoutSubFrameInfoCollection)result)
                    if (string.IsNullOrEmpty(subFrame.ModelName))
                        subFrame.ModelName = naming.GetSubName(PortalBuilder.IDE.oXPortalManager.Manager.Portal.LayoutModel);
                // The grid stores the returned collection as the property's new value.
                return result;
            }
        }
    }
}
