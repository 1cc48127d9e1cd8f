using obleRix.SetRowValuesAction;
using PortalBuilder.IDE;

namespace PortalBuilder.Actions
{
    /// <summary>
    /// Setup dialog of the update-row-custom action: one row per column of the start page's data
    /// group, whose new value is a column of the same row, a runtime value or typed text.
    /// </summary>
    public class frmUpdateRowCustom : frmActionSetRowValues
    {
        public frmUpdateRowCustom(UpdateRowCustomConfig config)
            : base(config.SourceDG, config.DestinationRowsValues, cydeNex.Language.GetString("STR_UPDATE_ROW_CUSTOM"))
        {
        }
    }
}
