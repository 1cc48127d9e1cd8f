/*
 * Base settings page: a user control that forwards each public IConfigPad call (Initialize,
 * Applay, Save, Cancel, Close, RedrawContent) to a protected virtual On… hook that derived pages
 * override. The unsaved-change flag m_IsDirty is changed only through OnDirtyChanged, which also
 * raises DirtyChanged so a host can react. OnInitialize marks the page as initialised. Applay and
 * Save report success unless a derived page returns false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace PortalBuilder.IDE
{
	/// <summary>
	/// Summary description for CBaseConfigPad.
	/// </summary>
	public class CBaseConfigPad : System.Windows.Forms.UserControl,IConfigPad
	{
		#region Properties

		protected string m_Title = "";
		protected int m_Index = 0;
		protected string m_Description = "";
		protected Bitmap m_Icon = null;
		// состояние файла
		protected bool m_IsDirty = false;
		protected bool m_IsInitialize = false;

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public CBaseConfigPad()
		{
			InitializeComponent();

			// Every page shares this light grey background, set after the designer setup.
			this.BackColor = System.Drawing.Color.FromArgb(215,215,215);
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the designer setup and background
		/// colour run before the title and index are stored.
		/// </summary>
		public CBaseConfigPad(string title, int index) : this()
		{
			m_Title = title;
			m_Index = index;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			// 
			// CBaseConfigPad
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		#region Protected members

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override void OnLoad(EventArgs e) 
		{
			// Fills its host only at run time. In the designer the control keeps its designed
			// size.
			if(!DesignMode)
				this.Dock = DockStyle.Fill;

			base.OnLoad (e);
		}

		public string Title
		{
			get
			{
				return m_Title;
			}
		}
		public Bitmap Icon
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
		public Control Control
		{
			get
			{
				return ((Control)this);
			}
		}

		#region IConfigPad Members

		public void RedrawContent()
		{
			OnRedrawContent();
		}

		public void Initialize()
		{
			OnInitialize();
		}

		public void Close()
		{
			OnClose();
		}

		public bool Applay()
		{
			return OnApplay();
		}

		public void Cancel()
		{
			OnCancel();
		}

		public bool Save()
		{
			return OnSave();
		}

		/// <summary>
		/// Changes only through OnDirtyChanged. Nothing in this base class resets it after Save or
		/// Cancel.
		/// </summary>
		public bool isDirty
		{
			get
			{
				return this.m_IsDirty;
			}
		}

		public bool IsInitialize
		{
			get
			{
				return this.m_IsInitialize;
			}
		}

		private EventHandler	DirtyChangedEvent;

		public event EventHandler DirtyChanged
		{
			add
			{
				DirtyChangedEvent += value;
			}
			remove
			{
				DirtyChangedEvent -= value;
			}
		}

		public string Description
		{
			get
			{
				return this.m_Description;
			}
		}

		public int Index
		{
			get
			{
				return this.m_Index;
			}
		}


		protected virtual void OnRedrawContent()
		{
		}

		/// <summary>
		/// An override that skips this base call leaves IsInitialize false.
		/// </summary>
		protected virtual void OnInitialize()
		{
			m_IsInitialize = true;
		}

		protected virtual void OnClose()
		{
		}

		protected virtual bool OnApplay()
		{
			return true;
		}

		protected virtual void OnCancel()
		{
		}

		protected virtual bool OnSave()
		{
			return true;
		}

		/// <summary>
		/// Stores the flag and raises DirtyChanged every time, even when the value is unchanged.
		/// The event carries no data, so listeners read isDirty.
		/// </summary>
		protected virtual void OnDirtyChanged(bool dirty)
		{
			m_IsDirty = dirty;

			if(DirtyChangedEvent != null)
				DirtyChangedEvent(this,EventArgs.Empty);
		}

		#endregion
		#endregion
	}
}
