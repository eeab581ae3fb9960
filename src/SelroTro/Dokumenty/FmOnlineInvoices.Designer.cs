namespace SelroTro.Dokumenty
{
    partial class FmOnlineInvoices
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnLink = new System.Windows.Forms.Button();
            this.gbInvoices = new System.Windows.Forms.GroupBox();
            this.lvInvoices = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.btnImportInvoices = new System.Windows.Forms.Button();
            this.gbArticles = new System.Windows.Forms.GroupBox();
            this.lvArticles = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.progressLabel = new System.Windows.Forms.Label();
            this.panelProviderButtons = new System.Windows.Forms.Panel();
            this.comboProvidersList = new System.Windows.Forms.ComboBox();
            this.btnDownloadInvoices = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbInvoices.SuspendLayout();
            this.gbArticles.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLink
            // 
            this.btnLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLink.Location = new System.Drawing.Point(327, 504);
            this.btnLink.Name = "btnLink";
            this.btnLink.Size = new System.Drawing.Size(321, 23);
            this.btnLink.TabIndex = 5;
            this.btnLink.Text = "Powiąż pozycje";
            this.btnLink.UseVisualStyleBackColor = true;
            this.btnLink.Click += new System.EventHandler(this.btnLink_Click);
            // 
            // gbInvoices
            // 
            this.gbInvoices.Controls.Add(this.lvInvoices);
            this.gbInvoices.Controls.Add(this.btnImportInvoices);
            this.gbInvoices.Location = new System.Drawing.Point(14, 115);
            this.gbInvoices.Name = "gbInvoices";
            this.gbInvoices.Size = new System.Drawing.Size(363, 546);
            this.gbInvoices.TabIndex = 7;
            this.gbInvoices.TabStop = false;
            this.gbInvoices.Text = "Faktury";
            // 
            // lvInvoices
            // 
            this.lvInvoices.BackColorAlternating = System.Drawing.Color.Empty;
            this.lvInvoices.DefaultItemHeight = 20;
            this.lvInvoices.FilterStronicowanieObslugaWewnetrzna = false;
            this.lvInvoices.FilterTextBox = null;
            this.lvInvoices.InactiveColors = false;
            this.lvInvoices.Location = new System.Drawing.Point(19, 28);
            this.lvInvoices.Name = "lvInvoices";
            this.lvInvoices.RozmiarStrony = 50;
            this.lvInvoices.Size = new System.Drawing.Size(323, 458);
            this.lvInvoices.TabIndex = 7;
            this.lvInvoices.ToolTipNaCalejKolumnie = false;
            this.lvInvoices.VScrollBarValue = 0;
            this.lvInvoices.Click += new System.EventHandler(this.lvInvoices_Click);
            // 
            // btnImportInvoices
            // 
            this.btnImportInvoices.Enabled = false;
            this.btnImportInvoices.Location = new System.Drawing.Point(19, 504);
            this.btnImportInvoices.Name = "btnImportInvoices";
            this.btnImportInvoices.Size = new System.Drawing.Size(323, 23);
            this.btnImportInvoices.TabIndex = 6;
            this.btnImportInvoices.Text = "Importuj fakture";
            this.btnImportInvoices.UseVisualStyleBackColor = true;
            this.btnImportInvoices.Click += new System.EventHandler(this.btnImportInvoices_Click);
            // 
            // gbArticles
            // 
            this.gbArticles.AutoSize = true;
            this.gbArticles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbArticles.Controls.Add(this.lvArticles);
            this.gbArticles.Controls.Add(this.btnLink);
            this.gbArticles.Location = new System.Drawing.Point(394, 115);
            this.gbArticles.Name = "gbArticles";
            this.gbArticles.Size = new System.Drawing.Size(668, 546);
            this.gbArticles.TabIndex = 8;
            this.gbArticles.TabStop = false;
            this.gbArticles.Text = "Pozycje";
            this.gbArticles.DoubleClick += new System.EventHandler(this.btnLink_Click);
            // 
            // lvArticles
            // 
            this.lvArticles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvArticles.BackColorAlternating = System.Drawing.Color.Empty;
            this.lvArticles.DefaultItemHeight = 20;
            this.lvArticles.FilterStronicowanieObslugaWewnetrzna = false;
            this.lvArticles.FilterTextBox = null;
            this.lvArticles.InactiveColors = false;
            this.lvArticles.Location = new System.Drawing.Point(20, 28);
            this.lvArticles.Name = "lvArticles";
            this.lvArticles.RozmiarStrony = 50;
            this.lvArticles.Size = new System.Drawing.Size(628, 458);
            this.lvArticles.TabIndex = 6;
            this.lvArticles.ToolTipNaCalejKolumnie = false;
            this.lvArticles.VScrollBarValue = 0;
            this.lvArticles.Click += new System.EventHandler(this.lvArticles_Click);
            this.lvArticles.DoubleClick += new System.EventHandler(this.btnLink_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(14, 98);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(1048, 10);
            this.progressBar.TabIndex = 10;
            // 
            // progressLabel
            // 
            this.progressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(819, 80);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(243, 13);
            this.progressLabel.TabIndex = 11;
            this.progressLabel.Text = "...Trwa sprawdzanie pozycji faktur. Proszę czekać";
            this.progressLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.progressLabel.Click += new System.EventHandler(this.progressLabel_Click);
            // 
            // panelProviderButtons
            // 
            this.panelProviderButtons.Location = new System.Drawing.Point(281, 25);
            this.panelProviderButtons.Name = "panelProviderButtons";
            this.panelProviderButtons.Size = new System.Drawing.Size(583, 21);
            this.panelProviderButtons.TabIndex = 12;
            // 
            // comboProvidersList
            // 
            this.comboProvidersList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboProvidersList.DropDownHeight = 200;
            this.comboProvidersList.FormattingEnabled = true;
            this.comboProvidersList.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.comboProvidersList.IntegralHeight = false;
            this.comboProvidersList.ItemHeight = 13;
            this.comboProvidersList.Location = new System.Drawing.Point(81, 25);
            this.comboProvidersList.Name = "comboProvidersList";
            this.comboProvidersList.Size = new System.Drawing.Size(158, 21);
            this.comboProvidersList.TabIndex = 2;
            this.comboProvidersList.SelectedIndexChanged += new System.EventHandler(this.comboProvidersList_SelectedIndexChanged);
            // 
            // btnDownloadInvoices
            // 
            this.btnDownloadInvoices.Location = new System.Drawing.Point(870, 25);
            this.btnDownloadInvoices.Name = "btnDownloadInvoices";
            this.btnDownloadInvoices.Size = new System.Drawing.Size(158, 21);
            this.btnDownloadInvoices.TabIndex = 5;
            this.btnDownloadInvoices.Text = "Pobierz faktury";
            this.btnDownloadInvoices.UseVisualStyleBackColor = true;
            this.btnDownloadInvoices.Click += new System.EventHandler(this.btnDownloadInvoices_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(16, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Dostawca:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnDownloadInvoices);
            this.groupBox1.Controls.Add(this.comboProvidersList);
            this.groupBox1.Controls.Add(this.panelProviderButtons);
            this.groupBox1.Location = new System.Drawing.Point(14, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1048, 59);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ustawienia";
            // 
            // FmOnlineInvoices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 678);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.gbArticles);
            this.Controls.Add(this.gbInvoices);
            this.Name = "FmOnlineInvoices";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dokumenty Dostawców Online";
            this.gbInvoices.ResumeLayout(false);
            this.gbArticles.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnLink;
        private System.Windows.Forms.GroupBox gbInvoices;
        private System.Windows.Forms.Button btnImportInvoices;
        private System.Windows.Forms.GroupBox gbArticles;
        private SelroTro.Komponenty.TreeList.ContainerListView lvInvoices;
        private SelroTro.Komponenty.TreeList.ContainerListView lvArticles;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.Panel panelProviderButtons;
        private System.Windows.Forms.ComboBox comboProvidersList;
        private System.Windows.Forms.Button btnDownloadInvoices;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
