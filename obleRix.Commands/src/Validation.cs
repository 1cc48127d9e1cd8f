/*
 * Implements portal validation as a tree of commands found by CommandID prefix. PortalValidate is
 * the entry point: it clears and shows the output pad, runs the category commands under the
 * validation path in name order, and prints a summary with counts and elapsed time. Each category
 * reports its rule count; the data model and pages categories also run their rules once per data
 * group or page, after setting it as Owner. Each rule returns true when valid and writes its
 * problems to the IDE output in the not-valid style.
 */
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using PortalBuilder.PortalManager;

namespace PortalBuilder.Commands
{
    /// <summary>
    /// Registered under two command IDs; it also acts as its own comparer to sort the commands it
    /// runs.
    /// </summary>
    [Command("IDE\\Portal\\Validate\\")]
    [Command("Portal.Validation")]
    public class PortalValidate : AbstractCommand, IComparer<ICommand>
    {
        public PortalValidate():base()
        { }

        ~PortalValidate()
        { }

        public override object Run()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            oXIDEOutput.Clear();
            oXWorkSpace.WorkSpace.WorkspaceLayout.ShowPad(oXWorkSpace.WorkSpace.Pads["OutputPad"]);
            oXWorkSpace.WorkSpace.WorkspaceLayout.ActivatePad("OutputPad");
            oXIDEOutput.WriteLine("Starting validating portal...");
            // The returned commands can include rules nested below the categories; the backslash
            // count below keeps only those at category depth.
            IEnumerable<ICommand> cmds = tellaRio.Factory.CreateCommands("IDE\\Portal\\Validation\\", null);
            int succeeded = 0;
            int failed = 0;
            int valRules = 0;
            if (cmds != null)
            {
                List<ICommand> comands = new List<ICommand>();
                foreach (ICommand cmd in cmds)
                {
                    // Keeps IDs with at most four backslashes. "IDE\Portal\Validation\Pages\" has
                    // four and is kept, while "IDE\Portal\Validation\Pages\ActionControls\" has
                    // five and is left for the Pages category to run per page.
                    if (CountChars(cmd.CommandID, '\\') <= 4)
                        comands.Add(cmd);
                }
                oXIDEOutput.WriteLine(comands.Count.ToString() + " validation rules found");
                // Sorting by CommandID gives a fixed run order, for example DataModel, then
                // Organization, then Pages, then Scurity.
                comands.Sort(this);
                valRules = comands.Count;
                oXIDEOutput.WriteLine("Execuding  validation rules...");
                foreach (ICommand cmd in comands)
                {
                   
                    try
                    {
                        // Each command must return a bool. A null or non-bool result, or any
                        // exception thrown by the command, lands in the catch block. There it is
                        // written to the output and counts as neither succeeded nor failed.
                        if ((bool)cmd.Run())
                            succeeded++;
                        else
                            failed++;
                    }
                    catch (Exception ex)
                    {
                        oXIDEOutput.WriteLine(ex.ToString());
                    }
                }
            }
            else
                oXIDEOutput.WriteLine("There no validation rules");
            sw.Stop();
            // Elapsed milliseconds are shown as seconds with three decimals, so 1234 ms prints as
            // 1.234s. valRules counts category commands, not individual rules.
            oXIDEOutput.WriteLine(string.Format("========== Validate: {0}({3:N3}s), Succeeded: {1}, Failed : {2}  ==========",
                valRules, succeeded, failed, sw.ElapsedMilliseconds / 1000d));
            oXIDEOutput.WriteLine("");
            return null;
        }

        /// <summary>
        /// Counts occurrences of one character in the string; an ID without that character gives 0.
        /// </summary>
        private int CountChars(string s, char chToCount)
        {
            int count = 0;
            foreach (char ch in s.ToCharArray())
                if (ch == chToCount)
                    count++;
            return count;
        }

        #region IComparer<ICommand> Members

        /// <summary>
        /// Orders commands by CommandID using the string's default comparison; used only by the
        /// Sort call in Run.
        /// </summary>
        public int Compare(ICommand x, ICommand y)
        {
            return x.CommandID.CompareTo(y.CommandID);
        }
        #endregion
    }

    /// <summary>
    /// Reports how many rules are registered under the organization path and returns true without
    /// running them.
    /// </summary>
    [Command("IDE\\Portal\\Validation\\Organization\\")]
    public class OrganizationValidate : AbstractCommand
    {
        public OrganizationValidate()
        { }

        public override object Run()
        {
            oXIDEOutput.WriteLine("------ Validating Organozation ------ ", OutputMsgStyle.ByFontStyle(System.Drawing.FontStyle.Bold));
            IEnumerable<ICommand> cmds = tellaRio.Factory.CreateCommands("IDE\\Portal\\Validation\\Organization\\", null);
            List<ICommand> validatons = new List<ICommand>(cmds);
            oXIDEOutput.WriteLine(string.Format("{0} validation rules for pages.", validatons.Count, OutputMsgStyle.Default));
            return true;
        }
    }

    /// <summary>
    /// Like the organization category, it only counts the rules under its path and returns true
    /// without running them.
    /// </summary>
    [Command("IDE\\Portal\\Validation\\Scurity\\")]
    public class ScurityValidate : AbstractCommand
    {
        public ScurityValidate()
        { }

        public override object Run()
        {
            oXIDEOutput.WriteLine("------ Validating Scurity ------ ", OutputMsgStyle.ByFontStyle(System.Drawing.FontStyle.Bold));
         
            IEnumerable<ICommand> cmds = tellaRio.Factory.CreateCommands("IDE\\Portal\\Validation\\Scurity\\", null);
            List<ICommand> validatons = new List<ICommand>(cmds);
            oXIDEOutput.WriteLine(string.Format("{0} validation rules.", validatons.Count, OutputMsgStyle.Default));
            return true;
        }
    }

    /// <summary>
    /// For each data group of the portal, runs every command under the data model path with that
    /// data group as Owner. This is how PrimaryKeyValidate receives its data group.
    /// </summary>
    [Command("IDE\\Portal\\Validation\\DataModel\\")]
    public class DataModelValidate : AbstractCommand
    {
        public DataModelValidate()
        { }

        public override object Run()
        {
            oXIDEOutput.WriteLine("------ Validating DataModel ------ ", OutputMsgStyle.ByFontStyle(System.Drawing.FontStyle.Bold));
            IEnumerable<ICommand> cmds = tellaRio.Factory.CreateCommands("IDE\\Portal\\Validation\\DataModel\\", null);
            List<ICommand> validatons = new List<ICommand>(cmds);
            oXIDEOutput.WriteLine(string.Format("{0} validation rules.", validatons.Count, OutputMsgStyle.Default));
            bool res = true;
            foreach (IDataGroup dg in oXPortalManager.Manager.Portal.DataModel.DataGroups)
            {
                oXIDEOutput.WriteLine(string.Format(">DataGroup: {0}", dg.Name), OutputMsgStyle.ByFontStyle(System.Drawing.FontStyle.Italic));
                // The commands are requested again for each data group, and each one gets the
                // current group as Owner before it runs.
                IEnumerable<ICommand> dgValidatns = tellaRio.Factory.CreateCommands("IDE\\Portal\\Validation\\DataModel\\", null);
                if (dgValidatns != null)
                    foreach (ICommand command in dgValidatns)
                    {
                        command.Owner = dg;
                        bool val = (bool)command.Run();
                        // Once any rule fails, res stays false, but the remaining rules and groups
                        // still run so every problem is reported.
                        res = res == false ? false : val;
                    }

            }


            return res;
        }
    }

    [Command("IDE\\Portal\\Validation\\DataModel\\PrimaryKey\\")]
    public class PrimaryKeyValidate:AbstractCommand
    {
        public PrimaryKeyValidate():base()
        { }

        public override object Run()
        {
            // Owner must be a data group, as set by DataModelValidate. Every column is checked, so
            // all offending columns are listed rather than only the first.
            IDataGroup dg = this.Owner as IDataGroup;
            bool valid = true;
            foreach (IDGColumn col in dg.DGColumns)
            {
                // A column marked both primary key and AllowDBNull is invalid; a key column Id
                // with AllowDBNull true makes the whole group fail.
                if (col.IsPrimaryKey && col.AllowDBNull)
                {
                    valid = false;
                    string msg = " primary key can not be mark as AllowDBNull";
                    oXIDEOutput.WriteLine(string.Format(" -{0} {1}", col.Name, msg), OutputMsgStyle.NotValid);
                }
            }

            return valid;

        }
    }

    /// <summary>
    /// Runs every command under the pages path against each page of the portal, with the page as
    /// Owner. It returns true only when every rule passes on every page.
    /// </summary>
    [Command("IDE\\Portal\\Validation\\Pages\\")]
    public class PagesValidate : AbstractCommand
    {
        public PagesValidate()
        { }

        public override object Run()
        {
            bool res = true;
            oXIDEOutput.WriteLine("------ Validating Pages ------ ", OutputMsgStyle.ByFontStyle(System.Drawing.FontStyle.Bold));
            IEnumerable<ICommand> cmds = tellaRio.Factory.CreateCommands("IDE\\Portal\\Validation\\Pages\\", null);
            List<ICommand> validatons = new List<ICommand>(cmds) ;
            oXIDEOutput.WriteLine(string.Format("{0} validation rules.", validatons.Count, OutputMsgStyle.Default));
            foreach (IPortalPage page in oXPortalManager.Manager.Portal.PageControlModel.Pages)
            {
                oXIDEOutput.WriteLine(string.Format(">Page: {0}", page.PageName), OutputMsgStyle.ByFontStyle(System.Drawing.FontStyle.Italic));
                // cmds is enumerated once per page, and each command gets the current page as
                // Owner before it runs.
                if (cmds != null)
                    foreach (ICommand command in cmds)
                    {
                        command.Owner = page;
                        bool val = (bool)command.Run();
                        // As in the data model category, one false makes the result false while
                        // later rules and pages still run.
                        res = res == false ? false : val;
                    }

            }


            return res;
        }

    }

    [Command("IDE\\Portal\\Validation\\Pages\\ActionControls\\")]
    public class PageActionValidate : AbstractCommand
    {
        public PageActionValidate()
        {
        }

        public override object Run()
        {
            // An Owner that is not a page is treated as having nothing to check and passes.
            IPortalPage page = this.m_Owner as IPortalPage;
            if (page == null)
                return true;
            bool res = true;
            foreach (IPortalControl control in page.PortalControls)
                if (control is IActionControl)
                {
                    IActionControl actCtrl = control as IActionControl;
                    string msg="";
                    // The else-if chain checks the process first, then the node inside it, then
                    // the transition inside that node. NodeExsist and TransitionExsist are reached
                    // only once their parent exists, and only the first failing level is reported
                    // for a control.
                    if (!ProcessExsist(actCtrl.Process))
                    {
                        res = false;
                        msg = "Proces is empty or is invalid";

                    }
                    else if (!NodeExsist( actCtrl.Process, actCtrl.Node))
                    {
                        res = false;
                        msg = "Node is empty or is invalid";

                    }
                    else if (!TransitionExsist(actCtrl.Process, actCtrl.Node, actCtrl.Transition))
                    {
                        res = false;
                        msg = "Transition is empty or is invalid";
                    }
                   
                    if(!string.IsNullOrEmpty(msg))
                    {
                        oXIDEOutput.WriteLine(string.Format(" -{0}: {1}", actCtrl.ModelName,msg), OutputMsgStyle.NotValid);
                    }

                }
                else if (control is IPortalGridViewRowActions)
                {
                    IPortalGridViewRowActions rowActionsControl = control as IPortalGridViewRowActions;
                    // Each row action of the control goes through the same process, node and
                    // transition chain as an action control. Its message names it as
                    // control.action.
                    foreach (IPortalGridViewRowAction act  in rowActionsControl.RowActions)
                    {
                        string msg = "";
                        if (!ProcessExsist(act.Process ))
                        {
                            res = false;
                            msg = "Proces is empty or is invalid";

                        }
                        else if (!NodeExsist(act.Process, act.Node))
                        {
                            res = false;
                            msg = "Node is empty or is invalid";

                        }
                        else if (!TransitionExsist(act.Process, act.Node, act.Transition))
                        {
                            res = false;
                            msg = "Transition is empty or is invalid";
                        }
                        if (!string.IsNullOrEmpty(msg))
                        {
                            oXIDEOutput.WriteLine(string.Format(" -{0}.{1}: {2}", control.ModelName, act.ModelName, msg), OutputMsgStyle.NotValid);
                        }

                        // Separately from the process checks, a row action needs either Text or
                        // STR_ID; with both empty it fails and gets its own message.
                        if (string.IsNullOrEmpty(act.Text) && string.IsNullOrEmpty(act.STR_ID))
                        {
                            res = false;
                            msg = "Text property is empty";
                            oXIDEOutput.WriteLine(string.Format(" -{0}.{1}: {2}", control.ModelName, act.ModelName, msg), OutputMsgStyle.NotValid);
                        }
                    }

                }

            return res;
        }


        /// <summary>
        /// A process counts as existing when the collection's indexer returns a non-null entry for
        /// its name.
        /// </summary>
        private bool ProcessExsist(string  processName)
        { 
            return oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection[processName] != null ? true:false;
        }

        /// <summary>
        /// Reads the process without a null check; Run calls this only after ProcessExsist
        /// succeeded for the same name.
        /// </summary>
        private bool NodeExsist(string  processName, string nodeName)
        {
            IPortalProcess nds = oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection[processName];
            return nds.Nodes[nodeName] != null ? true : false;
        }

        /// <summary>
        /// Reads the process and node without null checks; the order of checks in Run reaches this
        /// only after both were found.
        /// </summary>
        private bool TransitionExsist(string processName,string nodeName, string transition)
        {
            IPortalProcess nds = oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection[processName];
            IProcessNode nd = nds.Nodes[nodeName];
            return nd.TransitionCollection[transition] != null ? true : false;
        }
    }

    [Command("IDE\\Portal\\Validation\\Pages\\UniqueModelName\\")]
    public class UniqueModleNameValidate : AbstractCommand
    {
        public UniqueModleNameValidate()
        {
        }

        public override object Run()
        {
            IPortalPage page = m_Owner as IPortalPage;
            if (page == null)
                return true;
            bool res = true;
            // One list holds control, grid column and row action names together, so a name must be
            // unique across all three kinds on a page.
            List<string> modelNames = new List<string>();

            foreach (IPortalControl control in page.PortalControls)
            {
                string msg = "";
                // The first use of a name is accepted and each later use is reported. For controls
                // Grid1 and Label1, where Grid1 has a column also named Grid1, only the column is
                // reported.
                if (modelNames.Contains(control.ModelName))
                {
                    msg = "Control with that model name already exist";
                    res = false;
                }
                modelNames.Add(control.ModelName);
                if (!string.IsNullOrEmpty(msg))
                    oXIDEOutput.WriteLine(string.Format(" -{0}: {1}", control.ModelName, msg), OutputMsgStyle.NotValid);
                if (control is IPortalGridView)
                {
                    IPortalGridView dataView = control as IPortalGridView;
                    foreach (IPortalGridColumn col in dataView.GridColumns)
                    {
                        msg = "";
                        if (modelNames.Contains(col.ModelName ))
                        {
                            res = false;
                            msg = "column with that model name already exist";
                        }
                        modelNames.Add(col.ModelName);
                        if (!string.IsNullOrEmpty(msg))
                        oXIDEOutput.WriteLine(string.Format(" -{0}.{2}: {1}", control.ModelName, msg,col), OutputMsgStyle.NotValid);
                    }
                   
                }
                if (control is IPortalGridViewRowActions)
                {
                    IPortalGridViewRowActions rowActionsControl = control as IPortalGridViewRowActions;
                    foreach (IPortalGridViewRowAction rowAction in rowActionsControl.RowActions)
                    {
                        msg = "";
                        if (modelNames.Contains(rowAction.ModelName))
                        {
                            res = false;
                            msg = "row action with that model name already exist";
                        }
                        modelNames.Add(rowAction.ModelName);
                        if (!string.IsNullOrEmpty(msg))
                            oXIDEOutput.WriteLine(string.Format(" -{0}.{2}: {1}", control.ModelName, msg, rowAction.ModelName), OutputMsgStyle.NotValid);
                    }
                }

            }

            return res;
        }


        private bool ProcessExsist(string processName)
        {

            return oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection[processName] != null ? true : false;
        }

        private bool NodeExsist(string processName, string nodeName)
        {
            IPortalProcess nds = oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection[processName];
            return nds.Nodes[nodeName] != null ? true : false;
        }

        private bool TransitionExsist(string processName, string nodeName, string transition)
        {
            IPortalProcess nds = oXPortalManager.Manager.Portal.ProcessModel.ProcessCollection[processName];
            IProcessNode nd = nds.Nodes[nodeName];
            return nd.TransitionCollection[transition] != null ? true : false;
        }
    }

    [Command("IDE\\Portal\\Validation\\Pages\\ValidDataBind\\")]
    public class DatabindValidate : AbstractCommand
    {

        public DatabindValidate()
        {
        }

        public override object Run()
        {
            IPortalPage page = m_Owner as IPortalPage;
            IDataGroup  dg=null;
            if (page == null)
                return true;
            string dgName="";
            // Only insert, select and preview pages carry a data group to check; any other page
            // kind passes.
            if (page is IPortalInsertPage)
                dgName = (page as IPortalInsertPage).DataGroup;
            else if (page is IPortalSelectPage)
                dgName = (page as IPortalSelectPage).DataGroup;
            else if (page is IPortalPreviewPage)
                dgName = (page as IPortalPreviewPage).DataGroup;
            else
                return true;
            // A page of those kinds with an empty DataGroup fails at once, without checking its
            // controls.
            if (string.IsNullOrEmpty(dgName))
            {
                oXIDEOutput.WriteLine(string.Format(" -{0}", "DataGroup property is empty"), OutputMsgStyle.NotValid);
                return false;
            }
            // The name is looked up among data groups first and then among data view groups, so a
            // data view sharing a data group's name is not used.
            dg = oXPortalManager.Manager.Portal.DataModel.DataGroups[dgName];
            if (dg == null)
                dg = oXPortalManager.Manager.Portal.DataModel.DataViewGroups[dgName];
            if (dg == null)
            {
                oXIDEOutput.WriteLine(string.Format(" -DataGroup: {0}, not exsist", dgName), OutputMsgStyle.NotValid);
                return false;
            }
            bool res = true;
            // Every data-bind control needs a non-empty DataGroup and a DataColumn that exists in
            // the page's data group. All controls are checked, so every problem is listed.
            foreach (IPortalControl c in page.PortalControls)
            {
                if (!(c is IDataBindControl))
                    continue;
                string msg = "";
                IDataBindControl db = c as IDataBindControl;
                if (string.IsNullOrEmpty(db.DataGroup))
                { 
                    msg="DataGroup property is diferent from page datagroup property.";
                    oXIDEOutput.WriteLine(string.Format(" -{0}: {1}", c.ModelName, msg), OutputMsgStyle.NotValid);
                    res = false;
                }
                if (string.IsNullOrEmpty(db.DataColumn))
                {
                    msg = "DataColunm property is empty";
                    oXIDEOutput.WriteLine(string.Format(" -{0}: {1}", c.ModelName, msg), OutputMsgStyle.NotValid);
                    res = false;
                }
                else
                {
                    // The column is looked up in the page's data group, not in the group named by
                    // the control.
                    IDGColumn DGCol = dg.DGColumns[db.DataColumn];
                    if (DGCol == null)
                    {
                        oXIDEOutput.WriteLine(string.Format(" -{0}: DataColumn {1} not exsist in {2} datagroup.", c.ModelName, db.DataColumn,dgName), OutputMsgStyle.NotValid);
                        res = false;
                    }
                }
            }
            return res;
        }
    }

    [Command("IDE\\Portal\\Validation\\Pages\\ValidDynamicFilter\\")]
    public class ValidDynamicFilter : AbstractCommand
    {
        public ValidDynamicFilter()
        { }

        public override object Run()
        {
            IPortalPage page = m_Owner as IPortalPage;
            if (page == null)
                return true;
            bool res = true;
            bool valid = true;


            // Each dynamic filter must name, through DataGridViewID, a control on the same page
            // that is a grid view. valid is reset for each control and then folded into res.
            foreach (IPortalControl control in page.PortalControls)
            {
                valid = true;
                if (!(control is IDynamicFilter))
                    continue;
                string msg = "";
                IDynamicFilter dnFilter = control as IDynamicFilter;
                if (string.IsNullOrEmpty(dnFilter.DataGridViewID))
                {
                    msg = "DataGridViewID property is empty.";
                    oXIDEOutput.WriteLine(string.Format(" -{0}: {1}", control.ModelName, msg), OutputMsgStyle.NotValid);
                    valid = false;
                }
                else
                {
                    // A null result, or a control under that name that is not a grid view, fails
                    // the is test and gets the invalid message.
                    IPortalControl pCtrl = page.PortalControls[dnFilter.DataGridViewID];
                    if (!(pCtrl is IPortalGridView))
                    {
                        msg = "Invalid DataGridViewID property.";
                        oXIDEOutput.WriteLine(string.Format(" -{0}: {1}", control.ModelName, msg), OutputMsgStyle.NotValid);
                        valid = false;
                    }
                }
                res = res == false ? false : valid;
            }
            return res;
        }
    }
}
