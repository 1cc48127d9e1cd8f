/*
 * Fills a Word template with text read from a portal page and saves the result as a .doc file
 * named after a file column of the page's current row. ActionWordReport keeps a WordReportConfig
 * with the template file name, the row column used for the output name, and a list of
 * ControlWordPair entries. ShowConfig lets the user edit that config in a dialog. At run time
 * Execute finds the template in the portal's WordReports folder and takes the row from the select,
 * insert or preview page. It gives the row a new file name if the column is blank, passes the
 * control texts to WordAutomation.ReplaceWords, and writes the row back to the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PortalBuilder.Model;
using Word = Microsoft.Office.Interop.Word;
namespace PortalBuilder.Actions
{
    /// <summary>
    /// Summary description for ActionWordReport.
    /// </summary>
    [Action("Word Report", ActionType="PortalBuilder.Actions.ActionWordReport, obleRix.ActionWordReport",
        ActionConfigType="PortalBuilder.Actions.WordReportConfig, obleRix.ActionWordReport",SupportPortalInsertPage=true,
        SupportPortalPage=false,SupportPortalPreviewPage=true,SupportPortalSelectPage=true)]
    public class ActionWordReport :CAction
    {
        /// <summary>
        /// Set in the constructor and replaced through Config; Execute, CleanUpResources and
        /// GetValues all dereference it.
        /// </summary>
        private WordReportConfig m_Config;
        public ActionWordReport()
        {
            m_bHasConfig = true;
            m_Config = new WordReportConfig ();
            m_ActionName = "Word Report";
        }
        #region IAction Members

        public override Model.IActionConfig Config
        {
            get
            {
                return m_Config;
            }
            set
            {
                // The as cast yields null for any config that is not a WordReportConfig, and
                // m_Config then becomes null.
                m_Config = (value as WordReportConfig);
            }
        }

        /// <summary>
        /// Returns true whether the dialog was confirmed, cancelled or failed; an exception is
        /// shown in a message box rather than passed on.
        /// </summary>
        public override bool ShowConfig(Model.INodeTransition nodeTransition)
        {
            try
            {
                frmActionWordConfig WordConfig = new frmActionWordConfig(m_Config,nodeTransition.StartNode.Page);
                PortalBuilder.IDE.IWorkspaceDialog dialog = PortalBuilder.IDE.oXWorkSpace.WorkSpace.CreateDialog(WordConfig);
                DialogResult result = dialog.ShowWorkspaceDialog();
                // The dialog edits m_Config directly; without OK it puts the template back.
                if (result == DialogResult.OK)
                { 
                    // do nothing yet
                }
                WordConfig.Dispose();
                WordConfig = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        public override bool Execute(Model.INodeTransition NodeTransition)
        {
            WordAutomation wordActions = new WordAutomation();
            // The template path is the runtime portal's WordReports folder plus the configured
            // name, so a WordFilePath of "Offer.doc" gives PortalDirectory +
            // "\WordReports\Offer.doc".
            string wordFilePath = GetReportsDataPath()+ m_Config.WordFilePath;
            if (!File.Exists(wordFilePath))
            {   
                throw (new FileNotFoundException("File not found: " + wordFilePath));
            }
            // These three page kinds match the pages the Action attribute marks as supported; for
            // any other page row stays null.
            IDGRow row = null;
            if (NodeTransition.StartNode.Page is IPortalSelectPage)
            {
                row = (NodeTransition.StartNode.Page as IPortalSelectPage).GetRow();
            }
            else if (NodeTransition.StartNode.Page is IPortalInsertPage)
            {
                row = (NodeTransition.StartNode.Page as IPortalInsertPage).GetRow();
            }
            else if (NodeTransition.StartNode.Page is IPortalPreviewPage)
            {
                row = (NodeTransition.StartNode.Page as IPortalPreviewPage).SelectedRow;
            }
            // set the file field; the model's empty value of a file column is blank
            if (Convert.ToString(row.Item(m_Config.RowFile).Value).Trim() == string.Empty)
            {
                // add guid so we create a unique name
                PortalServices.IGUIDService guid = PortalBuilder.PortalServices.oXPortalServices.Services.GetService<PortalServices.IGUIDService>();
                // The trailing semicolon stored here is trimmed off again below when the storage
                // file name is built.
                row.Item(m_Config.RowFile).Value = guid.GetGUID(12) + ";";
            }
 
            // Trim removes semicolons at both ends, so a column value "a1b2;" yields
            // StorageDirectory + "a1b2.doc".
            string storageFile = Proxy.oXPortalProxy.Proxy.StorageDirectory + row.Item(m_Config.RowFile).Value.ToString().Trim(';') + ".doc";

            // Runs after the file field is set so that the output name and the saved row agree; if
            // ReplaceWords throws, UpdateRow is never reached.
            wordActions.ReplaceWords(wordFilePath, GetValues(NodeTransition.StartNode.Page), storageFile);

            // update the database
            UpdateRow(row);
            return true;
        }

        /// <summary>
        /// Deletes the template from the builder's portal folder, not the runtime folder that
        /// Execute reads from; an empty WordFilePath skips deletion.
        /// </summary>
        public override void CleanUpResources()
        {
            base.CleanUpResources();
            if (!(m_Config.WordFilePath == ""))
            {   // remove file if it exists
                string wordFile = GetReportsDataPathBuilder() + m_Config.WordFilePath;
                if (File.Exists(wordFile))
                {
                    File.Delete(wordFile);
                }
            }
        }
        /// <summary>
        /// Creates the WordReports folder if it is missing, so the returned folder exists;
        /// GetReportsDataPathBuilder does the same but takes its base from the IDE manager instead
        /// of the runtime proxy.
        /// </summary>
        private string GetReportsDataPath()
        {
            string sourcePath = Proxy.oXPortalProxy.Proxy.PortalDirectory+"\\WordReports\\";
            if (!Directory.Exists(sourcePath))
            {
                Directory.CreateDirectory (sourcePath);
            }
            return sourcePath;
        }

        private string GetReportsDataPathBuilder()
        {
            string sourcePath = IDE.oXPortalManager.Manager.PortalDirectory + "\\WordReports\\";
            if (!Directory.Exists(sourcePath))
            {
                Directory.CreateDirectory(sourcePath);
            }
            return sourcePath;
        }
        /// <summary>
        /// Builds a new list in config order, skipping pairs whose ControlID or WordToMatch is
        /// empty; in each result ControlID holds the control's text, e.g. {"txtTotal","[TOTAL]"}
        /// becomes {"42","[TOTAL]"} when that control shows 42.
        /// </summary>
        private List<ControlWordPair> GetValues(IPortalPage Page)
        {
            List<ControlWordPair> pairs = new List<ControlWordPair>();
            foreach (ControlWordPair pair in m_Config.ControlWordPairs)
            {
                if (pair.ControlID =="")
                {
                    continue;
                }
                else if (pair.WordToMatch == "")
                {
                    continue;
                }
                string ControlValue = GetControlValue(Page, pair.ControlID);
                ControlWordPair  NewPair = new ControlWordPair();
                NewPair.ControlID = ControlValue;
                NewPair.WordToMatch = pair.WordToMatch;
                pairs.Add(NewPair);
            }
            return pairs;
        }
        /// <summary>
        /// A page that does not implement IControlValues yields an empty string for every control,
        /// so every pair from it gets an empty value.
        /// </summary>
        private string GetControlValue(IPortalPage Page, string ControlName)
        {
            IControlValues ControlValues = Page as IControlValues;
            if (ControlValues != null)
            {
                return ControlValues.ControlText(ControlName);
            }
            return string.Empty;
        }
        private void UpdateRow(IDGRow dgRow)
        {
            // Fetches the data model provider by its interface type and passes it the row, which
            // by now carries the output file name.
            DatabaseProvider.IDBDataModelProvider dbproviders = (DatabaseProvider.IDBDataModelProvider)Proxy.oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(PortalBuilder.DatabaseProvider.IDBDataModelProvider));
            dbproviders.Update(dgRow);
        }
                #endregion
    }
    /// <summary>
    /// Holds the three settings; both strings start empty and the pair list starts with no entries,
    /// and the setters store whatever they are given.
    /// </summary>
    public class WordReportConfig : IActionConfig 
    {
        string m_WordFilePath = string.Empty;
        private List<ControlWordPair> m_ControlWordPairs = new List<ControlWordPair>();
        string m_RowFile = string.Empty;
        public WordReportConfig()
        {
        }
        public string WordFilePath
        {
            get
            {
                return m_WordFilePath;
            }
            set
            {
            m_WordFilePath = value;
            }
        }
        public List<ControlWordPair> ControlWordPairs
        {
            get
            {
                return m_ControlWordPairs;
            }
            set
            {
                m_ControlWordPairs = value;
            }
        }
        public string RowFile
        {
            get
            {
                return m_RowFile;
            }
            set
            {
                m_RowFile = value;
            }
        }
    }

  /// <summary>
  /// Maps a control to the template word it replaces; GetValues reuses this type with ControlID
  /// carrying the control's text instead.
  /// </summary>
  public class ControlWordPair
    {
        private string m_ControlID = string.Empty;
        public ControlWordPair()
        {
                
        }
        public string ControlID
        {
            get
            {
                return m_ControlID;
            }
            set
            {
                m_ControlID = value;
            }
        }
        private string m_WordToMatch = string.Empty;
        public string WordToMatch
        {
            get
            {
                return m_WordToMatch;
            }
            set
            {
                m_WordToMatch = value;
            }
        }
    }

}
