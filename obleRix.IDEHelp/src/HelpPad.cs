/*
 * Shows a docked help pad whose folder and topic tree is built from the converted help index XML
 * when Initialize runs, not in the constructor. Double-clicking a topic turns its link into a URL
 * and navigates one shared HelpWindowContent, creating and showing it on first use. The field
 * holding that window is cleared when the workspace reports it closed, so the next double-click
 * opens a new one.
 */
namespace obleRix.IDEHelp
{
	using System;
	using PortalBuilder.IDE;
	using System.Windows.Forms;
	using System.Drawing;
	using PortalBuilder.HelpEngine;
	using System.Xml;

	public class HelpPad: UserControl, IPadContent
	{
	private System.Windows.Forms.ImageList imageList1;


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
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpPad));
				this.imageList1 = new System.Windows.Forms.ImageList(this.components);
				this.SuspendLayout();
				// 
				// imageList1
				// 
				this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
				this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
				this.imageList1.Images.SetKeyName(0, "Icons.16x16.Assembly.png");
				this.imageList1.Images.SetKeyName(1, "Icons.16x16.OpenAssembly.png");
				this.imageList1.Images.SetKeyName(2, "Icons.16x16.HelpTopic.png");
				this.imageList1.Images.SetKeyName(3, "Icons.16x16.HelpClosedFolder.png");
				this.imageList1.Images.SetKeyName(4, "Icons.16x16.HelpIcon.png");
				this.imageList1.Images.SetKeyName(5, "Icons.16x16.HelpOpenFolder.png");
				// 
				// HelpPad
				// 
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
				this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(215)), ((System.Byte)(215)));
				this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
				this.Name = "HelpPad";
				this.ResumeLayout(false);

		}

	private System.ComponentModel.IContainer	components			= null;
	private bool								m_IsInitialize		= false;
	private string								m_Title				= string.Empty;
	private Bitmap								m_Icon				= null;
	private TreeView							treeView			= null;
	private HelpWindowContent					m_HelpWindow		= null;

	public			HelpPad()
		{
		InitializeComponent();
			
		m_Title			= "Help";
		Dock			= DockStyle.Fill;

		// Image 3 becomes the pad's icon, so imageList1 must already be loaded by
		// InitializeComponent.
		m_Icon			= (Bitmap)imageList1.Images [3];
		m_Title			= cydeNex.Language.GetString("STR_HELP");
		}


	~HelpPad()
		{

		}
	
	// Properties
	/// Gets the title
	public string Title
		{
		get
			{
			return m_Title;
			}
		set
			{
			m_Title = value;
			}
		}

	/// Gets the icon
	public System.Drawing.Bitmap Icon
		{
		get
			{
			return m_Icon;
			}
		set
			{
			m_Icon = value;
			}
		}

	/// Gets the Control
	public Control Control
		{
		get
			{
			return this;
			}
		}

	 
	// Methods

	/// RedrawContent your content here
	public void RedrawContent ()
		{
		}

	 
	// Gets the name of the pad instance
	public string PadName 
		{
		get 
			{
			return "HelpPad";
			}
		}


	// events 
	public event System.EventHandler TitleChanged;
	public event System.EventHandler IconChanged;

	   

	public void Initialize ()
	{
	m_IsInitialize					= true;

	treeView						= new TreeView ();
	treeView.Dock					= DockStyle.Fill;
	this.Controls.Add				(treeView);

	treeView.DoubleClick			+= new EventHandler (treeView_DoubleClick);
	treeView.AfterCollapse			+= new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCollapse);
			treeView.AfterExpand			+= new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);

	treeView.ImageList				= imageList1;


	LoadHelpfile					();
	}

	public bool IsInitialize
		{
		get
			{
			return m_IsInitialize;
			}
		}

	internal class HelpTpoicLinkTreeNode: TreeNode
		{
		public HelpTpoicLinkTreeNode (string text): base (text)
			{
			
			}
		}

	/// <summary>
	/// Recursively maps child elements to tree nodes: HelpFolder becomes a folder holding its own
	/// children, and HelpTopic and HelpTopicLink become leaves whose Tag is the link attribute.
	/// Other names are skipped, and a missing name or link attribute throws.
	/// </summary>
	private void ParseTree (TreeNodeCollection nodeCollection,System.Xml.XmlNode parentNode)
	{
	foreach (XmlNode xmlNode in parentNode.ChildNodes)
		{
		switch (xmlNode.Name)
			{
			case "HelpFolder":
				{
				TreeNode tn = new TreeNode (xmlNode.Attributes ["name"].InnerText);
				tn.SelectedImageIndex = (tn.ImageIndex = 0);

				ParseTree (tn.Nodes, xmlNode);
	
				nodeCollection.Add (tn);
				break;
				}

	
			case "HelpTopic":
				{
				TreeNode tn = new TreeNode (xmlNode.Attributes ["name"].InnerText);
				tn.SelectedImageIndex = (tn.ImageIndex = 2);
				// This Tag is a path inside the compiled help file and is appended to the store
				// prefix on double-click.
				tn.Tag = xmlNode.Attributes ["link"].InnerText;
				nodeCollection.Add (tn);
				break;
				}
			    
			case "HelpTopicLink":
				{
				// The subclass marks the node so its link is navigated as given, without the
				// compiled-help prefix.
				TreeNode tn = new HelpTpoicLinkTreeNode (xmlNode.Attributes ["name"].InnerText);
				tn.SelectedImageIndex = (tn.ImageIndex = 2);
				tn.Tag = xmlNode.Attributes ["link"].InnerText;
				nodeCollection.Add (tn);
				break;
				}
			}



		}
	}

	private void LoadHelpfile ()
	{
	string destPath			= oXHelpEngine.Engine.HelpConvPath;
	XmlDocument doc			= new XmlDocument ();
	// With no resolver, external DTDs or entities named by the index are not fetched.
	doc.XmlResolver			= null;
	doc.Load				(destPath);

	ParseTree				(treeView.Nodes, doc.DocumentElement);

	}

	private void treeView_DoubleClick(object sender, EventArgs e)
	{
	TreeNode tn				= treeView.SelectedNode;
	if (tn != null && tn.Tag != null)
		{
		string link			= string.Empty;

		if (tn is HelpTpoicLinkTreeNode)
			{
			link			= tn.Tag.ToString();
			}
		else
			{
			// The parts are joined with no separator, e.g. ChmFilePath "a.chm" and Tag "::/t.htm"
			// give "mk:@MSITStore:a.chm::/t.htm".
			link			= "mk:@MSITStore:" + oXHelpEngine.Engine.ChmFilePath + tn.Tag.ToString();
			}

		
		// The pad reads WorkspaceWindow right after ShowWindowContent, relying on that call to
		// have set it.
		if (m_HelpWindow == null)
			{
			m_HelpWindow	= new HelpWindowContent ();
			oXWorkSpace.WorkSpace.ShowWindowContent(m_HelpWindow);

			// Clearing the field on close makes the next double-click create a new window instead
			// of reusing the closed one.
			m_HelpWindow.WorkspaceWindow.WindowClosed += new EventHandler(WorkspaceWindow_WindowClosed);
			}

		// Datei öffnen's
		m_HelpWindow.WorkspaceWindow.SelectWindow();
		// Passing false keeps the navigation inside this browser control rather than a new window.
		m_HelpWindow.WebBrowser.Navigate (link, false);
		m_HelpWindow.WorkspaceWindow.Title = tn.Text;
		}
	}

	/// <summary>
	/// Images 1 and 0 are the open and closed folder icons; only ImageIndex changes, so a selected
	/// folder keeps image 0.
	/// </summary>
	private void treeView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
	{
	e.Node.ImageIndex = 1;
	}

	private void treeView_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
	{
	e.Node.ImageIndex = 0;
	}



	private void WorkspaceWindow_WindowClosed(object sender, EventArgs e)
	{
	m_HelpWindow = null;
	}





	}
}
