/*
 * Shows translation strings in a grid: a frozen, read-only first column holds each string key, and
 * each language loaded by the language manager gets its own LanguageDataGridColumn. LoadLanguages
 * rebuilds the columns from the configured language path, then writes the language service's keys
 * into the first cell of each row. OnCellEndEdit and SaveLanguages both look for language columns
 * flagged dirty; saving sends each dirty column's strings to the manager and clears its flag.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;

namespace obleRix.IDETranslator
{
	public class LanguageDataGrid:DataGridView
	{
		
		DataGridViewTextBoxColumn m_StrngIDColumn;

		public LanguageDataGrid()
		{
			InitializeComponent();
			LoadLanguages();
			Dock=DockStyle.Fill;
		}

		~LanguageDataGrid()
		{
			
		}
		
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			this.SuspendLayout();
			this.AllowUserToAddRows=false;
			this.AllowUserToResizeRows=false;
			this.Dock=DockStyle.Fill;
			this.MultiSelect=false;
			this.SelectionMode=DataGridViewSelectionMode.CellSelect;
			((System.ComponentModel.ISupportInitialize)this).EndInit();
			this.ResumeLayout(false);

		}

		
		public void LoadLanguages()
		{
			// Clearing first lets repeated calls rebuild the grid instead of appending duplicate
			// columns.
			Columns.Clear();
			m_StrngIDColumn = new DataGridViewTextBoxColumn();
			m_StrngIDColumn.ReadOnly=true;
			m_StrngIDColumn.Frozen=true;
			m_StrngIDColumn.Width=200;
			Columns.Add(m_StrngIDColumn);

			
			PortalBuilder.Base.ILanguageManager theLanguageManager=(PortalBuilder.Base.ILanguageManager)oXLanguageServices.Services.GetService(typeof(PortalBuilder.Base.ILanguageManager));
			theLanguageManager.LoadLanguages((string)oXLanguageServices.Config["LanguagePath"]);
			
			foreach(PortalBuilder.Base.Language l in theLanguageManager.Languages)
			{
				LanguageDataGridColumn c=new LanguageDataGridColumn(l);
				Columns.Add(c);
			}
			
			PortalBuilder.Base.ILanguageService theLanguageService=(PortalBuilder.Base.ILanguageService)oXLanguageServices.Services.GetService(typeof(PortalBuilder.Base.ILanguageService));
			// Rows.Add(int) rejects a count below one, so an empty string set adds no rows.
			if(theLanguageService.Strings.Count>0)
			{
				Rows.Add(theLanguageService.Strings.Count);
				
				int i=0;
				
				// Keys land in enumeration order, e.g. three keys fill rows 0, 1 and 2.
				foreach(string k in theLanguageService.Strings.Keys)
				{
					Rows[i].Cells[0].Value=k;
					i++;
				}
			}
			
		}

		public override void NotifyCurrentCellDirty(bool dirty)
		{
			base.NotifyCurrentCellDirty (dirty);
		}


		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			foreach(DataGridViewColumn c in Columns)
			{
				LanguageDataGridColumn lc=c as LanguageDataGridColumn;
				// The key column and clean columns are skipped, and the break raises the base
				// event at most once.
				if(lc==null || lc.IsDirty==false)continue;
				base.OnCellEndEdit (e);
				break;
			}
		}

		public bool SaveLanguages()
		{
			PortalBuilder.Base.ILanguageManager theLanguageManager=(PortalBuilder.Base.ILanguageManager)oXLanguageServices.Services.GetService(typeof(PortalBuilder.Base.ILanguageManager));
			PortalBuilder.Base.ILanguageService theLanguageService=(PortalBuilder.Base.ILanguageService)oXLanguageServices.Services.GetService(typeof(PortalBuilder.Base.ILanguageService));
			foreach(DataGridViewColumn c in Columns)
			{
				LanguageDataGridColumn lc=c as LanguageDataGridColumn;
				if(lc==null || lc.IsDirty==false)continue;
				theLanguageManager.AddStrings(lc.Language,lc.LanguageStrings,false);
				// Clearing the flag makes a later save skip columns already written.
				lc.IsDirty=false;
			}
			return true;
		}
	}
}
