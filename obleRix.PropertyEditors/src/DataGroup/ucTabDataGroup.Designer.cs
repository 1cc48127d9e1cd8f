namespace PortalBuilder.PropertyEditors.DataGroup
{
    partial class ucTabDataGroup
    {
        #region Component Designer generated code
        #endregion Component Designer generated code
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlTree;
        private IDEControls.CommandButton btnBindColumn;
        private IDEControls.CommandButton btnNewColumn;
        private IDEControls.CommandButton btnDeleteColumn;
        private IDEControls.CommandButton btnEditColumn;
    }
}
