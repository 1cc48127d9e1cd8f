/*
 * Exposes typed settings over the base class's string-keyed store. Each getter replaces a missing
 * or null entry with an empty default and stores it, so callers never get null. The collections
 * returned are the stored instances, so adding to them changes the saved config.
 */
using System.Collections.Generic;
using PortalBuilder.Model;
using PortalBuilder.Base;

namespace PortalBuilder.Actions
{
    /// <summary>
    /// Links this config type to the action that names it as its ActionConfigType.
    /// </summary>
    [ActionConfig(ConfigType = "PortalBuilder.Actions.InsertOtherDGConfig, obleRix.Actions")]
    
    public partial class InsertOtherDGConfig : ActionConfigBase
    {
        public List<string> SourceRows
        {
            get
            {
                if (this["SourceRows"] == null)
                    this["SourceRows"] = new List<string>();
                return (List<string>)this["SourceRows"];
            }
            set
            {
                this["SourceRows"] = value;
            }
        }


        /// <summary>
        /// Name of the data group the values are read from; empty until set.
        /// </summary>
        public string SourceDG
        {
            get
            {
                if (this["SourceDG"] == null)
                    this["SourceDG"] = string.Empty;
                return (string)this["SourceDG"];
            }
            set
            {
                this["SourceDG"] = value;
            }
        }


        public string DestinationDG
        {
            get
            {
                if (this["DestinationDG"] == null)
                    this["DestinationDG"] = string.Empty;
                return (string)this["DestinationDG"];
            }
            set
            {
                this["DestinationDG"] = value;
            }
        }
    }
}
