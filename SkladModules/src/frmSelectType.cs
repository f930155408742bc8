/*
 * Modal dialog with three buttons, each closing it with OK; a shared click handler records the
 * chosen inspection type in a public field that the caller reads after ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VFramework;
using VFramework.Components;
using VFramework.Database;
namespace Sklad.Modules
{
    internal class frmSelectType : ModuleForm
    {
        /// <summary>
        /// Holds DeliveryPrices, the first enum value, until a button click sets it.
        /// </summary>
        public EVInspectionType InspectionType;
        private IContainer components;
        private VButton btnDeliveryPrices;
        private VButton btnSalePrices;
        private VButton btnProductAvailability;
        public frmSelectType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Compares the sender by reference, so any sender other than the first two buttons falls
        /// through to ProductAvailability.
        /// </summary>
        private void OnButtonClicked(object sender, EventArgs e)
        {
            if (sender == this.btnDeliveryPrices)
            {
                this.InspectionType = EVInspectionType.DeliveryPrices;
            }
            else if (sender == this.btnSalePrices)
            {
                this.InspectionType = EVInspectionType.SalePrices;
            }
            else
            {
                this.InspectionType = EVInspectionType.ProductAvailability;
            }
        }

        /// <summary>
        /// Releases the designer container only when disposing managed resources, then lets the
        /// base form finish its own disposal.
        /// </summary>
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
            this.btnDeliveryPrices = new VButton();
            this.btnSalePrices = new VButton();
            this.btnProductAvailability = new VButton();
            this.SuspendLayout();
            // 
            // btnDeliveryPrices
            // 
            this.btnDeliveryPrices.DialogResult = DialogResult.OK;
            this.btnDeliveryPrices.Location = new Point(12, 17);
            this.btnDeliveryPrices.Name = "btnDeliveryPrices";
            this.btnDeliveryPrices.Size = new Size(212, 48);
            this.btnDeliveryPrices.TabIndex = 0;
            this.btnDeliveryPrices.Tag = "";
            this.btnDeliveryPrices.Text = "Delivery prices";
            this.btnDeliveryPrices.Click += new EventHandler(this.OnButtonClicked);
            // 
            // btnSalePrices
            // 
            this.btnSalePrices.DialogResult = DialogResult.OK;
            this.btnSalePrices.Location = new Point(12, 85);
            this.btnSalePrices.Name = "btnSalePrices";
            this.btnSalePrices.Size = new Size(212, 48);
            this.btnSalePrices.TabIndex = 1;
            this.btnSalePrices.Tag = "";
            this.btnSalePrices.Text = "Sale prices";
            this.btnSalePrices.Click += new EventHandler(this.OnButtonClicked);
            // 
            // btnProductAvailability
            // 
            this.btnProductAvailability.DialogResult = DialogResult.OK;
            this.btnProductAvailability.Location = new Point(12, 153);
            this.btnProductAvailability.Name = "btnProductAvailability";
            this.btnProductAvailability.Size = new Size(212, 48);
            this.btnProductAvailability.TabIndex = 2;
            this.btnProductAvailability.Tag = "";
            this.btnProductAvailability.Text = "Product Availability";
            this.btnProductAvailability.Click += new EventHandler(this.OnButtonClicked);
            // 
            // frmSelectType
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(236, 214);
            this.Controls.Add(this.btnProductAvailability);
            this.Controls.Add(this.btnSalePrices);
            this.Controls.Add(this.btnDeliveryPrices);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectType";
            this.ShowIcon = false;
            this.Text = "Base revision on:";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
