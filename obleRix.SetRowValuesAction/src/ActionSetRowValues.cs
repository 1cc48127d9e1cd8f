/*
 * When navigation leaves a select, insert or preview page, writes each configured destination column of
 * that page's current row. Execute walks the destination-to-source map held in
 * ActionSetRowValuesConfig. For each source it tries, in order, a column of the same row, then a
 * runtime value, and otherwise treats it as literal text. ShowConfig first stores the start page's
 * data group on the config, then passes that same config object to the setup dialog. The config is
 * saved as XML through ConfigValues, because the dictionary itself is excluded from serialization.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.Proxy;


namespace obleRix.SetRowValuesAction
{
    [PortalBuilder.Actions.Action("ActionSetRowValues", ActionType = "obleRix.SetRowValuesAction.ActionSetRowValues, obleRix.SetRowValuesAction",
        ActionConfigType = "obleRix.SetRowValuesAction.ActionSetRowValuesConfig, obleRix.SetRowValuesAction",
        SupportPortalInsertPage = true, SupportPortalPage = false, SupportPortalPreviewPage = true, SupportPortalSelectPage = true)]
    public class ActionSetRowValues: CAction
    {
        /// <summary>
        /// One config instance, handed by reference to the setup dialog and replaced as a whole
        /// through Config.
        /// </summary>
        private ActionSetRowValuesConfig    config = new ActionSetRowValuesConfig();

        public ActionSetRowValues()
            :base()
        {
            m_ActionName = "ActionSetRowValues";
            m_bHasConfig = true;
        }

        /// <summary>
        /// Returns true only when the start page is a select, insert or preview page and the map has been
        /// applied; a null transition, node or page, or any other page kind, returns false and
        /// changes nothing.
        /// </summary>
        public override bool Execute(INodeTransition NodeTransition)
        {
            if(NodeTransition == null || NodeTransition.StartNode == null || NodeTransition.StartNode.Page == null)
                return false;

            if( NodeTransition.StartNode.Page is IPortalSelectPage || NodeTransition.StartNode.Page is IPortalInsertPage || NodeTransition.StartNode.Page is IPortalPreviewPage )
            {
                //Fetch Row object
                IDGRow SelectedRow = null;
                if( NodeTransition.StartNode.Page is IPortalSelectPage )
                {
                    SelectedRow = (NodeTransition.StartNode.Page as IPortalSelectPage).GetRow();
                }
                else if( NodeTransition.StartNode.Page is IPortalInsertPage )
                {
                    SelectedRow = (NodeTransition.StartNode.Page as IPortalInsertPage).GetRow();
                }
                else if (NodeTransition.StartNode.Page is IPortalPreviewPage)
                {
                    SelectedRow = (NodeTransition.StartNode.Page as IPortalPreviewPage).SelectedRow;
                }
                IDataGroup SourceDG = oXPortalProxy.Proxy.Portal.DataModel.DataGroups[config.SourceDG];

                // Each write takes effect at once, so a later entry can read an earlier entry's
                // result: with B mapped to "A" and C mapped to "B", if B is enumerated first, C
                // ends up with A's value.
                foreach (string DestColumn in config.DestinationRowsValues.Keys)
                {
                    //First - make sure the destination column exists
                    if (!SelectedRow.iDataGroup.DGColumns.Contains(DestColumn))
                        continue;

                    // A column-name match is checked before runtime-value detection, so a source
                    // string that is both a column name and a runtime value reads the column.
                    string SourceValue = config.DestinationRowsValues[DestColumn];

                    //1. The source value is a column name (not a run time value), so use the value from the column
                    if (SelectedRow.iDataGroup.DGColumns.Contains(SourceValue))
                        SelectedRow.SetItemValue(DestColumn, SelectedRow.Item(SourceValue).Value);
                    else
                        //2. The value is a runtime value, set the value from the runtime value
                        if (RuntimeDatabindValues.IsRuntimeValue(SourceValue))
                        SelectedRow.SetItemValue(DestColumn, oXPortalProxy.Proxy.RuntimeValues.GetRunTimeValue(SourceValue));
                    else
                        //3. The value is a literal, set it to the value
                        SelectedRow.SetItemValue(DestColumn, SourceValue);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// The setter casts with as, so an IActionConfig of any other type leaves config null.
        /// </summary>
        public override IActionConfig Config {get {return config;} set {config = value as ActionSetRowValuesConfig;}}
        /// <summary>
        /// The three checks are separate ifs, so for a page matching more than one interface the
        /// last match sets SourceDG. The dialog receives this config instance itself, not a copy,
        /// and the method returns true whatever the dialog result.
        /// </summary>
        public override bool ShowConfig(INodeTransition nodeTransition)
        {
            if (nodeTransition.StartNode.Page is IPortalInsertPage)
                config.SourceDG = (nodeTransition.StartNode.Page as IPortalInsertPage).DataGroup;
            if(nodeTransition.StartNode.Page is IPortalSelectPage)
                config.SourceDG = (nodeTransition.StartNode.Page as IPortalSelectPage).DataGroup;
            if(nodeTransition.StartNode.Page is IPortalPreviewPage)
                config.SourceDG = (nodeTransition.StartNode.Page as IPortalPreviewPage).DataGroup;

            frmActionSetRowValues dlg = new frmActionSetRowValues(config);
            IWorkspaceDialog dhost = oXWorkSpace.WorkSpace.CreateDialog(dlg);
            if (dhost.ShowWorkspaceDialog() == DialogResult.OK)
            {

            }
            // The dialog is disposed only after the workspace host has returned from showing it.
            dlg.Dispose();
            dlg = null;
            return true;
        }
    }

    /// <summary>
    /// XmlSerializer cannot infer what the untyped ArrayList holds, so these includes declare the
    /// list type and the ConfigNodeEx items stored in it.
    /// </summary>
    [XmlInclude(typeof(ActionSetRowValuesConfig.ConfigNodeCollectionEx))]
    [XmlInclude(typeof(System.Collections.ArrayList))]
    [XmlInclude(typeof(ActionSetRowValuesConfig.ConfigNodeEx))]
    public class ActionSetRowValuesConfig: IActionConfig
    {
        [XmlInclude(typeof(System.Collections.ArrayList))]
        [XmlInclude(typeof(ActionSetRowValuesConfig.ConfigNodeEx))]
        public class ConfigNodeCollectionEx
        {
            ArrayList list = new ArrayList();
            public ConfigNodeCollectionEx() { }

            /// <summary>
            /// The setter replaces the whole list; every element is expected to be a ConfigNodeEx,
            /// because the ConfigValues setter casts each element to that type.
            /// </summary>
            public ArrayList Items { get { return list; } set { list = value; } }
        }

        /// <summary>
        /// One saved map entry: Key is the destination column, and Value is a source column name, a
        /// runtime value or literal text.
        /// </summary>
        public class ConfigNodeEx
        {
            string m_Key = "";
            string m_Value = "";

            public ConfigNodeEx() { }
            public string Key {get{ return m_Key;} set { m_Key = value; }}
            public string Value { get { return m_Value; } set { m_Value = value; } }
        }

        /// <summary>
        /// Data group name of the start page, written by ShowConfig.
        /// </summary>
        string      m_SourceDG = string.Empty;
        Dictionary<string, string> m_DestinationRowsValues = new Dictionary<string, string>();

        public ActionSetRowValuesConfig() : base() { }

        public string SourceDG { get { return m_SourceDG; } set { m_SourceDG = value; } }

        /// <summary>
        /// Dictionary cannot be serialized by XmlSerializer, so it is skipped here and ConfigValues
        /// carries the same pairs.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> DestinationRowsValues { get { return m_DestinationRowsValues; } set { m_DestinationRowsValues = value; } }
        public ConfigNodeCollectionEx ConfigValues
        {
            get 
            {
                // Builds a fresh snapshot on every get, so changes to the returned Items do not
                // reach the dictionary.
                ConfigNodeCollectionEx tmp = new ConfigNodeCollectionEx();
                foreach (string key in m_DestinationRowsValues.Keys)
                {
                    ConfigNodeEx cex = new ConfigNodeEx();
                    cex.Key = key;
                    cex.Value = m_DestinationRowsValues[key];
                    tmp.Items.Add(cex);
                }
                return tmp;
            }
            // Appends to the existing map instead of replacing it. A null value leaves the map
            // unchanged. Dictionary.Add throws ArgumentException on a key already present, for
            // example two nodes both keyed "Name".
            set
            {
                if (value != null)
                {
                    foreach (ConfigNodeEx node in value.Items)
                        m_DestinationRowsValues.Add(node.Key, node.Value);
                }
            }
        }

    }


}
