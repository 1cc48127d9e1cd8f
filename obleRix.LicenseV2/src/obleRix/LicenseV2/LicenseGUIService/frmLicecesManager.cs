/*
 * Shows the licence state of installed products in a read-only list and has no logic beyond
 * filling it. Its owner empties the list with ClearProducts, then adds one row per product with
 * AddInsteledProduct, passing the licence result it has already worked out. The one Close button
 * is both the accept and the cancel button, so Enter, Esc and a click all close the window with
 * DialogResult OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base.License;

namespace obleRix.LicenseV2.LicenseGUIService
{
	/// <summary>
	/// Licence manager window: lists the installed products that request a licence, with their
	/// version, description, install path and whether they are licensed on this computer.
	/// LicenseGUIService fills the list before it shows the window.
	/// </summary>
	public class frmLicecesManager : System.Windows.Forms.Form
	{
		#region member
		private System.Windows.Forms.Label lblProducts;
		private System.Windows.Forms.ListView lvProducts;
		private System.Windows.Forms.ColumnHeader colProduct;
		private System.Windows.Forms.ColumnHeader colVersion;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ColumnHeader colInstallPath;
		private System.Windows.Forms.ColumnHeader colLicence;
		private System.Windows.Forms.Button btnClose;
		#endregion

		#region constructors
		public frmLicecesManager()
		{
			InitializeComponent();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// The list is anchored on all four sides, so it grows with the window, while Close is
		/// anchored bottom-right; MinimumSize 400x200 keeps both visible.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblProducts = new System.Windows.Forms.Label();
			this.lvProducts = new System.Windows.Forms.ListView();
			this.colProduct = new System.Windows.Forms.ColumnHeader();
			this.colVersion = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.colInstallPath = new System.Windows.Forms.ColumnHeader();
			this.colLicence = new System.Windows.Forms.ColumnHeader();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProducts
			// 
			this.lblProducts.AutoSize = true;
			this.lblProducts.Location = new System.Drawing.Point(12, 9);
			this.lblProducts.Name = "lblProducts";
			this.lblProducts.Text = "Installed products:";
			// 
			// lvProducts
			// 
			this.lvProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvProducts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colProduct,
				this.colVersion,
				this.colDescription,
				this.colInstallPath,
				this.colLicence});
			this.lvProducts.FullRowSelect = true;
			this.lvProducts.HideSelection = false;
			this.lvProducts.Location = new System.Drawing.Point(12, 30);
			this.lvProducts.MultiSelect = false;
			this.lvProducts.Name = "lvProducts";
			this.lvProducts.Size = new System.Drawing.Size(660, 280);
			this.lvProducts.TabIndex = 0;
			this.lvProducts.UseCompatibleStateImageBehavior = false;
			this.lvProducts.View = System.Windows.Forms.View.Details;
			// 
			// colProduct
			// 
			this.colProduct.Text = "Product";
			this.colProduct.Width = 140;
			// 
			// colVersion
			// 
			this.colVersion.Text = "Version";
			this.colVersion.Width = 70;
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			this.colDescription.Width = 150;
			// 
			// colInstallPath
			// 
			this.colInstallPath.Text = "Install path";
			this.colInstallPath.Width = 190;
			// 
			// colLicence
			// 
			this.colLicence.Text = "Licence";
			this.colLicence.Width = 100;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(597, 320);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			// 
			// frmLicecesManager
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(684, 355);
			this.Controls.Add(this.lblProducts);
			this.Controls.Add(this.lvProducts);
			this.Controls.Add(this.btnClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 200);
			this.Name = "frmLicecesManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Licence Manager";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Product list
		/// <summary>
		/// Empties the product list.
		/// </summary>
		public void ClearProducts()
		{
			// Only the rows go; the columns set in InitializeComponent stay.
			lvProducts.Items.Clear();
		}

		/// <summary>
		/// Adds an installed product with its licence state to the list.
		/// </summary>
		public void AddInsteledProduct(CApplicationEx app, bool valid)
		{
			// A null product adds no row and raises no error.
			if (app == null)
				return;

			ListViewItem item = new ListViewItem(app.Name);
			// The version is shown as Major.Minor.Bild, e.g. 2, 1 and 30 give "2.1.30".
			item.SubItems.Add(app.Major + "." + app.Minor + "." + app.Bild);
			item.SubItems.Add(app.Description);
			item.SubItems.Add(app.InstalPath);
			item.SubItems.Add(valid ? "Licensed" : "Not licensed");
			// Keeping the product in Tag lets a selected row lead back to its CApplicationEx.
			item.Tag = app;
			// Unlicensed products are shown in red so they stand out in the list.
			if (!valid)
				item.ForeColor = Color.Red;

			lvProducts.Items.Add(item);
		}
		#endregion
	}
}
