/*
 * Abstract bases for the kinds of toolbar command (button, menu, check box, hosted control,
 * drop-down and toggle), each built on AbstractToolbarCommand and its matching interface.
 * Subclasses supply what the command needs: child commands for menus, drop-downs and toggles, or
 * the WinForms control to host. The check box and the two multi-command kinds keep one piece of
 * state, the checked flag or the active command. Each of their setters stores the value first and
 * then calls OnPropertyChanged, so a listener that reads the property during the notification sees
 * the new value.
 */
using System.Windows.Forms;

namespace PortalBuilder.IDE
{
    public abstract class AbstractToolbarButton : AbstractToolbarCommand, IToolbarButton, IToolBarCommand
    {
        public AbstractToolbarButton()
            : base()
        {

        }


    }
    public abstract class AbstractToolbarMenu : AbstractToolbarCommand, IToolbarMenu, IToolBarCommand
    {
        public abstract IToolBarCommand[] ToolBarCommands
        {
            get;
        }
        public AbstractToolbarMenu()
            : base()
        {

        }
    }
    public abstract class AbstractToolbarCheckBox : AbstractToolbarCommand, IToolbarCheckBox, IToolBarCommand
    {
        protected bool m_Checked = false;
        public AbstractToolbarCheckBox()
            : base()
        {
        }

        public virtual bool Checked
        {
            get
            {
                return m_Checked;
            }
            set
            {
                m_Checked = value;
                // Notification is raised on every assignment, including one that leaves the value
                // unchanged.
                OnPropertyChanged();
            }
        }
    }
    public abstract class AbstractToolbarControl : AbstractToolbarCommand, IToolbarControl, IToolBarCommand
    {
        public abstract Control Control
        {
            get;
        }

        protected AbstractToolbarControl()
            : base()
        {
        }
    }
    public abstract class AbstractToolbarDropDown : AbstractToolbarCommand, IToolbarDropDown, IToolBarCommand
    {
        /// <summary>
        /// Protected, so subclasses can change the active command without raising
        /// OnPropertyChanged; only the ActivCommand setter notifies.
        /// </summary>
        protected IToolBarCommand m_ActivCommand = null;

        public AbstractToolbarDropDown()
            : base()
        {
        }
        public abstract IToolBarCommand[] Commands
        {
            get;
        }
        public IToolBarCommand ActivCommand
        {
            get
            {
                return m_ActivCommand;
            }
            set
            {
                m_ActivCommand = value;
                OnPropertyChanged();
            }
        }
    }
    public abstract class AbstractToolbarToggle : AbstractToolbarCommand, IToolbarToggle, IToolBarCommand
    {
        /// <summary>
        /// Private, unlike the drop-down's field, so toggle subclasses can only change the active
        /// command through ActivCommand, which always raises OnPropertyChanged.
        /// </summary>
        private IToolBarCommand m_ActivCommand = null;
        public AbstractToolbarToggle()
            : base()
        {
        }
        public abstract IToolBarCommand[] Commands
        {
            get;
        }
        public IToolBarCommand ActivCommand
        {
            get
            {
                return m_ActivCommand;
            }
            set
            {
                m_ActivCommand = value;
                OnPropertyChanged();
            }
        }
    }
}
