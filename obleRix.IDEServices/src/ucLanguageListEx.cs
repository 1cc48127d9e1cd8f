/*
 * Details-view variant of the language picker. Each language becomes a row with its name and, when
 * its flag file exists, a 32×32 icon from a shared image list. Rows map back to languages through
 * LanguageListItemEx, and the current language from the language service is preselected. Every
 * selection change is passed on as SelectedLanguageChanged. MultiSelect is off, so the first
 * selected item is the whole selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PortalBuilder.Base;

namespace PortalBuilder.IDEServices
{
	public class ucLanguageListEx : System.Windows.Forms.ListView
	{
		public event EventHandler SelectedLanguageChanged;

		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		public ucLanguageListEx()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			Initialize();
			this.Refresh();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 150;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ucLanguageListEx
			// 
			this.BackColor = System.Drawing.Color.FromArgb(233, 233, 247);
			this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FullRowSelect = true;
			this.GridLines = true;
			this.LargeImageList = this.imageList1;
			this.MultiSelect = false;
			this.SmallImageList = this.imageList1;
			this.View = System.Windows.Forms.View.Details;
			this.ResumeLayout(false);

		}
		#endregion

		private void Initialize()
		{
			ILanguageManager langManager = (ILanguageManager)oXIDEServices.Services.GetService(typeof (ILanguageManager));
			ILanguageService langService = (ILanguageService)oXIDEServices.Services.GetService(typeof (ILanguageService));

			LanguageListItemEx item = null;

			foreach (Language lang in langManager.Languages)
			{
				item = new LanguageListItemEx(lang);
				
				string imgPath = langManager.GetLangugeImage(lang);
				if (System.IO.File.Exists(imgPath))
				{
					using (Image src = Image.FromFile(imgPath))
						imageList1.Images.Add(new Bitmap(src));
					// Images are appended in load order, so the last index is the one just added;
					// a language without a flag file keeps no image.
					item.ImageIndex = this.imageList1.Images.Count - 1;
				}

				this.Items.Add(item);
				// When no language equals the current one, nothing is preselected and
				// SelectedLanguage returns null.
				if (lang == langService.Language)
					item.Selected = true;
			}
		}

		public Language SelectedLanguage
		{
			get
			{
				// Null when nothing is selected or the row is not a LanguageListItemEx.
				if (this.SelectedItems != null && this.SelectedItems.Count > 0)
				{
					LanguageListItemEx item = this.SelectedItems[0] as LanguageListItemEx;
					if (item != null)
						return item.Language;
				}
				return null;
			}
		}

		/// <summary>
		/// ListView raises this both when a row loses selection and when another gains it, so a
		/// handler can see SelectedLanguage return null in between.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged (e);
			if (SelectedLanguageChanged != null)
				SelectedLanguageChanged(this, e);
		}
	}

	/// <summary>
	/// Row for one language: the name is the visible text, and the Language reference lets the list
	/// return the model object for a row.
	/// </summary>
	public class LanguageListItemEx : System.Windows.Forms.ListViewItem
	{
		private Language 	m_Lang = null;

		public LanguageListItemEx(Language lang)
		{
			m_Lang = lang;
			// The name is read at once, so a null language throws here.
			this.Text = lang.Name;
		}

		public Language Language
		{
			get { return m_Lang; }
		}
	}
}
