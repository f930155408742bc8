using VFramework.Components;

namespace Statistics {
	partial class frmStatistics {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.tab = new System.Windows.Forms.TabControl();
			this.tpProductSalesQuantity = new System.Windows.Forms.TabPage();
			this.pcProductsSoldQuantities = new VFramework.Components.VPieChart();
			this.tpCustomersIncomeFrom = new System.Windows.Forms.TabPage();
			this.pcCustomersIncomeFrom = new VFramework.Components.VPieChart();
			this.pPeriod = new System.Windows.Forms.Panel();
			this.pSettings = new System.Windows.Forms.Panel();
			this.lblPeriod = new System.Windows.Forms.Label();
			this.lblPeriodCaption = new System.Windows.Forms.Label();
			this.psPeriod = new VFramework.Components.VPeriodSelector();
			this.pButtons = new System.Windows.Forms.Panel();
			this.btnTable = new VFramework.Components.VButton();
			this.btnExport = new VFramework.Components.VButton();
			this.btnPrint = new VFramework.Components.VButton();
			this.tab.SuspendLayout();
			this.tpProductSalesQuantity.SuspendLayout();
			this.tpCustomersIncomeFrom.SuspendLayout();
			this.pPeriod.SuspendLayout();
			this.pSettings.SuspendLayout();
			this.pButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tab
			// 
			this.tab.Controls.Add(this.tpProductSalesQuantity);
			this.tab.Controls.Add(this.tpCustomersIncomeFrom);
			this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tab.Location = new System.Drawing.Point(0, 0);
			this.tab.Name = "tab";
			this.tab.SelectedIndex = 0;
			this.tab.Size = new System.Drawing.Size(589, 462);
			this.tab.TabIndex = 0;
			this.tab.SelectedIndexChanged += new System.EventHandler(this.tab_SelectedIndexChanged);
			// 
			// tpProductSalesQuantity
			// 
			this.tpProductSalesQuantity.Controls.Add(this.pcProductsSoldQuantities);
			this.tpProductSalesQuantity.Location = new System.Drawing.Point(4, 25);
			this.tpProductSalesQuantity.Name = "tpProductSalesQuantity";
			this.tpProductSalesQuantity.Padding = new System.Windows.Forms.Padding(3);
			this.tpProductSalesQuantity.Size = new System.Drawing.Size(581, 433);
			this.tpProductSalesQuantity.TabIndex = 0;
			this.tpProductSalesQuantity.Text = "Products - Sold Quantitiеs";
			this.tpProductSalesQuantity.UseVisualStyleBackColor = true;
			// 
			// pcProductsSoldQuantities
			// 
			this.pcProductsSoldQuantities.Alpha = ((byte)(128));
			this.pcProductsSoldQuantities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pcProductsSoldQuantities.Location = new System.Drawing.Point(3, 3);
			this.pcProductsSoldQuantities.Name = "pcProductsSoldQuantities";
			this.pcProductsSoldQuantities.NumberFormat = "G";
			this.pcProductsSoldQuantities.Size = new System.Drawing.Size(575, 427);
			this.pcProductsSoldQuantities.SliceRelativeHeight = 0.1F;
			this.pcProductsSoldQuantities.TabIndex = 0;
			this.pcProductsSoldQuantities.ToolTips = null;
			// 
			// tpCustomersIncomeFrom
			// 
			this.tpCustomersIncomeFrom.Controls.Add(this.pcCustomersIncomeFrom);
			this.tpCustomersIncomeFrom.Location = new System.Drawing.Point(4, 25);
			this.tpCustomersIncomeFrom.Name = "tpCustomersIncomeFrom";
			this.tpCustomersIncomeFrom.Padding = new System.Windows.Forms.Padding(3);
			this.tpCustomersIncomeFrom.Size = new System.Drawing.Size(581, 433);
			this.tpCustomersIncomeFrom.TabIndex = 1;
			this.tpCustomersIncomeFrom.Text = "Customers - Income From";
			this.tpCustomersIncomeFrom.UseVisualStyleBackColor = true;
			// 
			// pcCustomersIncomeFrom
			// 
			this.pcCustomersIncomeFrom.Alpha = ((byte)(128));
			this.pcCustomersIncomeFrom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pcCustomersIncomeFrom.Location = new System.Drawing.Point(3, 3);
			this.pcCustomersIncomeFrom.Name = "pcCustomersIncomeFrom";
			this.pcCustomersIncomeFrom.NumberFormat = "C";
			this.pcCustomersIncomeFrom.Size = new System.Drawing.Size(575, 427);
			this.pcCustomersIncomeFrom.SliceRelativeHeight = 0.1F;
			this.pcCustomersIncomeFrom.TabIndex = 1;
			this.pcCustomersIncomeFrom.ToolTips = null;
			// 
			// pPeriod
			// 
			this.pPeriod.Controls.Add(this.pSettings);
			this.pPeriod.Controls.Add(this.pButtons);
			this.pPeriod.Dock = System.Windows.Forms.DockStyle.Right;
			this.pPeriod.Location = new System.Drawing.Point(589, 0);
			this.pPeriod.Name = "pPeriod";
			this.pPeriod.Size = new System.Drawing.Size(195, 462);
			this.pPeriod.TabIndex = 0;
			// 
			// pSettings
			// 
			this.pSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pSettings.BackColor = System.Drawing.Color.LightGray;
			this.pSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pSettings.Controls.Add(this.lblPeriod);
			this.pSettings.Controls.Add(this.lblPeriodCaption);
			this.pSettings.Controls.Add(this.psPeriod);
			this.pSettings.Location = new System.Drawing.Point(8, 4);
			this.pSettings.Margin = new System.Windows.Forms.Padding(4);
			this.pSettings.Name = "pSettings";
			this.pSettings.Size = new System.Drawing.Size(179, 332);
			this.pSettings.TabIndex = 4;
			this.pSettings.Tag = "Visible=false";
			// 
			// lblPeriod
			// 
			this.lblPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblPeriod.Location = new System.Drawing.Point(11, 71);
			this.lblPeriod.Name = "lblPeriod";
			this.lblPeriod.Size = new System.Drawing.Size(158, 99);
			this.lblPeriod.TabIndex = 3;
			this.lblPeriod.Text = "label1";
			// 
			// lblPeriodCaption
			// 
			this.lblPeriodCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblPeriodCaption.Location = new System.Drawing.Point(11, 8);
			this.lblPeriodCaption.Name = "lblPeriodCaption";
			this.lblPeriodCaption.Size = new System.Drawing.Size(159, 22);
			this.lblPeriodCaption.TabIndex = 0;
			this.lblPeriodCaption.Text = "Period:";
			this.lblPeriodCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// psPeriod
			// 
			this.psPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.psPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.psPeriod.FormattingEnabled = true;
			this.psPeriod.Location = new System.Drawing.Point(11, 33);
			this.psPeriod.Name = "psPeriod";
			this.psPeriod.Size = new System.Drawing.Size(159, 24);
			this.psPeriod.TabIndex = 2;
			this.psPeriod.PeriodChanged += new System.EventHandler<VFramework.Components.VPeriodChangedEventArgs>(this.psPeriod_PeriodChanged);
			// 
			// pButtons
			// 
			this.pButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pButtons.BackColor = System.Drawing.Color.LightGray;
			this.pButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pButtons.Controls.Add(this.btnTable);
			this.pButtons.Controls.Add(this.btnExport);
			this.pButtons.Controls.Add(this.btnPrint);
			this.pButtons.Location = new System.Drawing.Point(8, 344);
			this.pButtons.Margin = new System.Windows.Forms.Padding(4);
			this.pButtons.Name = "pButtons";
			this.pButtons.Size = new System.Drawing.Size(179, 114);
			this.pButtons.TabIndex = 3;
			this.pButtons.Tag = "Visible=false";
			// 
			// btnTable
			// 
			this.btnTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnTable.Location = new System.Drawing.Point(10, 78);
			this.btnTable.Margin = new System.Windows.Forms.Padding(4);
			this.btnTable.Name = "btnTable";
			this.btnTable.Size = new System.Drawing.Size(159, 28);
			this.btnTable.TabIndex = 2;
			this.btnTable.Text = "Table";
			this.btnTable.Click += new System.EventHandler(this.btnTable_Click);
			// 
			// btnExport
			// 
			this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnExport.Location = new System.Drawing.Point(10, 42);
			this.btnExport.Margin = new System.Windows.Forms.Padding(4);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(159, 28);
			this.btnExport.TabIndex = 1;
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnPrint.Location = new System.Drawing.Point(10, 6);
			this.btnPrint.Margin = new System.Windows.Forms.Padding(4);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(159, 28);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// frmStatistics
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 462);
			this.Controls.Add(this.tab);
			this.Controls.Add(this.pPeriod);
			this.Name = "frmStatistics";
			this.Text = "frmStatistics";
			this.tab.ResumeLayout(false);
			this.tpProductSalesQuantity.ResumeLayout(false);
			this.tpCustomersIncomeFrom.ResumeLayout(false);
			this.pPeriod.ResumeLayout(false);
			this.pSettings.ResumeLayout(false);
			this.pButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage tpProductSalesQuantity;
		private System.Windows.Forms.TabPage tpCustomersIncomeFrom;
		private System.Windows.Forms.Panel pPeriod;
		private System.Windows.Forms.Label lblPeriodCaption;
		private VPeriodSelector psPeriod;
		private System.Windows.Forms.Panel pButtons;
		private VButton btnTable;
		private VButton btnExport;
		private VButton btnPrint;
		private System.Windows.Forms.Panel pSettings;
		private System.Windows.Forms.Label lblPeriod;
		private VPieChart pcProductsSoldQuantities;
		private VPieChart pcCustomersIncomeFrom;
	}
}
