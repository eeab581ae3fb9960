#region

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace OnlineSuppliers.GUI
{
    public partial class FMOnlineSupplier : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCloseForm = new System.Windows.Forms.Button();
            this.comboProvidersList = new System.Windows.Forms.ComboBox();
            this.cbDownloadDocuments = new System.Windows.Forms.CheckBox();
            this.cbOrders = new System.Windows.Forms.CheckBox();
            this.cbCheckPrice = new System.Windows.Forms.CheckBox();
            this.cbIsActive = new System.Windows.Forms.CheckBox();
            this.labelProvider = new System.Windows.Forms.Label();
            this.panelProvidersList = new System.Windows.Forms.Panel();
            this.orderAutomaticallyLabel = new System.Windows.Forms.Label();
            this.orderAutomaticallyPriority = new System.Windows.Forms.DomainUpDown();
            this.cbOrderAutomatically = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.labelSelectedProvider = new System.Windows.Forms.Label();
            this.panelProviderDetails = new System.Windows.Forms.Panel();
            this.panelProviderCustomFields = new System.Windows.Forms.Panel();
            this.rtbGetFileUrl = new System.Windows.Forms.RichTextBox();
            this.lbGetFileUrl = new System.Windows.Forms.Label();
            this.rtbGetFileLogin = new System.Windows.Forms.RichTextBox();
            this.lbGetFileLogin = new System.Windows.Forms.Label();
            this.rtbGetFilePassword = new System.Windows.Forms.RichTextBox();
            this.lbGetFilePassword = new System.Windows.Forms.Label();
            this.rtbGetFileName = new System.Windows.Forms.RichTextBox();
            this.lbGetFileName = new System.Windows.Forms.Label();
            this.panelProvidersList.SuspendLayout();
            this.panelProviderDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(16, 349);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCloseForm
            // 
            this.btnCloseForm.Location = new System.Drawing.Point(107, 349);
            this.btnCloseForm.Name = "btnCloseForm";
            this.btnCloseForm.Size = new System.Drawing.Size(75, 23);
            this.btnCloseForm.TabIndex = 0;
            this.btnCloseForm.Text = "Zamknij";
            this.btnCloseForm.UseVisualStyleBackColor = true;
            this.btnCloseForm.Click += new System.EventHandler(this.btnCloseForm_Click);
            // 
            // comboProvidersList
            // 
            this.comboProvidersList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboProvidersList.FormattingEnabled = true;
            this.comboProvidersList.Location = new System.Drawing.Point(22, 38);
            this.comboProvidersList.Name = "comboProvidersList";
            this.comboProvidersList.Size = new System.Drawing.Size(155, 21);
            this.comboProvidersList.TabIndex = 1;
            this.comboProvidersList.SelectedIndexChanged += new System.EventHandler(this.comboProvidersList_SelectedIndexChanged);
            // 
            // cbDownloadDocuments
            // 
            this.cbDownloadDocuments.AutoSize = true;
            this.cbDownloadDocuments.Location = new System.Drawing.Point(24, 129);
            this.cbDownloadDocuments.Name = "cbDownloadDocuments";
            this.cbDownloadDocuments.Size = new System.Drawing.Size(116, 17);
            this.cbDownloadDocuments.TabIndex = 2;
            this.cbDownloadDocuments.Text = "Pobierz dokumenty";
            this.cbDownloadDocuments.UseVisualStyleBackColor = true;
            // 
            // cbOrders
            // 
            this.cbOrders.AutoSize = true;
            this.cbOrders.Location = new System.Drawing.Point(24, 157);
            this.cbOrders.Name = "cbOrders";
            this.cbOrders.Size = new System.Drawing.Size(83, 17);
            this.cbOrders.TabIndex = 2;
            this.cbOrders.Text = "Zamówienia";
            this.cbOrders.UseVisualStyleBackColor = true;
            // 
            // cbCheckPrice
            // 
            this.cbCheckPrice.AutoSize = true;
            this.cbCheckPrice.Location = new System.Drawing.Point(24, 101);
            this.cbCheckPrice.Name = "cbCheckPrice";
            this.cbCheckPrice.Size = new System.Drawing.Size(119, 17);
            this.cbCheckPrice.TabIndex = 2;
            this.cbCheckPrice.Text = "Sprawdź stan/cenę";
            this.cbCheckPrice.UseVisualStyleBackColor = true;
            // 
            // cbIsActive
            // 
            this.cbIsActive.AutoSize = true;
            this.cbIsActive.Location = new System.Drawing.Point(24, 73);
            this.cbIsActive.Name = "cbIsActive";
            this.cbIsActive.Size = new System.Drawing.Size(66, 17);
            this.cbIsActive.TabIndex = 2;
            this.cbIsActive.Text = "Aktywny";
            this.cbIsActive.UseVisualStyleBackColor = true;
            // 
            // labelProvider
            // 
            this.labelProvider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProvider.AutoSize = true;
            this.labelProvider.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.labelProvider.Location = new System.Drawing.Point(69, 18);
            this.labelProvider.Name = "labelProvider";
            this.labelProvider.Size = new System.Drawing.Size(69, 17);
            this.labelProvider.TabIndex = 2;
            this.labelProvider.Text = "Dostawca";
            // 
            // panelProvidersList
            // 
            this.panelProvidersList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProvidersList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelProvidersList.Controls.Add(this.orderAutomaticallyLabel);
            this.panelProvidersList.Controls.Add(this.orderAutomaticallyPriority);
            this.panelProvidersList.Controls.Add(this.cbOrderAutomatically);
            this.panelProvidersList.Controls.Add(this.btnTest);
            this.panelProvidersList.Controls.Add(this.labelProvider);
            this.panelProvidersList.Controls.Add(this.cbIsActive);
            this.panelProvidersList.Controls.Add(this.cbCheckPrice);
            this.panelProvidersList.Controls.Add(this.cbOrders);
            this.panelProvidersList.Controls.Add(this.cbDownloadDocuments);
            this.panelProvidersList.Controls.Add(this.comboProvidersList);
            this.panelProvidersList.Controls.Add(this.btnCloseForm);
            this.panelProvidersList.Controls.Add(this.btnSave);
            this.panelProvidersList.Location = new System.Drawing.Point(600, 65);
            this.panelProvidersList.Name = "panelProvidersList";
            this.panelProvidersList.Size = new System.Drawing.Size(200, 385);
            this.panelProvidersList.TabIndex = 0;
            // 
            // orderAutomaticallyLabel
            // 
            this.orderAutomaticallyLabel.AutoSize = true;
            this.orderAutomaticallyLabel.Location = new System.Drawing.Point(77, 216);
            this.orderAutomaticallyLabel.Name = "orderAutomaticallyLabel";
            this.orderAutomaticallyLabel.Size = new System.Drawing.Size(95, 13);
            this.orderAutomaticallyLabel.TabIndex = 6;
            this.orderAutomaticallyLabel.Text = "Priorytet zamówień";
            // 
            // orderAutomaticallyPriority
            // 
            this.orderAutomaticallyPriority.Enabled = false;
            this.orderAutomaticallyPriority.Items.Add("1");
            this.orderAutomaticallyPriority.Items.Add("2");
            this.orderAutomaticallyPriority.Items.Add("3");
            this.orderAutomaticallyPriority.Items.Add("4");
            this.orderAutomaticallyPriority.Items.Add("5");
            this.orderAutomaticallyPriority.Items.Add("6");
            this.orderAutomaticallyPriority.Items.Add("7");
            this.orderAutomaticallyPriority.Items.Add("8");
            this.orderAutomaticallyPriority.Items.Add("9");
            this.orderAutomaticallyPriority.Items.Add("10");
            this.orderAutomaticallyPriority.Location = new System.Drawing.Point(24, 213);
            this.orderAutomaticallyPriority.Name = "orderAutomaticallyPriority";
            this.orderAutomaticallyPriority.Size = new System.Drawing.Size(50, 20);
            this.orderAutomaticallyPriority.TabIndex = 5;
            this.orderAutomaticallyPriority.Text = "0";
            this.orderAutomaticallyPriority.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.orderAutomaticallyPriority.Click += new System.EventHandler(this.orderAutomaticallyPriority_Changed);
            // 
            // cbOrderAutomatically
            // 
            this.cbOrderAutomatically.AutoSize = true;
            this.cbOrderAutomatically.Location = new System.Drawing.Point(24, 185);
            this.cbOrderAutomatically.Name = "cbOrderAutomatically";
            this.cbOrderAutomatically.Size = new System.Drawing.Size(152, 17);
            this.cbOrderAutomatically.TabIndex = 4;
            this.cbOrderAutomatically.Text = "Zamówienia automatyczne";
            this.cbOrderAutomatically.UseVisualStyleBackColor = true;
            this.cbOrderAutomatically.Click += new System.EventHandler(this.cbOrderAutomatically_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(16, 314);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(166, 23);
            this.btnTest.TabIndex = 3;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // labelSelectedProvider
            // 
            this.labelSelectedProvider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSelectedProvider.AutoSize = true;
            this.labelSelectedProvider.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F);
            this.labelSelectedProvider.Location = new System.Drawing.Point(20, 19);
            this.labelSelectedProvider.Name = "labelSelectedProvider";
            this.labelSelectedProvider.Size = new System.Drawing.Size(268, 22);
            this.labelSelectedProvider.TabIndex = 3;
            this.labelSelectedProvider.Text = "Kliknij aby wybrać kontrahenta...";
            this.labelSelectedProvider.Click += new System.EventHandler(this.labelContractor_Click);
            // 
            // panelProviderDetails
            // 
            this.panelProviderDetails.Controls.Add(this.labelSelectedProvider);
            this.panelProviderDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProviderDetails.Location = new System.Drawing.Point(0, 0);
            this.panelProviderDetails.Name = "panelProviderDetails";
            this.panelProviderDetails.Size = new System.Drawing.Size(800, 65);
            this.panelProviderDetails.TabIndex = 1;
            // 
            // panelProviderCustomFields
            // 
            this.panelProviderCustomFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProviderCustomFields.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelProviderCustomFields.Location = new System.Drawing.Point(0, 65);
            this.panelProviderCustomFields.Name = "panelProviderCustomFields";
            this.panelProviderCustomFields.Size = new System.Drawing.Size(600, 385);
            this.panelProviderCustomFields.TabIndex = 1;
            // 
            // FMOnlineSupplier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.panelProviderCustomFields);
            this.Controls.Add(this.panelProviderDetails);
            this.Controls.Add(this.panelProvidersList);
            this.Name = "FMOnlineSupplier";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FMDodajDostawce";
            this.Load += new System.EventHandler(this.FMDodajDostawce_Load);
            this.panelProvidersList.ResumeLayout(false);
            this.panelProvidersList.PerformLayout();
            this.panelProviderDetails.ResumeLayout(false);
            this.panelProviderDetails.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCloseForm;
        private System.Windows.Forms.ComboBox comboProvidersList;
        private System.Windows.Forms.CheckBox cbDownloadDocuments;
        private System.Windows.Forms.CheckBox cbOrders;
        private System.Windows.Forms.CheckBox cbCheckPrice;
        private System.Windows.Forms.CheckBox cbIsActive;
        private System.Windows.Forms.Label labelProvider;
        private System.Windows.Forms.Panel panelProvidersList;
        private System.Windows.Forms.Label labelSelectedProvider;
        private System.Windows.Forms.Panel panelProviderDetails;
        private System.Windows.Forms.Panel panelProviderCustomFields;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label orderAutomaticallyLabel;
        private System.Windows.Forms.DomainUpDown orderAutomaticallyPriority;
        private System.Windows.Forms.CheckBox cbOrderAutomatically;
        private System.Windows.Forms.Label lbGetFileUrl;
        private System.Windows.Forms.RichTextBox rtbGetFileUrl;
        private System.Windows.Forms.Label lbGetFileLogin;
        private System.Windows.Forms.RichTextBox rtbGetFileLogin;
        private System.Windows.Forms.Label lbGetFilePassword;
        private System.Windows.Forms.RichTextBox rtbGetFilePassword;
        private System.Windows.Forms.Label lbGetFileName;
        private System.Windows.Forms.RichTextBox rtbGetFileName;
    }
}
