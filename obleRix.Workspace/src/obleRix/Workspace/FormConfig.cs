/*
 * Builds the settings dialog: the workspace's configuration pages in a tree on the left, the
 * chosen page filling the rest, and Apply, Cancel and OK buttons along the bottom. A page is
 * initialized the first time it is chosen and is then kept in m_Opened. Only the pages in m_Opened
 * are applied by Apply and are cancelled and closed by OnFormClosed. OK closes the form only after
 * Apply succeeds. Any other close also cancels every opened page before closing it, even after an
 * earlier Apply.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    /// <summary>
    /// The settings dialog: the tree of the configuration pages the add-ins registered, and the
    /// page chosen in it. OK and Apply apply the changed pages; Cancel takes their changes back.
    /// </summary>
    public class FormConfig : Form
    {
        private ConfigPadsTree m_Tree;
        private Panel m_PadPanel;
        /// <summary>
        /// Pages chosen at least once, in order of first choice and without duplicates. Pages never
        /// chosen are neither applied nor closed.
        /// </summary>
        private List<IConfigPad> m_Opened = new List<IConfigPad>();

        public FormConfig()
        {
            Text = cydeNex.Language.GetString("STR_Settings");
            Width = 700;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            m_Tree = new ConfigPadsTree();
            m_Tree.Dock = DockStyle.Left;
            m_Tree.Width = 200;
            m_Tree.SelectedConfigPadChanged += new EventHandler(Tree_SelectedConfigPadChanged);
            m_PadPanel = new Panel();
            m_PadPanel.Dock = DockStyle.Fill;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            // With a right-to-left flow the first added button sits at the right edge. Adding
            // apply, cancel and ok in that order shows OK, Cancel, Apply from left to right.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            Button apply = new Button();
            apply.Text = cydeNex.Language.GetString("STR_Apply");
            apply.Click += delegate { Apply(); };
            Button cancel = new Button();
            cancel.Text = cydeNex.Language.GetString("STR_Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            Button ok = new Button();
            ok.Text = cydeNex.Language.GetString("STR_OK");
            // When a page refuses, the dialog stays open. Setting DialogResult to OK is what makes
            // OnFormClosed skip the cancel step.
            ok.Click += delegate { if (Apply()) { DialogResult = DialogResult.OK; Close(); } };
            buttons.Controls.Add(apply);
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            CancelButton = cancel;
            // Docking runs from the last added control back to the first, so the buttons and the
            // tree take their edges first and the Fill panel gets what remains.
            Controls.Add(m_PadPanel);
            Controls.Add(m_Tree);
            Controls.Add(buttons);
            m_Tree.BuildConfigTree(oXWorkSpace.WorkSpace.ConfigPads);
        }

        /// <summary>
        /// Applies and saves every opened page that has changes; false when one refuses.
        /// </summary>
        public bool Apply()
        {
            foreach (IConfigPad pad in m_Opened)
            {
                // A clean page is skipped. For a dirty page, Save runs only if Applay succeeds.
                // The first false ends the loop, so later pages stay unapplied.
                if (pad.isDirty && !(pad.Applay() && pad.Save()))
                    return false;
            }
            return true;
        }

        private void Tree_SelectedConfigPadChanged(object sender, EventArgs e)
        {
            IConfigPad pad = m_Tree.SelectedConfigPad;
            // Clearing removes the previous page's control without disposing it, so the same
            // control can be shown again when that page is chosen again.
            m_PadPanel.Controls.Clear();
            if (pad == null)
                return;
            if (!pad.IsInitialize)
                pad.Initialize();
            if (!m_Opened.Contains(pad))
                m_Opened.Add(pad);
            pad.Control.Dock = DockStyle.Fill;
            m_PadPanel.Controls.Add(pad.Control);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            foreach (IConfigPad pad in m_Opened)
            {
                // DialogResult is OK only after a successful OK click. Closing through Cancel, the
                // close box, or after Apply cancels every opened page.
                if (DialogResult != DialogResult.OK)
                    pad.Cancel();
                pad.Close();
            }
            m_PadPanel.Controls.Clear();
        }
    }
}
