/*
 * Hosts a WebBrowser that fills a read-only, view-only workspace window, which the help pad
 * creates, shows and then navigates to help topics. It is never dirty, and CloseContent disposes
 * the browser and always allows closing.
 */
namespace obleRix.IDEHelp
{
	using System;
	using PortalBuilder.IDE;
	using System.Windows.Forms;
using System.Drawing;

	public class HelpWindowContent: UserControl, IWindowContent
	{
	private WebBrowser			m_WebBrowser = null;

	private IWorkspaceWindow	m_WorkspaceWindow = null;
	private System.ComponentModel.IContainer components = null;

	public HelpWindowContent()
		{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
		
		// The browser is added after InitializeComponent and fills the control, as its only child
		// control.
		m_WebBrowser	= new WebBrowser	();
		m_WebBrowser.Dock = DockStyle.Fill;
		this.Controls.Add (m_WebBrowser);

		Dock = DockStyle.Fill;
		}

	~HelpWindowContent()
		{

		}


	/// Gets the Control
	public Control Control
		{
		get
			{
			return this;
			}
		}

	// workspace window
	public IWorkspaceWindow WorkspaceWindow
		{
		get
			{
			return m_WorkspaceWindow;
			}
		set
			{
			m_WorkspaceWindow = value;
			}
		}

	// dirty
	public bool IsDirty
		{
		get
			{
			return false;
			}
		set
			{
						   
			}
		}

	 
	// ReadOnly
	public bool IsReadOnly
		{
		get
			{
			return true;
			}
		}

	 
	// ViewOnly
	public bool IsViewOnly
		{
		get
			{
			return true;
			}
		}

	 
	// events
	public event EventHandler DirtyChanged;

	// methods

	/// closes
	public bool CloseContent ()
		{
		// Nulling the field makes a second close do nothing; after that the WebBrowser property
		// returns null.
		if (m_WebBrowser != null)
			{
			m_WebBrowser.Dispose	();
			m_WebBrowser = null;
			}

		return true;
		}

	/// <summary>
	/// The help pad navigates through this property; it is null once CloseContent has run.
	/// </summary>
	internal WebBrowser WebBrowser
		{
		get
			{
			return m_WebBrowser;
			}
		}

	/// Clean up any resources being used.
		protected override void Dispose (bool disposing)
			{
			if (disposing)
				{
				if (components != null)
					{
					components.Dispose();
					}
				}
				base.Dispose(disposing);
			}

		private void InitializeComponent()
			{
						this.SuspendLayout();
			// 
			// HelpWindowContent
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(215)), ((System.Byte)(215)));
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "HelpWindowContent";
			this.ResumeLayout(false);

			}
		}
}
