/*
 * Downloads a chosen supplier's invoices, links their items to articles and imports finished
 * invoices as documents. The combo box lists suppliers with the invoice-download permission, plus
 * the "SelroTro" entry; picking one builds date pickers from its request fields. A download fills
 * those fields from the pickers, fetches the invoices and keeps only those not yet stored. A
 * background worker then looks up each item's article mapping and colours the invoices. Clicking
 * an invoice shows its items, and linking an item stores a mapping that other invoices with the
 * same product pick up. An invoice can be imported only when every item is linked.
 */
using AutoMapper;
using SelroTro.Artykuly;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.ObiektyDanych.Dostawa;
using SelroTro.ObiektyDanych.Ustawienia;
using SelroTro.Ogolne;
using OnlineSuppliers;
using OnlineSuppliers.API;
using OnlineSuppliers.API.Model;
using OnlineSuppliers.Domain;
using OnlineSuppliers.Dto;
using OnlineSuppliers.Structures.Dto;
using OnlineSuppliers.Structures.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OnlineSuppliers.Enums;

namespace SelroTro.Dokumenty
{
    public partial class FmOnlineInvoices : Form
    {
        /// <summary>
        /// Index 0 always holds the "SelroTro" entry, followed by the suppliers from the database.
        /// The combo box is bound directly to this list.
        /// </summary>
        private List<OnlineSupplierViewModel> _onlineSuppliers = new List<OnlineSupplierViewModel>();
        /// <summary>
        /// Maps a product id linked in this session to the prefix-index of the chosen article.
        /// LvArticlesReloadData uses it to fill items that were counted as unlinked during the
        /// check. It is recreated on each download that returns invoices.
        /// </summary>
        private Dictionary<string, string> _newImportedItems;
        /// <summary>
        /// Holds the downloaded invoice numbers that the database reports as not yet stored for the
        /// current supplier. LvInvoicesReloadData removes from _invoices every invoice whose number
        /// is not in this list.
        /// </summary>
        private List<string> _notImportedInvoicesNumbers;
        /// <summary>
        /// Holds product ids for which the check found no article mapping. CheckInvoiceItems skips
        /// any id already here, so a product that appears on several invoices is looked up only
        /// once per download.
        /// </summary>
        private List<string> _notImportedItems;
        /// <summary>
        /// Replaced as a whole by each download. The background worker reads this list and sets
        /// itemsChecked and the link counts on its entries.
        /// </summary>
        private List<OnlineSuppliers.Structures.Dto.OnlineInvoice> _invoices = new List<OnlineSuppliers.Structures.Dto.OnlineInvoice>();
        /// <summary>
        /// Set only by a download. The check, linking and import all use this supplier, even if the
        /// combo box has since changed.
        /// </summary>
        private OnlineSupplierViewModel _currentOnlineSupplier;
        private OnlineSuppliers.Structures.Dto.OnlineInvoice _selectedInvoice;
        private OnlineInvoiceItem _selectedInvoiceItem;
        private BackgroundWorker backgroundWorker;
        private bool isBackgroundWorkerRunning;
        private FmProgressMaly prog_watek = new FmProgressMaly();
        /// <summary>
        /// Built when a supplier is picked in the combo box. Its field names are also the names of
        /// the date pickers, and GetInvoiceRequestMessageFromForm copies the picker values back
        /// into it.
        /// </summary>
        private InvoiceRequestMessage _invoicesRequestMessage;
        private bool IsSelroTroChoosen;

        /// <summary>
        /// Sets up the form in this order: the worker object, the controls, the supplier list with
        /// its combo box binding, the columns of both lists, and finally the worker's event
        /// handlers.
        /// </summary>
        public FmOnlineInvoices()
        {
            backgroundWorker = new BackgroundWorker();
            isBackgroundWorkerRunning = false;
            InitializeComponent();

            btnLink.Enabled = false;
            progressBar.Visible = false;
            progressLabel.Visible = false;


            ZWOnlineSupplierDB dbOnlineSuppliers = new ZWOnlineSupplierDB();

            _onlineSuppliers.Add(new OnlineSupplierViewModel()
            {
                kontr_id = 0,
                shortName = "SelroTro",
            });

            // AutoMapper turns the database rows into view models. The permission filter is the
            // download-invoices action value cast to short.
            _onlineSuppliers.AddRange(Mapper.Map<List<OnlineSupplierViewModel>>(dbOnlineSuppliers.GetListOfSuppliersByActionPermission((short)TypeOfPermissionAction.PobieranieFaktur).ToList()));

            LoadSelectComboBoxSupplier();

            LvInvoicesLoadColumns();
            LvArticlesLoadColumns();
            InitializeBackgroundWorker();
        }

        private void LoadSelectComboBoxSupplier()
        {
            // ValueMember and DisplayMember name properties of OnlineSupplierViewModel, so they
            // must match its kontr_id and shortName members.
            comboProvidersList.DataSource = new BindingSource(_onlineSuppliers, null);
            comboProvidersList.ValueMember = "kontr_id";
            comboProvidersList.DisplayMember = "shortName";
        }

        /// <summary>
        /// Copies each date picker's text, formatted with that field's custom format, into the
        /// request field of the same name. This relies on the pickers having been named after the
        /// fields of the current _invoicesRequestMessage.
        /// </summary>
        private void GetInvoiceRequestMessageFromForm()
        {
            foreach (var control in panelProviderButtons.Controls.OfType<DateTimePicker>().ToList())
            {
                _invoicesRequestMessage.Fields.Where(f => f.Name == control.Name).FirstOrDefault().Value = control.Text;
            }
        }

        #region invoices list
        private void LvInvoicesLoadColumns()
        {
            lvInvoices.BeginUpdate();
            lvInvoices.Columns.Clear();

            lvInvoices.Columns.Add("Faktura dostawcy", 110, SortDataType.STRING);
            lvInvoices.Columns.Add("Data wystawienia", 110, SortDataType.STRING);
            lvInvoices.Columns.Add("Netto PLN", 100, SortDataType.STRING);

            lvInvoices.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the invoice rows and prunes _invoices in the same pass. Walking backwards lets
        /// RemoveAt run without shifting indexes that have not been visited yet, and the rows come
        /// out in reverse download order. Example: _invoices [A, B, C] with B already stored gives
        /// rows C, A, and _invoices becomes [A, C].
        /// </summary>
        private void LvInvoicesReloadData()
        {
            lvInvoices.BeginUpdate();
            lvInvoices.Items.Clear();

            for (int invoiceIndex = _invoices.Count - 1; invoiceIndex >= 0; invoiceIndex--)
            {
                var invoice = _invoices.ElementAt(invoiceIndex);
                if (_notImportedInvoicesNumbers.Any(notImported => notImported.Equals(invoice.number)))
                {
                    ContainerListViewItem newItem = lvInvoices.Items.Add("");
                    newItem.SubItems[0].Text = invoice.number.ToString();
                    newItem.SubItems[1].Text = invoice.dateIssue.Date.ToString("yyyy-MM-dd");
                    newItem.SubItems[2].Text = invoice.valueExcludeTax.ToString();

                    newItem.Tag = invoice;
                    // Only checked invoices get a colour: green when every item is linked, red
                    // otherwise. Unchecked ones keep the default colour.
                    if (invoice.itemsChecked)
                    {
                        newItem.ForeColor = invoice.allItemsLinked ? Color.Green : Color.Red;
                    }
                }
                else
                {
                    _invoices.RemoveAt(invoiceIndex);
                }
            }

            lvInvoices.EndUpdate();
        }

        #endregion

        #region invoice items
        /// <summary>
        /// Called once, from the constructor. WorkerReportsProgress must be true, or ReportProgress
        /// throws InvalidOperationException.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            backgroundWorker.WorkerReportsProgress = true;
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // RunWorkerAsync throws while the worker is busy, so its callers check IsBusy first.
            // This flag is set inside DoWork, so it only guards runs that start after this one
            // has already begun.
            if (isBackgroundWorkerRunning)
                return;

            BackgroundWorker worker = sender as BackgroundWorker;
            isBackgroundWorkerRunning = true;

            // Progress is measured over invoices, not items. With 4 invoices it reports 25, 50, 75
            // and 100.
            int index = 0;
            int count = _invoices.Count();
            if (count > 0)
            {
                for (int invoiceIndex = count - 1; invoiceIndex >= 0; invoiceIndex--)
                {
                    var invoice = _invoices.ElementAt(invoiceIndex);
                    CheckInvoiceItems(invoice, worker, e);

                    // The flag is set after the check so that the reload in ProgressChanged
                    // colours this invoice with its final link state.
                    invoice.itemsChecked = true;
                    index++;
                    backgroundWorker.ReportProgress((index * 100) / count);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. After an error the list is still reloaded, so invoices checked
        /// before the failure keep their colours. The running flag is cleared in every case.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                LvInvoicesReloadData();
                progressBar.Visible = false;
                progressLabel.Text = e.Error == null ? "                  ...Sprawdzanie pozycji zakończone." : "Błąd przy sprawdzaniu pozycji.";
            }
            isBackgroundWorkerRunning = false;
        }

        /// <summary>
        /// Rebuilds the whole invoice list at each step so that each invoice changes colour as soon
        /// as it has been checked. With n invoices the list is rebuilt n times.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
            LvInvoicesReloadData();
        }

        /// <summary>
        /// Starts numberOfNotLinkedItems at the item count and decrements it for each item counted
        /// as linked. Items whose id is already in _notImportedItems stay counted as unlinked.
        /// Example: 3 items, 2 mapped and 1 not gives 1 and allItemsLinked false. For the one
        /// supplier interface singled out below, every item not skipped counts as linked whatever
        /// the lookup returns.
        /// </summary>
        private void CheckInvoiceItems(OnlineSuppliers.Structures.Dto.OnlineInvoice invoice, BackgroundWorker worker, DoWorkEventArgs e)
        {
            ZWOnlineArticlesDB dbOnlineArticles = new ZWOnlineArticlesDB();
            invoice.allItemsLinked = false;
            invoice.numberOfNotLinkedItems = invoice.invoiceItems.Count();
            SimplePBRArticleViewModel pbrArticle;

            foreach (OnlineInvoiceItem item in invoice.invoiceItems)
            {
                if (!_notImportedItems.Contains(item.productId))
                {
                    // Looks up the article mapped to the supplier's product id.
                    pbrArticle = Mapper.Map<SimplePBRArticleViewModel>(dbOnlineArticles.GetPBRSimpleArticleByOnlineSupplierSymbol(item.productId));
                    if (pbrArticle == null && _currentOnlineSupplier.interfejs_id != (short)SupplierInterfaces.Stihl)
                    {
                        _notImportedItems.Add(item.productId);
                    }
                    else
                    {
                        invoice.numberOfNotLinkedItems--;
                        item.isLinked = true;

                        //Dodanie indeksu i id powiązanego artykułu z programu PBR
                        if (_currentOnlineSupplier.interfejs_id != (short) SupplierInterfaces.Stihl)
                        {
                            item.pbrPrefixIndex = pbrArticle.PrefixIndex;
                        }
                        if (_currentOnlineSupplier.interfejs_id != (short) SupplierInterfaces.Stihl)
                        {
                            item.pbrArticleId = pbrArticle.Id;
                        }
                        else
                        {
                            // For this interface the prefix-index comes from the downloaded item
                            // itself. The article id is then looked up by that prefix-index.
                            var dbArticle = Mapper.Map<SimplePBRArticleViewModel>(dbOnlineArticles.GetPBRSimpleArticle(item.pbrPrefixIndex));
                            item.pbrArticleId = dbArticle.Id;
                        }
                    }
                }
            }

            invoice.allItemsLinked = invoice.numberOfNotLinkedItems == 0;
        }
        #endregion

        #region invoice items list
        private void LvArticlesLoadColumns()
        {
            lvArticles.BeginUpdate();
            lvArticles.Columns.Clear();

            lvArticles.Columns.Add("Numer", 100, SortDataType.STRING);
            lvArticles.Columns.Add("Prefiks | Indeks", 100, SortDataType.STRING);
            lvArticles.Columns.Add("Nazwa", 250, SortDataType.STRING);
            lvArticles.Columns.Add("Ilość", 50, SortDataType.STRING);
            lvArticles.Columns.Add("Netto PLN", 100, SortDataType.STRING);

            lvArticles.EndUpdate();
        }

        /// <summary>
        /// Clears the selected item because the rows are rebuilt. Items appear only after the
        /// invoice has been checked. An item not yet flagged as linked whose id has left
        /// _notImportedItems was linked in this session, for example on another invoice with the
        /// same product. It is filled from _newImportedItems and counted down here, which can turn
        /// the invoice green.
        /// </summary>
        private void LvArticlesReloadData()
        {
            _selectedInvoiceItem = null;
            lvArticles.Items.Clear();

            if (_selectedInvoice != null && _selectedInvoice.itemsChecked)
            {
                foreach (OnlineInvoiceItem item in _selectedInvoice.invoiceItems)
                {
                    ContainerListViewItem newItem = lvArticles.Items.Add("");

                    if (item.isLinked)
                    {
                        newItem.ForeColor = Color.Green;
                    }
                    else
                    {
                        if (!_notImportedItems.Contains(item.productId))
                        {
                            var dbOnlineArticles = new ZWOnlineArticlesDB();
                            newItem.ForeColor = Color.Green;

                            string newArticlePrefixIndex;
                            _newImportedItems.TryGetValue(item.productId, out newArticlePrefixIndex);

                            var dbArticle = Mapper.Map<SimplePBRArticleViewModel>(dbOnlineArticles.GetPBRSimpleArticle(newArticlePrefixIndex));
                            item.pbrPrefixIndex = dbArticle.PrefixIndex;
                            item.pbrArticleId = dbArticle.Id;
                            item.isLinked = true;

                            _selectedInvoice.numberOfNotLinkedItems--;
                            _selectedInvoice.allItemsLinked = (_selectedInvoice.numberOfNotLinkedItems == 0);
                        }
                        else
                        {
                            newItem.ForeColor = Color.Red;
                        }
                    }

                    newItem.SubItems[0].Text = item.productId.ToString();
                    newItem.SubItems[1].Text = item.pbrPrefixIndex != null ? item.pbrPrefixIndex.ToString() : "";
                    newItem.SubItems[2].Text = item.productName.ToString();
                    newItem.SubItems[3].Text = item.quantity.ToString();
                    newItem.SubItems[4].Text = item.priceExclTax.ToString();

                    newItem.Tag = item;
                }
            }
        }

        #endregion

        #region events
        /// <summary>
        /// Enables import and disables linking until an item is clicked. Reloading the items can
        /// link more of them, so the row colour is set again afterwards.
        /// </summary>
        private void lvInvoices_Click(object sender, EventArgs e)
        {
            if (lvInvoices.SelectedItems[0] != null)
            {
                btnImportInvoices.Enabled = true;
                btnLink.Enabled = false;

                _selectedInvoice = (OnlineSuppliers.Structures.Dto.OnlineInvoice)lvInvoices.SelectedItems[0].Tag;
                _selectedInvoiceItem = null;
                LvArticlesReloadData();
                lvInvoices.SelectedItems[0].ForeColor = _selectedInvoice.allItemsLinked ? Color.Green : Color.Red;
            }
        }

        /// <summary>
        /// Import requires every item to be linked. If Save succeeds, the invoice leaves _invoices
        /// and both lists are rebuilt; if it fails, the invoice stays listed. The local prog_watek
        /// hides the field of the same name.
        /// </summary>
        private void btnImportInvoices_Click(object sender, EventArgs e)
        {
            var komunikaty = new CLKomunikaty();

            if (_selectedInvoice == null)
            {
                return;
            }

            if (!_selectedInvoice.allItemsLinked)
            {
                komunikaty.Info("Nie wszystkie pozycje faktury są powiązne z artykułami. Proszę powiązać pozycje przed zaimportowaniem faktury.");
                return;
            }

            var prog_watek = new FmProgressMaly();
            prog_watek.Pokaz();

            var dokument = new CLDokumentyOnline(_currentOnlineSupplier.kontr_id, _currentOnlineSupplier.shortName, _selectedInvoice);

            if (dokument.Save())
            {
                _invoices.Remove(_selectedInvoice);
                _selectedInvoice = null;
                _selectedInvoiceItem = null;
                LvArticlesReloadData();
                LvInvoicesReloadData();
            }
            else
            {
                prog_watek.Zamknij();
                komunikaty.Blad("Import faktury nie powiódł się.");
                return;
            }

            prog_watek.Zamknij();
        }

        /// <summary>
        /// Remembers the clicked item for btnLink_Click and enables the link button.
        /// </summary>
        private void lvArticles_Click(object sender, EventArgs e)
        {
            if (lvArticles.SelectedItems[0] != null)
            {
                _selectedInvoiceItem = (OnlineInvoiceItem)lvArticles.SelectedItems[0].Tag;
                btnLink.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the article picker in selection mode and, on OK, stores a mapping from the
        /// supplier's article symbol to the chosen article. An already linked item gets its mapping
        /// updated and its dictionary entry overwritten, and its count stays the same. An unlinked
        /// item gets a new mapping and a dictionary entry (Add throws if the key already exists),
        /// and its invoice's count drops by one. It also leaves _notImportedItems, so other
        /// invoices with that product link it on reload.
        /// </summary>
        private void btnLink_Click(object sender, EventArgs e)
        {
            if (!btnLinkValidation())
            {
                return;
            }

            var fmArtykuly = new FmArtykuly(new Object());
            fmArtykuly.Wybor_Enter = true;

            if (fmArtykuly.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            CLArtykul selectedArticle = fmArtykuly.ZwrocWybranyArtykul();

            var dbOnlineArticles = new ZWOnlineArticlesDB();

            // The mapping is keyed by this symbol, which the helper derives from the item and the
            // supplier interface, rather than by productId.
            string articleSymbol = OnlineSuppliers.Dto.OnlineSuppliersHelper.GetArticleSymbol(_selectedInvoiceItem, (SupplierInterfaces) _currentOnlineSupplier.interfejs_id);

            if (_selectedInvoiceItem.isLinked)
            {
                dbOnlineArticles.UpdateSupplierArticleIdMapping(_currentOnlineSupplier.kontr_id, selectedArticle.Art_id, articleSymbol);

                _newImportedItems[_selectedInvoiceItem.productId] = selectedArticle.PrefiksIndeks;
            }
            else
            {
                dbOnlineArticles.SaveSupplierArticleIdMapping(_currentOnlineSupplier.kontr_id, selectedArticle.Art_id, articleSymbol);
                _newImportedItems.Add(_selectedInvoiceItem.productId, selectedArticle.PrefiksIndeks);
                _selectedInvoice.numberOfNotLinkedItems--;
                _selectedInvoice.allItemsLinked = (_selectedInvoice.numberOfNotLinkedItems == 0);
                _notImportedItems.Remove(_selectedInvoiceItem.productId);
            }

            _selectedInvoiceItem.pbrArticleId = selectedArticle.Art_id;
            _selectedInvoiceItem.pbrPrefixIndex = selectedArticle.PrefiksIndeks;
            _selectedInvoiceItem.isLinked = true;

            // Cleared so that the next link needs a new item click. LvArticlesReloadData clears it
            // as well.
            _selectedInvoiceItem = null;

            LvArticlesReloadData();
            LvInvoicesReloadData();
        }

        #endregion

        #region other

        private void progressLabel_Click(object sender, EventArgs e)
        {
            progressBar.Visible = true;
            progressLabel.Visible = true;
            progressLabel.Text = "...Trwa sprawdzanie pozycji. Proszę czekać.";

            // Clicking the progress label starts the item check again by hand, unless it is
            // still running. Before any download _invoices is empty.
            if (!backgroundWorker.IsBusy) backgroundWorker.RunWorkerAsync();
        }

        #endregion

        #region validation

        /// <summary>
        /// Fails, with a message, when no item has been clicked since the last reload.
        /// </summary>
        private bool btnLinkValidation()
        {
            CLKomunikaty komunikaty = new CLKomunikaty();
            if (_selectedInvoiceItem == null)
            {
                komunikaty.Blad("Proszę wybrać pozycje.");
                return false;
            }
             return true;
        }

        #endregion

        private void comboProvidersList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboSupplier = ((OnlineSupplierViewModel)comboProvidersList.SelectedItem);

            // kontr_id 0 is the "SelroTro" entry added in the constructor. It has no request
            // fields, so the panel is left empty.
            if (comboSupplier.kontr_id == 0)
            {
                panelProviderButtons.Controls.Clear();
                return;
            }

            var onlineSuppliersService = new OnlineSupplierService();

            // Replaces the request message even though _currentOnlineSupplier keeps its value
            // until the next download.
            _invoicesRequestMessage = onlineSuppliersService.GetInvoicesRequestMessage(comboSupplier.kontr_id);

            panelProviderButtons.Controls.Clear();

            // Each field takes 200 pixels: its label at x, its picker at x+80. Two fields put the
            // labels at 0 and 200 and the pickers at 80 and 280.
            var x = 0;
            foreach (var field in _invoicesRequestMessage.Fields)
            {
                Label lbl = new Label();
                lbl.Name = "label" + field.Name;
                lbl.Text = field.Label;
                lbl.Width = 75;
                lbl.Location = new Point(x, 2);
                x += 80;

                DateTimePicker dtp = new DateTimePicker();
                dtp.Name = field.Name;
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = field.Format;
                dtp.ShowUpDown = true;
                dtp.Width = 100;
                dtp.Location = new Point(x, 0);


                panelProviderButtons.Controls.Add(lbl);
                panelProviderButtons.Controls.Add(dtp);
                x += 120;
            }
        }

        private void btnDownloadInvoices_Click(object sender, EventArgs e)
        {
            var komunikaty = new CLKomunikaty();

            var prog_watek = new FmProgressMaly();

            if (comboProvidersList.SelectedItem == null)
            {
                komunikaty.Uwaga("Proszę wybrać dostawcę.");
                return;
            }
            // The running item check reads the current supplier and invoices, so no new download
            // replaces them until it ends.
            if (backgroundWorker.IsBusy)
            {
                komunikaty.Uwaga("Trwa sprawdzanie pozycji. Proszę czekać.");
                return;
            }

            var onlineSuppliersService = new OnlineSupplierService();
            _currentOnlineSupplier = ((OnlineSupplierViewModel)comboProvidersList.SelectedItem);

            // Only suppliers other than "SelroTro" go through the picker fields and server-side
            // validation.
            if (_currentOnlineSupplier.kontr_id != 0)
            {
                GetInvoiceRequestMessageFromForm();
                var result = onlineSuppliersService.ValidateInvoicesRequestMessage(_currentOnlineSupplier.kontr_id, _invoicesRequestMessage);
                if (result.isSuccessful == false)
                {
                    komunikaty.Uwaga(result.resultText);
                    return;
                }
            }
            else
            {
                // The "SelroTro" entry closes this window with DialogResult.OK, and IsSelroTro()
                // reports true so the caller can start the older download.
                if (komunikaty.PytanieDomNie("Wybrany dostawca korzysta z starszej wersji pobierania faktur. Obecne okno zostanie zamknięte. Czy kontynuować?").Equals(DialogResult.Yes))
                {
                    IsSelroTroChoosen = true;
                    this.DialogResult = DialogResult.OK;
                }

                return;
            }

            prog_watek.Pokaz();
            progressLabel.Visible = true;
            progressLabel.Text = "...Trwa pobieranie faktur. Proszę czekać.";

            // Runs on the UI thread and blocks it until the supplier replies. A null result is
            // treated as a connection error.
            _invoices = onlineSuppliersService.GetSupplierInvoices(_currentOnlineSupplier.kontr_id, _invoicesRequestMessage);

            prog_watek.Zamknij();

            var dbOnlineInvoices = new ZWOnlineInvoicesDB();

            if (_invoices == null)
            {
                komunikaty.Blad("Wystąpił błąd przy połączeniu z dostawcą. ");
                progressLabel.Text = "Błąd w połączeniu z dostawcą.";
                progressBar.Visible = false;
                btnLink.Enabled = false;
                btnImportInvoices.Enabled = false;
                _invoices = new List<OnlineSuppliers.Structures.Dto.OnlineInvoice>();
                LvInvoicesReloadData();
                return;
            }

            // With no invoices the reload only clears the list, so the lists of not-imported
            // numbers and items keep their previous contents.
            if (_invoices.Count() <= 0)
            {
                komunikaty.Info("Brak faktur w systemie dostawcy.");
                progressLabel.Text = "Brak faktur w systemie dostawcy.";
                progressBar.Visible = false;
                btnLink.Enabled = false;
                btnImportInvoices.Enabled = false;
                LvInvoicesReloadData();
                return;
            }

            // Asks the database which downloaded numbers are missing for this supplier. The reload
            // below then drops every invoice whose number is not returned.
            _notImportedInvoicesNumbers = dbOnlineInvoices.GetInvoicesNotExistingInDatabase(_invoices.Select(
                    invoice => invoice.number).ToList(), _currentOnlineSupplier.kontr_id);

            // Starting fresh per download means links made during an earlier download are found
            // through the database mappings, not through these lists.
            _notImportedItems = new List<string>();
            _newImportedItems = new Dictionary<string, string>();

            btnDownloadInvoices.Enabled = true;
            btnLink.Enabled = true;

            LvInvoicesReloadData();

            progressLabel.Text = "...Trwa sprawdzanie pozycji. Proszę czekać.";
            // The rows are filled first, and the worker then colours them as it goes. IsBusy was
            // already checked above.
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Meaningful after the form closes with DialogResult.OK: true means the "SelroTro" entry
        /// was confirmed.
        /// </summary>
        public bool IsSelroTro()
        {
            return IsSelroTroChoosen;
        }
    }
}
