namespace OnlineSuppliers.GUI
{
    partial class FMOnlineSuppliers
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                typeof(FMOnlineSuppliers));
            this.lvProviders = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.panelTop = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAddProvider = new System.Windows.Forms.ToolStripButton();
            this.btnEditProvider = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteProvider = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.priorityUp = new System.Windows.Forms.ToolStripButton();
            this.priorityDown = new System.Windows.Forms.ToolStripButton();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvProviders
            // 
            this.lvProviders.BackColorAlternating = System.Drawing.Color.Empty;
            this.lvProviders.DefaultItemHeight = 20;
            this.lvProviders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProviders.FilterStronicowanieObslugaWewnetrzna = false;
            this.lvProviders.FilterTextBox = null;
            this.lvProviders.InactiveColors = false;
            this.lvProviders.Location = new System.Drawing.Point(0, 0);
            this.lvProviders.Name = "lvProviders";
            this.lvProviders.RozmiarStrony = 50;
            this.lvProviders.Size = new System.Drawing.Size(800, 358);
            this.lvProviders.TabIndex = 0;
            this.lvProviders.ToolTipNaCalejKolumnie = false;
            this.lvProviders.VScrollBarValue = 0;
            this.lvProviders.DoubleClick += new System.EventHandler(this.btnEditProvider_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.toolStrip1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(800, 45);
            this.panelTop.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddProvider,
            this.btnEditProvider,
            this.btnDeleteProvider,
            this.toolStripSeparator1,
            this.priorityUp,
            this.priorityDown});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 33);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAddProvider
            // 
            this.btnAddProvider.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddProvider.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddProvider.Image = ((System.Drawing.Image)(resources.GetObject("btnAddProvider.Image")));
            this.btnAddProvider.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddProvider.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddProvider.Name = "btnAddProvider";
            this.btnAddProvider.Size = new System.Drawing.Size(23, 30);
            this.btnAddProvider.Text = "Dodaj";
            this.btnAddProvider.Click += new System.EventHandler(this.btnAddProvider_Click);
            // 
            // btnEditProvider
            // 
            this.btnEditProvider.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnEditProvider.Image = ((System.Drawing.Image)(resources.GetObject("btnEditProvider.Image")));
            this.btnEditProvider.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnEditProvider.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditProvider.Name = "btnEditProvider";
            this.btnEditProvider.Size = new System.Drawing.Size(23, 30);
            this.btnEditProvider.Text = "Edytuj";
            this.btnEditProvider.Click += new System.EventHandler(this.btnEditProvider_Click);
            // 
            // btnDeleteProvider
            // 
            this.btnDeleteProvider.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteProvider.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteProvider.Image")));
            this.btnDeleteProvider.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteProvider.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteProvider.Name = "btnDeleteProvider";
            this.btnDeleteProvider.Size = new System.Drawing.Size(30, 30);
            this.btnDeleteProvider.Text = "Usuń";
            this.btnDeleteProvider.Click += new System.EventHandler(this.btnDeleteProvider_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // priorityUp
            // 
            this.priorityUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.priorityUp.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.priorityUp.Image = ((System.Drawing.Image)(resources.GetObject("priorityUp.Image")));
            this.priorityUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.priorityUp.Name = "priorityUp";
            this.priorityUp.Size = new System.Drawing.Size(23, 30);
            this.priorityUp.Text = "priorityUp";
            this.priorityUp.ToolTipText = "Podnieść priorytet";
            this.priorityUp.Click += new System.EventHandler(this.priorityUp_Click);
            // 
            // priorityDown
            // 
            this.priorityDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.priorityDown.Image = global::OnlineSuppliers.GUI.Properties.Resources.arrowDownBig;
            this.priorityDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.priorityDown.Name = "priorityDown";
            this.priorityDown.Size = new System.Drawing.Size(23, 30);
            this.priorityDown.Text = "priorityDown";
            this.priorityDown.ToolTipText = "Obniż priorytet";
            this.priorityDown.Click += new System.EventHandler(this.priorityDown_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnClose);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 403);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(800, 47);
            this.panelBottom.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(713, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.lvProviders);
            this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMiddle.Location = new System.Drawing.Point(0, 45);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(800, 358);
            this.panelMiddle.TabIndex = 3;
            // 
            // FMOnlineSuppliers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = "FMOnlineSuppliers";
            this.Text = "Wybór dostawców";
            this.Load += new System.EventHandler(this.FMOnlineSuppliers_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SelroTro.Komponenty.TreeList.ContainerListView lvProviders;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelMiddle;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStripButton btnAddProvider;
        private System.Windows.Forms.ToolStripButton btnEditProvider;
        private System.Windows.Forms.ToolStripButton btnDeleteProvider;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton priorityUp;
        private System.Windows.Forms.ToolStripButton priorityDown;
    }
}
