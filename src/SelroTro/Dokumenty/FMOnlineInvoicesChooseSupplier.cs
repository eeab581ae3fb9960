/*
 * Shows a dialog for choosing where to download invoices from. The list holds a fixed Selrotro
 * entry with id 0, followed by online suppliers permitted to download invoices, which appear only
 * when the DostawcyOnline module is loaded. Clicking a supplier fetches that contractor's request
 * message from OnlineSupplierService and builds a label and date picker for each of its fields;
 * clicking Selrotro removes those controls and resets the shared state. The download button copies
 * the picker text back into the message and has the service validate it. It closes the dialog with
 * OK only when that check passes or Selrotro is chosen, after which the caller reads the result
 * through the two getters.
 */
using AutoMapper;
using SelroTro.Komponenty.TreeList;
using SelroTro.ModulBazowy;
using SelroTro.Ogolne;
using OnlineSuppliers.API;
using OnlineSuppliers.Domain;
using OnlineSuppliers.Enums;
using System;
using System.Linq;
using System.Windows.Forms;

namespace SelroTro.Dokumenty
{
    public class FMOnlineInvoicesChooseSupplier : Form
    {
        #region ZmienneGlobalne

        private OnlineSuppliers.Structures.Models.OnlineSupplierViewModel[] _dostawcyOnline;
        /// <summary>
        /// Holds the Id of the clicked list item; 0 means the Selrotro entry, or that nothing has
        /// been chosen yet.
        /// </summary>
        private int _contractorId;
        private int _supplierInterfaceId;
       
        /// <summary>
        /// Declared dynamic, so Fields, Name, Label, Format and Value are resolved only at run
        /// time.
        /// </summary>
        private dynamic _invoicesRequestMessage;
        #endregion

        public FMOnlineInvoicesChooseSupplier()
        {
            InitializeComponent();
            var onlineSupplierFacade = new ZWOnlineSupplierDB();
            // Only suppliers allowed to download invoices are loaded, and this happens once, when
            // the form is created.
            _dostawcyOnline = Mapper.Map<OnlineSuppliers.Structures.Models.OnlineSupplierViewModel[]>(onlineSupplierFacade.GetListOfSuppliersByActionPermission((short)TypeOfPermissionAction.PobieranieFaktur));
         
            LvProvidersLoadColumns();
            LvProvidersReloadData();
            btnDownloadInvoices.Enabled = false;

        }

        
        /// <summary>
        /// Sets up a single string-sorted supplier column, wrapped in BeginUpdate/EndUpdate so the
        /// list redraws only once.
        /// </summary>
        private void LvProvidersLoadColumns()
        {
            this.lvProviders.BeginUpdate();
            this.lvProviders.Columns.Clear();
            this.lvProviders.Columns.Add("Dostawca", 220, SortDataType.String);
            this.lvProviders.EndUpdate();

        }

        private void LvProvidersReloadData()
        {
            this.lvProviders.Items.Clear();
            SelroTro.Komponenty.TreeList.ContainerListViewItem item;
            // The Selrotro entry is added first and is always present, even when the online module
            // is missing.
            item = lvProviders.Items.Add("");
            item.Id = 0;
            item.SubItems[0].Text = "Selrotro";

            if (CLModuly.ListaModulow.ContainsKey("DostawcyOnline"))
            {
                foreach (var ap in _dostawcyOnline)
                {
                    item = lvProviders.Items.Add("");
                    // Each supplier's Id is its kontr_id, which the click handler copies into
                    // _contractorId and passes to the service.
                    item.Id = ap.kontr_id;
                    item.SubItems[0].Text = ap.shortName;
                }
            }
        }

        private void lvProviders_Click(object sender, EventArgs e)
        {
            // The button is enabled on any click, before either branch below runs.
            btnDownloadInvoices.Enabled = true;
            if (lvProviders.SelectedItems[0] == null)
            {
                var komunikaty = new CLKomunikaty();
                komunikaty.Uwaga("Proszę wybrać dostawcę.");
                return;
            }
            if (lvProviders.SelectedItems[0].Id == 0) // jezeli Selrotro
            {
                // The controls are copied with ToList before disposing, because disposing a child
                // also removes it from the Controls collection being looped over.
                foreach (Control c in panelProviderButtons.Controls.Cast<Control>().ToList()) c.Dispose();
                panelProviderButtons.Controls.Clear();
                // With these values reset, the download button skips validation and the caller
                // receives contractor 0 and a null message.
                _contractorId = 0;
                _supplierInterfaceId = 0;
                _invoicesRequestMessage = null;
                return;
            }
            _contractorId = lvProviders.SelectedItems[0].Id;
            var invoicesService = new OnlineSupplierService();

            // The message is replaced on every click, so fields from a previously clicked supplier
            // are never reused.
            _invoicesRequestMessage = invoicesService.GetInvoicesRequestMessage(_contractorId);

            foreach (Control c in panelProviderButtons.Controls.Cast<Control>().ToList()) c.Dispose();
            panelProviderButtons.Controls.Clear();
            int row = 0;
            // One label and one date picker per field of the request.
            foreach (var field in _invoicesRequestMessage.Fields)
            {
                Label label = new Label();
                label.Name = "label"+ field.Name ;
                label.Text = field.Label;
                label.Width = 100;
                // Rows are 40 pixels apart, so two fields take rows at y = 0 and y = 40 in the
                // 75-pixel-high panel.
                label.Location = new System.Drawing.Point(0, 40*row);

                DateTimePicker dateTimePicker = new DateTimePicker();
                // The picker is named after its field; the request is filled back by matching
                // this name.
                dateTimePicker.Name = field.Name;
                dateTimePicker.Format = DateTimePickerFormat.Custom;
                // The field's Format is used as the picker's custom date format, so the
                // supplier's request decides how the date text will look.
                dateTimePicker.CustomFormat = field.Format;
                dateTimePicker.ShowUpDown = true;
                dateTimePicker.Width = 150;
                dateTimePicker.Location = new System.Drawing.Point(100, 40*row);


                panelProviderButtons.Controls.Add(label);
                panelProviderButtons.Controls.Add(dateTimePicker);                        

                row++;
            }
        }
         
        #region Buttons
        private void btnDownloadInvoices_Click(object sender, EventArgs e)
        {
            var komunikaty = new CLKomunikaty();
            if (lvProviders.SelectedItems == null)
            {
                komunikaty.Uwaga("Proszę wybrać dostawcę.");
                return;
            }
            // Validation is skipped for Selrotro (id 0), which goes straight to OK.
            if(_contractorId != 0)
            {
                // This has to run first so the service validates the dates currently shown in the
                // pickers.
                GetInvoiceRequestMessageFromForm();
               

                OnlineSupplierService invoicesService = new OnlineSupplierService();
                var invoicesResponse=invoicesService.ValidateInvoicesRequestMessage(_contractorId,_invoicesRequestMessage);
                if (!invoicesResponse.isSuccessful)
                {
                    komunikaty.Uwaga(invoicesResponse.resultText);
                    return;
                }
            }
            // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
            
        }
        #endregion


        public int GetChoosenContractorId()
        {
            return _contractorId;
        }

        /// <summary>
        /// Read after OK; this is null when Selrotro was chosen.
        /// </summary>
        public object GetInvoiceRequestMessage()
        {
            return _invoicesRequestMessage;
        }

        /// <summary>
        /// A field with no picker of the same name keeps its previous Value.
        /// </summary>
        private void GetInvoiceRequestMessageFromForm()
        {
            foreach(var dateTimePicker in panelProviderButtons.Controls.OfType<DateTimePicker>().ToList())
            {
                // The picker's Text, formatted by its custom format, is what gets stored in the
                // field of the same name.
                foreach (var field in _invoicesRequestMessage.Fields)
                {
                    if (field.Name == dateTimePicker.Name) field.Value = dateTimePicker.Text;
                }
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private SelroTro.Komponenty.TreeList.ContainerListView lvProviders;
        private System.Windows.Forms.GroupBox gbProvider;
        private System.Windows.Forms.Panel panelProviderButtons;
        private System.Windows.Forms.Button btnDownloadInvoices;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list's DoubleClick is wired to the download handler as well, so double-clicking a
        /// supplier works like pressing the button.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvProviders = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.gbProvider = new System.Windows.Forms.GroupBox();
            this.panelProviderButtons = new System.Windows.Forms.Panel();
            this.btnDownloadInvoices = new System.Windows.Forms.Button();
            this.gbProvider.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvProviders
            // 
            this.lvProviders.BackColorAlternating = System.Drawing.Color.Empty;
            this.lvProviders.DefaultItemHeight = 20;
            this.lvProviders.FilterStronicowanieObslugaWewnetrzna = false;
            this.lvProviders.FilterTextBox = null;
            this.lvProviders.InactiveColors = false;
            this.lvProviders.Location = new System.Drawing.Point(18, 28);
            this.lvProviders.Name = "lvProviders";
            this.lvProviders.RozmiarStrony = 50;
            this.lvProviders.Size = new System.Drawing.Size(259, 353);
            this.lvProviders.TabIndex = 7;
            this.lvProviders.ToolTipNaCalejKolumnie = false;
            this.lvProviders.VScrollBarValue = 0;
            this.lvProviders.Click += new System.EventHandler(this.lvProviders_Click);
            this.lvProviders.DoubleClick += new System.EventHandler(this.btnDownloadInvoices_Click);
            // 
            // gbProvider
            // 
            this.gbProvider.Controls.Add(this.panelProviderButtons);
            this.gbProvider.Controls.Add(this.lvProviders);
            this.gbProvider.Controls.Add(this.btnDownloadInvoices);
            this.gbProvider.Location = new System.Drawing.Point(12, 12);
            this.gbProvider.Name = "gbProvider";
            this.gbProvider.Size = new System.Drawing.Size(292, 518);
            this.gbProvider.TabIndex = 7;
            this.gbProvider.TabStop = false;
            this.gbProvider.Text = "Wybierz dostawcę";
            // 
            // panelProviderButtons
            // 
            this.panelProviderButtons.Location = new System.Drawing.Point(18, 395);
            this.panelProviderButtons.Name = "panelProviderButtons";
            this.panelProviderButtons.Size = new System.Drawing.Size(259, 75);
            this.panelProviderButtons.TabIndex = 8;
            // 
            // btnDownloadInvoices
            // 
            this.btnDownloadInvoices.Location = new System.Drawing.Point(18, 481);
            this.btnDownloadInvoices.Name = "btnDownloadInvoices";
            this.btnDownloadInvoices.Size = new System.Drawing.Size(259, 23);
            this.btnDownloadInvoices.TabIndex = 4;
            this.btnDownloadInvoices.Text = "Pobierz faktury";
            this.btnDownloadInvoices.UseVisualStyleBackColor = true;
            this.btnDownloadInvoices.Click += new System.EventHandler(this.btnDownloadInvoices_Click);
            // 
            // FMOnlineInvoicesChooseSupplier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 542);
            this.Controls.Add(this.gbProvider);
            this.Name = "FMOnlineInvoicesChooseSupplier";
            this.Text = "Wybierz Dostawce Online";
            this.gbProvider.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
