/*
 * Grid command column whose button captions are localized. Each caption getter looks up a fixed
 * key, such as STR_GRID_DELETE, through GetStringFromID on every read, while each setter hands the
 * value to the base class. GetStringFromID is virtual, so a subclass can take the strings from
 * another source; by default they are read from oXPortalMultiLang.Lang.
 */
using System.Web;
using System.ComponentModel;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    public class CommandField : System.Web.UI.WebControls.CommandField
    {
        [DefaultValue("")]
        [Localizable(true)]
        public override string DeleteText
        {
            get
            {
                return GetStringFromID("STR_GRID_DELETE");
            }
            set
            {
                // The value is stored in the base, but the getter above does not read it back; the
                // caption shown always comes from the key.
                base.DeleteText = value;
            }
        }

        [DefaultValue("")]
        [Localizable(true)]
        public override string SelectText
        {
            get
            {
                return GetStringFromID("STR_GRID_SELECT");
            }
            set
            {
                base.SelectText = value;
            }
        }

        [DefaultValue("")]
        [Localizable(true)]
        public override string InsertText
        {
            get
            {
                return GetStringFromID("STR_GRID_INSERT");
            }
            set
            {
                base.InsertText = value;
            }
        }

        [DefaultValue("")]
        [Localizable(true)]
        public override string UpdateText
        {
            get
            {
                return GetStringFromID("STR_GRID_UPDATE");
            }
            set
            {
                base.UpdateText = value;
            }
        }

        [DefaultValue("")]
        [Localizable(true)]
        public override string EditText
        {
            get
            {
                return GetStringFromID("STR_GRID_EDIT");
            }
            set
            {
                base.EditText = value;
            }
        }

        [DefaultValue("")]
        [Localizable(true)]
        public override string CancelText
        {
            get
            {
                return GetStringFromID("STR_GRID_CANCEL");
            }
            set
            {
                base.CancelText = value;
            }
        }

        /// <summary>
        /// All six caption getters go through this method, so overriding it changes every caption
        /// at once.
        /// </summary>
        protected virtual string GetStringFromID(string strID)
        {
            return oXPortalMultiLang.Lang.GetString(strID);
        }
    }
}
