/*
 * Builds a Windows Forms tool strip from toolbar commands, wrapping each command in a tool strip
 * item chosen by the command interface it implements. The wrappers subscribe to their command's
 * PropertyChanged event to refresh the image, name and tooltip. The wrappers for buttons, menus,
 * menu items, check boxes, hosted controls and drop-down items run their command when used.
 * Drop-downs and toggles track an active command: clicking a drop-down item sets its owner's
 * ActivCommand, and a toggle clears its other check boxes and drop-downs when the active command
 * changes. Child items are cleared and disposed with their owner through DisposeItems, and a
 * custom renderer paints drop-downs that have an active command as checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.IDE;
using static PortalBuilder.IDE.cydeNex;
using System.Drawing.Design;
using System.Drawing;

namespace PortalBuilder.IDEServices.Toolbar
{
    /// <summary>
    /// Tool strip that turns each command from an IToolBarCommandProvider into a matching item, and
    /// owns and disposes those items.
    /// </summary>
    public class CommandToolStrip : ToolStrip
    {
        /// <summary>
        /// Used on its own, this constructor gives an empty strip; items are then added through
        /// AddCommand.
        /// </summary>
        public CommandToolStrip()
        {
            // InitializeComponent sets the font and the professional render mode first; the
            // Renderer assigned after it is the one that paints the strip.
            InitializeComponent();
            this.Dock = DockStyle.Left;
            this.Height = 25;
            this.Renderer = new CommandToolStripRender();
        }

        private IToolBarCommandProvider m_ToolBarCommandProvider = null;

        public CommandToolStrip(IToolBarCommandProvider commandProvider)
            : this()
        {
            // The items are built once here, in the provider's order, so a command added to the
            // provider later appears only if AddCommand is called for it.
            m_ToolBarCommandProvider = commandProvider;
            foreach (IToolBarCommand command in commandProvider.ToolBarCommands)
                AddCommand(command);
        }
        /// <summary>
        /// Finalizer: drops the provider reference and, if Dispose never ran, detaches the items
        /// from the strip.
        /// </summary>
        ~CommandToolStrip()
        {
            m_ToolBarCommandProvider = null;
            if (!IsDisposed)
            {
                Items.Clear();
            }
        }

        public void AddCommand(IToolBarCommand command)
        {
            // The interface checks run in this order, so a command implementing several interfaces
            // gets the item for the first match (a button that is also a menu becomes a
            // ButtonCommandToolStrip); a command matching none is skipped without error.
            if (command is IToolbarButton)
                AddButton(command as IToolbarButton);
            else if (command is IToolbarMenu)
                AddMenu(command as IToolbarMenu);
            else if (command is IToolbarCheckBox)
                AddCheckBox(command as IToolbarCheckBox);
            else if (command is IToolbarControl)
                AddControl(command as IToolbarControl);
            else if (command is IToolbarDropDown)
                AddDropDown(command as IToolbarDropDown);
            else if (command is IToolbarToggle)
                AddToggle(command as IToolbarToggle);
        }

        private void AddButton(IToolbarButton toolBarCommand)
        {
            Items.Add(new ButtonCommandToolStrip(toolBarCommand));
        }

        private void AddMenu(IToolbarMenu menuCommand)
        {
            Items.Add(new MenuCommandToolStrip(menuCommand));
        }

        private void AddCheckBox(IToolbarCheckBox checkCommand)
        {
            Items.Add(new CheckBoxCommandToolStrip(checkCommand));
        }

        private void AddControl(IToolbarControl controlCommand)
        {
            Items.Add(new ControlCommandToolStrip(controlCommand));
        }

        private void AddDropDown(IToolbarDropDown command)
        {
            Items.Add(new ToolbarDropDown(command));
        }

        private void AddToggle(IToolbarToggle command)
        {
            // The toggle receives the strip's own Items so it can insert the items for its
            // sub-commands directly; those are added inside its constructor, before the toggle
            // item itself.
            Items.Add(new ToolbarToggleItem(command, Items));
        }

        /// <summary>
        /// Clears the items and disposes them, so none is left to its finalizer. Under Mono a
        /// drop-down does not dispose its own items, so the drop-downs here call this as well.
        /// </summary>
        public static void DisposeItems(ToolStripItemCollection collection)
        {
            // Copying to an array before Clear lets the loop dispose items that are no longer in
            // the collection; an empty collection leaves nothing to do.
            ToolStripItem[] items = new ToolStripItem[collection.Count];
            collection.CopyTo(items, 0);
            collection.Clear();
            foreach (ToolStripItem item in items)
                item.Dispose();
        }

        /// <summary>
        /// The items are disposed with the strip, and clearing Items before base.Dispose drops the
        /// references from the strip to the items.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_ToolBarCommandProvider = null;
            // Items are disposed only on explicit disposal; from a finalizer they are just
            // cleared, since the dispose pattern touches other managed objects only when disposing
            // is true.
            if (disposing)
                DisposeItems(Items);
            else
                Items.Clear();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CommandToolStrip
            // 
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Image-only button for an IToolbarButton that follows the command's property changes and runs
    /// the command on click.
    /// </summary>
    public class ButtonCommandToolStrip : ToolStripButton
    {
        private IToolbarButton m_Command = null;

        public ButtonCommandToolStrip(IToolbarButton command)
            : base(command.Name, command.Image)
        {
            m_Command = command;
            m_Command.PropertyChanged += new EventHandler(m_Command_PropertyChanged);
            this.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.Enabled = command.IsEnabled;
            // Falling back to the Edit.png resource keeps the button visible when the command has
            // no image.
            if (Image == null)
                Image = IDEHelper.GetImageFromResources("Edit.png", this.GetType().Assembly);
            ToolTipText = command.ToolTip;
        }

        /// <summary>
        /// A new delegate for the same method and instance removes the earlier subscription,
        /// because delegates compare by target and method, so the command's event no longer refers
        /// to this item.
        /// </summary>
        ~ButtonCommandToolStrip()
        {
            if (!IsDisposed)
            {
                this.Image = null;
                Text = null;
            }
            if (m_Command != null)
            {
                m_Command.PropertyChanged -= new EventHandler(m_Command_PropertyChanged);
                m_Command = null;
            }
        }

        /// <summary>
        /// Unhooking before base.Dispose stops later PropertyChanged events from reaching a
        /// disposed item, and the null m_Command also makes OnClick do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Image = null;
            this.Text = null;
            if (m_Command != null)
            {
                m_Command.PropertyChanged -= new EventHandler(m_Command_PropertyChanged);
                m_Command = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnClick(EventArgs e)
        {
            // Click subscribers are notified before the command runs.
            base.OnClick(e);
            if (m_Command != null)
                m_Command.Run();
        }

        private void m_Command_PropertyChanged(object sender, EventArgs e)
        {
            // When the event arrives on a thread other than the owning strip's, the update is
            // skipped rather than marshalled, and the item keeps its previous state until the next
            // change is raised on the UI thread.
            if (Parent != null && Parent.InvokeRequired)
                return;
            Image = m_Command.Image;
            Name = m_Command.Name;
            Enabled = m_Command.IsEnabled;
            // Name is assigned twice; the localized value is the one that remains.
            Name = Language.GetString(m_Command.Name);
            ToolTipText = Language.GetString(m_Command.ToolTip);
            if (Image == null)
                Image = IDEHelper.GetImageFromResources("Edit.png", this.GetType().Assembly);
        }
    }

    /// <summary>
    /// Drop-down button for an IToolbarMenu: each sub-command, of any command type, becomes a plain
    /// menu item, and clicking the button itself also runs the menu command.
    /// </summary>
    public class MenuCommandToolStrip : ToolStripDropDownButton
    {
        private IToolbarMenu m_MenuCommand = null;
        public MenuCommandToolStrip(IToolbarMenu menuCommand)
            : base(menuCommand.Name, menuCommand.Image)
        {
            m_MenuCommand = menuCommand;
            m_MenuCommand.PropertyChanged += new EventHandler(m_MenuCommand_PropertyChanged);
            
            // A null ToolBarCommands list gives a button with no drop-down items.
            if (menuCommand.ToolBarCommands != null)
            {
                foreach (IToolBarCommand command in menuCommand.ToolBarCommands)
                {
                    DropDownItems.Add(new MenuCommandToolItemStrip(command));
                }
            }
            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            ToolTipText = menuCommand.ToolTip;
        }

        /// <summary>
        /// Finalizer: unhooks from the menu command so its event no longer refers to this button.
        /// </summary>
        ~MenuCommandToolStrip()
        {
            if (m_MenuCommand != null)
            {
                m_MenuCommand.PropertyChanged -= new EventHandler(m_MenuCommand_PropertyChanged);
                m_MenuCommand = null;
            }
        }

        private void m_MenuCommand_PropertyChanged(object sender, EventArgs e)
        {
            Image = m_MenuCommand.Image;
            Enabled = m_MenuCommand.IsEnabled;
            Name = Language.GetString(m_MenuCommand.Name);
            ToolTipText = Language.GetString(m_MenuCommand.ToolTip);

        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (m_MenuCommand != null)
                m_MenuCommand.Run();
        }

        protected override void Dispose(bool disposing)
        {
            // The child menu items are disposed together with this button, but only on explicit
            // disposal.
            if (disposing)
                CommandToolStrip.DisposeItems(DropDownItems);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Menu item for one sub-command that takes the command's image and text, tracks its
        /// changes and runs the command on click, whatever the command's concrete type.
        /// </summary>
        public class MenuCommandToolItemStrip : ToolStripMenuItem
        {
            private IToolBarCommand m_Command = null;
            public MenuCommandToolItemStrip(IToolBarCommand command)
                : base(command.Name, command.Image)
            {
                m_Command = command;
                m_Command.PropertyChanged += new EventHandler(m_Command_PropertyChanged);
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                ToolTipText = command.ToolTip;
            }

            ~MenuCommandToolItemStrip()
            {
                if (!IsDisposed)
                {
                    this.Image = null;
                    Text = null;
                }
                if (m_Command != null)
                {
                    m_Command.PropertyChanged -= new EventHandler(m_Command_PropertyChanged);
                    m_Command = null;
                }
            }


            private void m_Command_PropertyChanged(object sender, EventArgs e)
            {
                Image = m_Command.Image;
                Name = m_Command.Name;
                Enabled = m_Command.IsEnabled;
                Name = Language.GetString(m_Command.Name);
                ToolTipText = Language.GetString(m_Command.ToolTip);

            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                if (m_Command != null)
                    m_Command.Run();
            }
        }
    }

    /// <summary>
    /// Checkable button whose Checked state is kept in step with IToolbarCheckBox.Checked in both
    /// directions.
    /// </summary>
    public class CheckBoxCommandToolStrip : ToolStripButton
    {
        private IToolbarCheckBox m_Command = null;
        public CheckBoxCommandToolStrip(IToolbarCheckBox command)
            : base(command.Name, command.Image)
        {
            m_Command = command;
            Name = Language.GetString(m_Command.Name);
            ToolTipText = Language.GetString(m_Command.ToolTip);
            Image = m_Command.Image;
            // Checked is copied before CheckedChanged is hooked below, so setting the initial
            // state does not run the command.
            Checked = m_Command.Checked;
            m_Command.PropertyChanged += new EventHandler(m_Command_PropertyChanged);
            // With CheckOnClick, each click flips Checked, which raises CheckedChanged and runs
            // the command.
            CheckOnClick = true;
            this.CheckedChanged += new EventHandler(CheckBoxCommandToolStrip_CheckedChanged);
            DisplayStyle = ToolStripItemDisplayStyle.Image;
            if (Image == null)
                Image = IDEHelper.GetImageFromResources("Edit.png", this.GetType().Assembly);
        }

        /// <summary>
        /// Guard against a loop between the button's Checked and the command's Checked: while one
        /// side is writing the other, the handler on the other side does nothing.
        /// </summary>
        private bool InternalCheck = false;
        /// <summary>
        /// Example: a click flips Checked to true; the flag is set, Command.Checked becomes true,
        /// and any PropertyChanged raised by that leaves Checked alone; then the flag is cleared
        /// and Run is called once.
        /// </summary>
        void CheckBoxCommandToolStrip_CheckedChanged(object sender, EventArgs e)
        {
            if (InternalCheck)
                return;
            InternalCheck = true;
            m_Command.Checked = Checked;
            InternalCheck = false;
            m_Command.Run();
        }

        private void m_Command_PropertyChanged(object sender, EventArgs e)
        {
            Name = Language.GetString(m_Command.Name);
            ToolTipText = Language.GetString(m_Command.ToolTip);
            Image = m_Command.Image;
            // A change that comes from the command sets Checked while the flag is set, so the
            // resulting CheckedChanged returns early and does not run the command again.
            if (!InternalCheck)
            {
                InternalCheck = true;
                Checked = m_Command.Checked;
                InternalCheck = false;
            }
            if (Image == null)
                Image = IDEHelper.GetImageFromResources("Edit.png", this.GetType().Assembly);
        }

        /// <summary>
        /// Exposes the command so ToolbarToggleItem can make it the toggle's active command.
        /// </summary>
        public IToolbarCheckBox Command
        {
            get
            {
                return m_Command;
            }
        }
    }

    /// <summary>
    /// Hosts the control supplied by an IToolbarControl and runs the command when that control is
    /// clicked.
    /// </summary>
    public class ControlCommandToolStrip : ToolStripControlHost
    {
        public ControlCommandToolStrip(IToolbarControl command)
            : this(command, command.Control)
        {
        }

        private Control m_Control = null;
        private IToolbarControl m_Command = null;

        /// <summary>
        /// The public constructor reads command.Control once, so the same instance is hosted by the
        /// base and stored here for the Click hook.
        /// </summary>
        private ControlCommandToolStrip(IToolbarControl command, Control control)
            : base(control, command.Name)
        {
            m_Command = command;
            m_Command.PropertyChanged += new EventHandler(m_Command_PropertyChanged);
            m_Control = control;
            this.ToolTipText = command.ToolTip;
            m_Control.Click += new EventHandler(m_Control_Click);
        }

        void m_Control_Click(object sender, EventArgs e)
        {
            if (m_Command != null)
                m_Command.Run();
        }

        ~ControlCommandToolStrip()
        {

        }

        private void m_Command_PropertyChanged(object sender, EventArgs e)
        {
            Enabled = m_Command.IsEnabled;
            Name = m_Command.Name;
            // The image is reset to the Edit.png resource on every change, whatever image the
            // command provides.
            Image = IDEHelper.GetImageFromResources("Edit.png", this.GetType().Assembly);
            Name = Language.GetString(m_Command.Name);
            ToolTipText = Language.GetString(m_Command.ToolTip);
        }
    }

    /// <summary>
    /// Image-only drop-down for an IToolbarDropDown: each sub-command becomes a
    /// ToolbarDropDownItem, and the item matching the command's ActivCommand is shown checked.
    /// </summary>
    public class ToolbarDropDown : ToolStripDropDownButton
    {

        private IToolbarDropDown m_Command = null;
        public ToolbarDropDown(IToolbarDropDown command)
            : base(command.Name, command.Image)
        {
            m_Command = command;
            DisplayStyle = ToolStripItemDisplayStyle.Image;
            Name = Language.GetString(m_Command.Name);
            ToolTipText = Language.GetString(m_Command.ToolTip);
            Image = m_Command.Image;
            m_Command.PropertyChanged += new EventHandler(m_Command_PropertyChanged);

            if (Image == null)
                Image = IDEHelper.GetImageFromResources("Edit.png", this.GetType().Assembly);

            foreach (IToolBarCommand cmd in m_Command.Commands)
            {
                // Each item gets the owning command so that clicking it can set that command's
                // ActivCommand.
                ToolbarDropDownItem item = new ToolbarDropDownItem(cmd, m_Command);
                DropDownItems.Add(item);
                // The item raises Click from its OnClick after it has set the owner's
                // ActivCommand, so ActivCommandChanged listeners see the new value.
                item.Click += new EventHandler(item_Click);
            }
        }

        /// <summary>
        /// Raised after any item of this drop-down is clicked; ToolbarToggleItem uses it to make
        /// this drop-down its active command.
        /// </summary>
        public event EventHandler ActivCommandChanged;
        void item_Click(object sender, EventArgs e)
        {
            if (ActivCommandChanged != null) { ActivCommandChanged(this, EventArgs.Empty); }
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);

            // Check marks are refreshed each time the list opens, by reference comparison with
            // ActivCommand, and with no active command every item is unchecked. The loop casts
            // every drop-down item to ToolbarDropDownItem, the only type the constructor adds.
            foreach (ToolbarDropDownItem item in DropDownItems)
            {
                if (item.Command == ActivCommand)
                    item.Checked = true;
                else
                    item.Checked = false;
            }
        }

        private void m_Command_PropertyChanged(object sender, EventArgs e)
        {
            Name = Language.GetString(m_Command.Name);
            ToolTipText = Language.GetString(m_Command.ToolTip);
            // Image preference is the active sub-command's image, then the drop-down's own image,
            // then Edit.png; for example, an active command without an image shows the drop-down's
            // image.
            if (m_Command.ActivCommand != null)
            {
                Image = m_Command.ActivCommand.Image;
                if (Image == null)
                    Image = m_Command.Image;
            }
            else
            {
                Image = m_Command.Image;

            }
            if (Image == null)
                Image = IDEHelper.GetImageFromResources("Edit.png", this.GetType().Assembly);
        }

        public IToolBarCommand ActivCommand
        {
            get
            {
                return m_Command.ActivCommand;
            }
        }

        public IToolBarCommand Command
        {
            get
            {
                return m_Command;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                CommandToolStrip.DisposeItems(DropDownItems);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Menu item for one sub-command of a drop-down; clicking it runs the command and then
        /// makes it the owner's active command.
        /// </summary>
        public class ToolbarDropDownItem : ToolStripMenuItem
        {
            private IToolBarCommand m_Command = null;
            private IToolbarDropDown m_Owner = null;
            public ToolbarDropDownItem(IToolBarCommand command, IToolbarDropDown owner)
                : base(command.Name, command.Image)
            {
                m_Command = command;
                m_Command.PropertyChanged += new EventHandler(m_Command_PropertyChanged);
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                ToolTipText = command.ToolTip;
                m_Owner = owner;
            }

            ~ToolbarDropDownItem()
            {
                if (!IsDisposed)
                {
                    this.Image = null;
                    Text = null;
                }
                if (m_Command != null)
                {
                    m_Command.PropertyChanged -= new EventHandler(m_Command_PropertyChanged);
                    m_Command = null;
                }
            }

            private void m_Command_PropertyChanged(object sender, EventArgs e)
            {
                Image = m_Command.Image;
                Name = m_Command.Name;
                Enabled = m_Command.IsEnabled;
                Name = Language.GetString(m_Command.Name);
                ToolTipText = Language.GetString(m_Command.ToolTip);
            }

            protected override void OnClick(EventArgs e)
            {
                // The order is Run, then setting ActivCommand, then base.OnClick raising Click;
                // the last step must stay last so that ToolbarDropDown.item_Click sees the updated
                // command.
                if (m_Command != null)
                    m_Command.Run();
                m_Owner.ActivCommand = m_Command;
                base.OnClick(e);
            }

            public IToolBarCommand Command
            {
                get
                {
                    return m_Command;
                }
            }

        }

    }

    /// <summary>
    /// Item that groups several commands so that one of them is active at a time: it creates items
    /// for the toggle's sub-commands, adds them to the strip's collection beside itself, and clears
    /// the others when the active command changes.
    /// </summary>
    public class ToolbarToggleItem : ToolStripItem
    {
        private ToolStripItemCollection m_ToolStripItems;
        private IToolbarToggle m_ToggleCommand = null;
        /// <summary>
        /// These items belong to the passed collection once added, so they are disposed with the
        /// strip and not with this item.
        /// </summary>
        private List<ToolStripItem> m_Items = new List<ToolStripItem>();
        public ToolbarToggleItem(IToolbarToggle toggle, ToolStripItemCollection items)
        {
            m_ToggleCommand = toggle;
            m_ToggleCommand.PropertyChanged += new EventHandler(m_ToggleCommand_PropertyChanged);
            // Only buttons, menus, check boxes and drop-downs get items; hosted controls and
            // nested toggles among the sub-commands get none.
            foreach (IToolBarCommand cmd in m_ToggleCommand.Commands)
            {
                if (cmd is IToolbarButton)
                {
                    ButtonCommandToolStrip button = new ButtonCommandToolStrip(cmd as IToolbarButton);
                    m_Items.Add(button);
                    button.Click += new EventHandler(tsButton_Click);
                }
                else if (cmd is IToolbarMenu)
                {
                    MenuCommandToolStrip menu = new MenuCommandToolStrip(cmd as IToolbarMenu);
                    m_Items.Add(menu);
                }
                else if (cmd is IToolbarCheckBox)
                {
                    CheckBoxCommandToolStrip check = new CheckBoxCommandToolStrip(cmd as IToolbarCheckBox);
                    m_Items.Add(check);
                    check.CheckedChanged += new EventHandler(tsCheckBox_CheckedChanged);
                }
                else if (cmd is IToolbarDropDown)
                {
                    ToolbarDropDown dropdown = new ToolbarDropDown(cmd as IToolbarDropDown);
                    m_Items.Add(dropdown);
                    dropdown.ActivCommandChanged += new EventHandler(tsDropDown_ActivCommandChanged);
                }
                else if (cmd is IToolbarToggle)
                {
                }
            }
            // The items go into the collection only after all of them have been built, in
            // sub-command order.
            m_ToolStripItems = items;
            foreach (ToolStripItem tsItem in m_Items)
                m_ToolStripItems.Add(tsItem);
        }

        /// <summary>
        /// Any PropertyChanged event from the toggle command is treated as a possible change of its
        /// active command.
        /// </summary>
        void m_ToggleCommand_PropertyChanged(object sender, EventArgs e)
        {
            SetActivCommand(m_ToggleCommand.ActivCommand);
        }

        /// <summary>
        /// Re-entrancy flag shared by the check box and drop-down handlers: while this item is
        /// setting the toggle's ActivCommand, any CheckedChanged or ActivCommandChanged raised as a
        /// result is ignored.
        /// </summary>
        private bool InernalCall = false;
        void tsDropDown_ActivCommandChanged(object sender, EventArgs e)
        {
            if (InernalCall)
                return;
            InernalCall = true;
            ToolbarDropDown dd = sender as ToolbarDropDown;
            m_ToggleCommand.ActivCommand = dd.Command;
            InernalCall = false;
        }

        /// <summary>
        /// Example: with sub-commands A and B as check boxes, C as a drop-down and A active,
        /// B.Checked becomes false, C.ActivCommand becomes null, and A is left as it is; the parent
        /// is then invalidated so the renderer repaints the drop-down backgrounds.
        /// </summary>
        private void SetActivCommand(IToolBarCommand cmd)
        {
            foreach (IToolBarCommand comm in m_ToggleCommand.Commands)
            {
                if (object.ReferenceEquals(cmd, comm))
                    continue;
                if (comm is IToolbarCheckBox)
                    (comm as IToolbarCheckBox).Checked = false;
                else if (comm is IToolbarDropDown)
                    (comm as IToolbarDropDown).ActivCommand = null;
            }
            if (Parent != null)
                Parent.Invalidate();
        }

        void tsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (InernalCall)
                return;
            InernalCall = true;
            CheckBoxCommandToolStrip cb = sender as CheckBoxCommandToolStrip;
            // Checking a box makes its command the active one; unchecking it leaves no active
            // command.
            if (cb.Checked)
            m_ToggleCommand.ActivCommand = cb.Command;
            else
            m_ToggleCommand.ActivCommand = null;
            InernalCall = false;
        }

        void tsButton_Click(object sender, EventArgs e)
        {

        }

        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            base.OnParentChanged(oldParent, newParent);
        }
    }

    /// <summary>
    /// Professional renderer built on CustomColorTable that also paints a highlighted background
    /// behind drop-downs with an active command.
    /// </summary>
    public class CommandToolStripRender : ToolStripProfessionalRenderer
    {
        public CommandToolStripRender()
            : base(new CustomColorTable())
        {
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item is ToolbarDropDown)
            {
                base.OnRenderButtonBackground(e);
            } 
            else
            {
                base.OnRenderButtonBackground(e);
            }
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item is ToolbarDropDown)
            {
                Graphics g = e.Graphics;
                // Bounds are in item coordinates, inset by one pixel on each side; a 23×22 item
                // gives a 21×20 rectangle at (1,1).
                Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
                bounds.X += 1;
                bounds.Y += 1;
                bounds.Width -= 2;
                bounds.Height -= 2;
                Color c1 = Color.Transparent;
                Color c2 = Color.Transparent;
                ToolbarDropDown dd = e.Item as ToolbarDropDown;
                bool DrawBorder = false;
                // With an active command, the checked-button gradient and a black border are
                // drawn; otherwise both gradient colours are transparent and nothing visible is
                // painted.
                if (dd.ActivCommand != null)
                {
                    c1 = ProfessionalColors.ButtonCheckedGradientBegin;
                    c2 = ProfessionalColors.ButtonCheckedGradientEnd;
                    DrawBorder = true;
                }
                using (Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, c1, c2,
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                {
                    g.FillRectangle(b, bounds);
                }
                if (DrawBorder)
                {
                    using (Pen p = new Pen(Color.Black, 1.0f))
                    {
                        g.DrawRectangle(p, bounds);
                    }
                }
                // The base renderer still draws afterwards, on top of this background.
                base.OnRenderDropDownButtonBackground(e);
            }
            else
            {
                base.OnRenderDropDownButtonBackground(e);
            }
        }

    }
}
