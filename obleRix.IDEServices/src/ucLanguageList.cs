/*
 * Owner-drawn list box that shows every language the language manager service knows, one
 * LanguageListItem per row, and preselects the language the language service reports as current.
 * Each row paints itself through its item. Every change of selection raises
 * SelectedLanguageChanged and then forces a full repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PortalBuilder.Base;

namespace PortalBuilder.IDEServices
{
	public class ucLanguageList : System.Windows.Forms.ListBox
	{
		public event EventHandler SelectedLanguageChanged;
		private System.ComponentModel.Container components = null;

		public ucLanguageList()
		{
			InitializeComponent();
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			// Runs after InitializeComponent, so items are added once owner drawing and the
			// 38-pixel row height are already set.
			Initialize();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
		void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.FromArgb(233,233,247);
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ItemHeight = 38;
		}
		#endregion

		private void Initialize()
		{
			ILanguageManager langManager = (ILanguageManager)oXIDEServices.Services.GetService(typeof (ILanguageManager));
			ILanguageService langService = (ILanguageService)oXIDEServices.Services.GetService(typeof (ILanguageService));

			LanguageListItem item = null;
			foreach (Language lang in langManager.Languages)
			{
				item = new LanguageListItem(lang, this);
				this.Items.Add(item);
				// Setting SelectedItem here already goes through OnSelectedIndexChanged, but no
				// handler can be attached yet inside the constructor. When no language matches,
				// nothing is preselected.
				if (lang == langService.Language)
					this.SelectedItem = item;
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem (e);
			// Index is -1 when the list paints with no items; such calls get only the base
			// drawing.
			if (e.Index >= 0)
			{
				LanguageListItem item = this.Items[e.Index] as LanguageListItem;
				if (item != null)
					item.DrawItem(e);
			}
		}

		public Language SelectedLanguage
		{
			get
			{
				if (this.SelectedIndex >= 0)
				{
					LanguageListItem listItem = this.Items[this.SelectedIndex] as LanguageListItem;
					if (listItem != null)
						return listItem.Language;
				}
				// Null when nothing is selected or the selected entry is not a LanguageListItem.
				return null;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged (e);
			if (SelectedLanguageChanged != null)
				SelectedLanguageChanged(this, e);
			
			// Refresh repaints at once, so the previously selected row loses its highlight along
			// with the new one gaining it.
			this.Invalidate();
			this.Refresh();
		}
	}
}
