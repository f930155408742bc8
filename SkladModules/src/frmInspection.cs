using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VFramework;
namespace Sklad.Modules
{
    internal class frmInspection : ModuleForm
    {
        /// <summary>
        /// The basis chosen in frmSelectType: it names the price column shown, and the title.
        /// </summary>
        private EVInspectionType m_InspectionType;
        private IContainer components;
        private DataGridView dgvProducts;
        public frmInspection(EVInspectionType inspectionType)
        {
            InitializeComponent();
            this.m_InspectionType = inspectionType;
        }

        /// <summary>
        /// Lists the module's Products table: Barcode, Name, Quantity, Unit and the price column
        /// of the basis, none for ProductAvailability.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string priceColumn = null;
            string basis = "Product Availability";
            if (this.m_InspectionType == EVInspectionType.DeliveryPrices)
            {
                priceColumn = "Delivery Price";
                basis = "Delivery prices";
            }
            else if (this.m_InspectionType == EVInspectionType.SalePrices)
            {
                priceColumn = "Price";
                basis = "Sale prices";
            }
            this.Text = VLoc.Get("Inspection") + ": " + VLoc.Get(basis);

            DataTable productsTable = ((VInspection)m_Module).Database.Tables[VLoc.Get("Products")];
            foreach (string column in new string[] { "Barcode", "Name", "Quantity", "Unit", priceColumn })
            {
                if (column != null)
                {
                    this.dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = column, DataPropertyName = column, HeaderText = VLoc.Get(column) });
                }
            }
            this.dgvProducts.AutoGenerateColumns = false;
            this.dgvProducts.DataSource = productsTable;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvProducts = new DataGridView();
            ((ISupportInitialize)this.dgvProducts).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProducts
            // 
            this.dgvProducts.AllowUserToAddRows = false;
            this.dgvProducts.AllowUserToDeleteRows = false;
            this.dgvProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProducts.Dock = DockStyle.Fill;
            this.dgvProducts.Location = new Point(0, 0);
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.ReadOnly = true;
            this.dgvProducts.Size = new Size(584, 362);
            this.dgvProducts.TabIndex = 0;
            // 
            // frmInspection
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 362);
            this.Controls.Add(this.dgvProducts);
            this.Name = "frmInspection";
            this.ShowIcon = false;
            this.Text = "Inspection";
            ((ISupportInitialize)this.dgvProducts).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
