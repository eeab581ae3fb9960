/*
 * Shows the contractors set up as online suppliers in a list view and lets the user add, edit and
 * delete them and change their automatic-order priority. Each action opens a new
 * ZWOnlineSupplierDB and then rebuilds the list with ReloadListView, which also recomputes
 * CurrentHigherPriority, the next free priority handed to the supplier editor. Edit and delete
 * then call SynchronizeSuppliers, which renumbers automatic-order priorities to 1..n in their
 * current order. The two arrow buttons swap the stored priorities of adjacent rows, so they depend
 * on the row order that ReloadListView produces.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelroTro.ModulBazowy;
using SelroTro.Ogolne;
using SelroTro.Komponenty.TreeList;
using OnlineSuppliers.API;
using OnlineSuppliers.API.Model;
using SelroTro.ObiektyDanych;
using OnlineSuppliers.Structures.Models;
using SelroTro.Kontrahenci;
using AutoMapper;

namespace OnlineSuppliers.GUI
{
    public partial class FMOnlineSuppliers : FmModulBazowy
    {
        #region Zmienne prywatne

        /// <summary>
        /// One above the highest automatic-order priority among enabled suppliers, or 1 when none
        /// has a priority; for example, priorities 1, 2 and 5 give 6.
        /// </summary>
        private int CurrentHigherPriority;

        #endregion


        #region Konstruktor

        /// <summary>
        /// Sets only the module metadata through KonstruktorModulu; the controls are built by the
        /// overload that takes an object.
        /// </summary>
        public FMOnlineSuppliers()
        {
            KonstruktorModulu();
        }

        /// <summary>
        /// Builds the controls; the argument is not used.
        /// </summary>
        public FMOnlineSuppliers(object o)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the descriptors inherited from FmModulBazowy: name and description come from text
        /// resources, and version, module type, code and icon are fixed.
        /// </summary>
        void KonstruktorModulu()
        {
            Nazwa = Teksty.ZwrocTekst(2300);
            Opis = Teksty.ZwrocTekst(2301);
            Wersja = "1.0";
        Instalacja = true;
            TypModulu = "Administracja";
            Kod = "DON";
            Ikona = (Icon)ListaIkon["Dokumenty"];
        }

        #endregion
        #region Zachowania EVENTOWE

        /// <summary>
        /// Dodawanie nowego dostawcy
        /// </summary>
        private void btnAddProvider_Click(object sender, EventArgs e)
        {
            // The user first picks a contractor in FmWyborKontr; leaving that dialog with anything
            // but OK adds nothing.
            CLKontrahent selectedClient = null;
            FmWyborKontr wyborKontr = new FmWyborKontr(0);
            if (wyborKontr.ShowDialog() == DialogResult.OK)
            {
                selectedClient = wyborKontr.ZwrocWybranegoKontrahenta();

                // Existing settings for the contractor decide whether the overwrite question is
                // asked.
                bool checkResult = new ZWOnlineSupplierDB().CheckIfContractorIsOnlineSupplier(selectedClient.Kontr_id);

                if (checkResult)
                {
                    if (MessageBox.Show("Wybrany kontrahent ma już zdefiniowany interfejs dostawcy online, czy chcesz nadpisać istniejące ustawienia?", "Informacja", MessageBoxButtons.YesNo)
                        == DialogResult.Yes)
                    {
                        // Answering Yes removes the stored settings before the form opens;
                        // answering No keeps them, and no form opens.
                        new ZWOnlineSupplierDB().DeleteSupplierByContractorId(selectedClient.Kontr_id);
                    }
                    else return;
                }

               

                // Passing CurrentHigherPriority offers the new supplier the slot after the current
                // highest, e.g. 4 when the top priority is 3.
                FMOnlineSupplier providerform = new FMOnlineSupplier(selectedClient, CurrentHigherPriority);
                if (providerform.ShowDialog() == DialogResult.OK)
                {
                    ReloadListView();
                }
                // Reloads whatever the dialog returns, so the list also reflects settings removed
                // by an overwrite that was then cancelled.
                ReloadListView();
            }
        }

        /// <summary>
        /// Edycja wybranego dostawcy
        /// </summary>
        private void btnEditProvider_Click(object sender, EventArgs e)
        {
            // Also runs on a list double-click. Row Ids hold contractor ids, so GetSupplier is
            // looked up by contractor.
            if (!ValidateIfProviderSelected()) return;

            ZWOnlineSupplierDB db = new ZWOnlineSupplierDB();

            OnlineSupplierViewModel provider =
                    Mapper.Map<OnlineSupplierViewModel>(db.GetSupplier(lvProviders.SelectedItems[0].Id));

            FMOnlineSupplier providerform =
                new FMOnlineSupplier(CLKontrahent.ZaladujKontrahenta(provider.kontr_id), provider, CurrentHigherPriority);

            providerform.ShowDialog();
            // Renumbers after the dialog closes, whatever it returned, so switching automatic
            // ordering on or off leaves no gap; priorities 1, 3, 4 become 1, 2, 3.
            SynchronizeSuppliers();

            ReloadListView();
        }

        /// <summary>
        /// Usunięcie wybranego dostawcy
        /// </summary>
        private void btnDeleteProvider_Click(object sender, EventArgs e)
        {
            if (!ValidateIfProviderSelected()) return;

            ZWOnlineSupplierDB db = new ZWOnlineSupplierDB();

            // Deletes by contractor id taken from the row; SynchronizeSuppliers then closes the
            // gap the deleted priority leaves.
            db.DeleteSupplier(lvProviders.SelectedItems[0].Id);
            SynchronizeSuppliers();
            ReloadListView();
        }

        private void btnSelectProvider_Click(object sender, EventArgs e)
        {
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        void FMOnlineSuppliers_Load(object sender, EventArgs e)
        {
            // Columns must exist before the rows are filled, because ReloadListView writes
            // sub-items by index 0 to 11.
            LoadColumns();
            ReloadListView();
        }
        #endregion
        #region Metody

        /// <summary>
        /// Sprawdzenie, czy wybrano dostawcę
        /// </summary>
        /// <returns>true/false</returns>
        bool ValidateIfProviderSelected()
        {
            // A null first selection counts as no selection: a warning is shown and false tells
            // the caller to stop.
            if (lvProviders.SelectedItems[0] == null)
            {

                new CLKomunikaty().Uwaga("Proszę wybrać dostawcę.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Dodawanie kolumn do ListView
        /// </summary>
        void LoadColumns()
        {
            // Column order fixes the sub-item indexes used in ReloadListView. Clearing first means
            // a second call does not duplicate columns, and BeginUpdate/EndUpdate batch the
            // redraw.
            lvProviders.BeginUpdate();
            lvProviders.Columns.Clear();
            lvProviders.Columns.Add("Kontrahent", 300, SortDataType.AsText); //0
            lvProviders.Columns.Add("Dostawca", 120, SortDataType.AsText);
            lvProviders.Columns.Add("Sprawdź Stan/Cenę", 120, SortDataType.AsText);
            lvProviders.Columns.Add("Pobierz dokumenty", 120, SortDataType.AsText);
            lvProviders.Columns.Add("Wyślij zamówienie", 120, SortDataType.AsText);
            lvProviders.Columns.Add("Zamówienia automatyczne", 120, SortDataType.AsText);
            lvProviders.Columns.Add("Priorytet", 120, SortDataType.AsText);
            lvProviders.Columns.Add(Teksty.ZwrocTekst(2307), 120, SortDataType.AsText);
            lvProviders.Columns.Add("URL", 120, SortDataType.AsText);
            lvProviders.Columns.Add("Nazwa pliku", 120, SortDataType.AsText);
            lvProviders.Columns.Add("Login", 120, SortDataType.AsText);
            lvProviders.Columns.Add("Hasło", 120, SortDataType.AsText);
            lvProviders.EndUpdate();
        }

        /// <summary>
        /// Przeładowanie zawartosci ListView
        /// </summary>
        void ReloadListView()
        {
            // Maps interface id to interface name for the second column.
            Dictionary<int, string> interfejsyDostawcy = new ZWOnlineSupplierDB().GetSuppliersInterfacesDictionary();

            lvProviders.Items.Clear();

            OnlineSupplierDTO[] providers = new ZWOnlineSupplierDB().GetListOfSuppliers();

            // Max over nullable ints skips nulls and returns null when nothing is left, which the
            // next line turns into 1.
            int? maxPriority = providers.Where(x => x.isOrderAutomaticallyEnabled).Select(x => x.orderAutomaticallyPriority).Max();

            CurrentHigherPriority = maxPriority.HasValue ? maxPriority.Value + 1 : 1;


            // Enabled suppliers come first (true sorts above false when descending), then by
            // ascending priority, with null priorities before any value. The arrow handlers rely
            // on this order so that neighbouring enabled rows are neighbours in priority.
            foreach (OnlineSupplierDTO provider in providers.OrderByDescending(x => x.isOrderAutomaticallyEnabled).ThenBy(x => x.orderAutomaticallyPriority))
            {
                string interfejsName = "";
                // When the id is missing, TryGetValue sets interfejsName to null, so the cell
                // shows no name.
                interfejsyDostawcy.TryGetValue(provider.interfejs_id, out interfejsName);

                // The item Id holds the contractor id; every handler uses it to fetch the supplier
                // from the database.
                ContainerListViewItem item = lvProviders.Items.Add("");
                item.Id = provider.kontr_id;
                item.SubItems[0].Text = provider.name;
                item.SubItems[1].Text = interfejsName;
                item.SubItems[2].Text = provider.isPriceCheckEnabled ? "TAK" : "NIE";
                item.SubItems[3].Text = provider.isDocumentsDownloadingEnabled ? "TAK" : "NIE";
                item.SubItems[4].Text = provider.isOrderCreateEnabled ? "TAK" : "NIE";
                item.SubItems[5].Text = provider.isOrderAutomaticallyEnabled ? "TAK" : "NIE";
                // The priority is shown only when it is set and automatic ordering is on;
                // otherwise the cell is blank.
                item.SubItems[6].Text = provider.orderAutomaticallyPriority.IsNotEmpty() && provider.isOrderAutomaticallyEnabled ? provider.orderAutomaticallyPriority.ToString() : "";
                item.SubItems[7].Text = provider.isActive ? "TAK" : "NIE";
                item.SubItems[8].Text = provider.getFileUrl;
                item.SubItems[9].Text = provider.getFileName;
                item.SubItems[10].Text = provider.getFileLogin;
                item.SubItems[11].Text = provider.getFilePassword;
            }
        }

        private void priorityUp_Click(object sender, EventArgs e)
        {
            // Moves the selected supplier one place up by swapping its stored priority with the
            // row above. The first row has nothing above it and is left alone. With A at 1 and B
            // at 2, selecting B gives B 1 and A 2.
            ContainerListViewItem selectedProviderItem = lvProviders.SelectedItems[0];
            if (selectedProviderItem == null) return;

            int selectedProviderIndex = lvProviders.Items.IndexOf(selectedProviderItem);

            if (selectedProviderIndex == 0) return;

            ZWOnlineSupplierDB db = new ZWOnlineSupplierDB();

            OnlineSupplierViewModel selectedProvider =
                    Mapper.Map<OnlineSupplierViewModel>(db.GetSupplier(lvProviders.Items[selectedProviderIndex].Id));

            OnlineSupplierViewModel beforeProvider =
                    Mapper.Map<OnlineSupplierViewModel>(db.GetSupplier(lvProviders.Items[selectedProviderIndex - 1].Id));

            // Both must have automatic ordering; because enabled rows come first, this stops an
            // enabled row from swapping with a disabled one.
            if (!selectedProvider.isOrderAutomaticallyEnabled || !beforeProvider.isOrderAutomaticallyEnabled) return;

            int? tempPriority = selectedProvider.orderAutomaticallyPriority;
            selectedProvider.orderAutomaticallyPriority = beforeProvider.orderAutomaticallyPriority;
            beforeProvider.orderAutomaticallyPriority = tempPriority;

            new ZWOnlineSupplierDB().UpdateSupplier(Mapper.Map<OnlineSupplierDTO>(selectedProvider));
            new ZWOnlineSupplierDB().UpdateSupplier(Mapper.Map<OnlineSupplierDTO>(beforeProvider));

            // Reloading re-sorts by the new priorities, so the two rows trade places.
            ReloadListView();

            // The reload cleared the selection, so the moved supplier is selected again by its
            // contractor id.
            lvProviders.SetItemSelected(
                lvProviders.Items.ToList().Where(x => x.Id == selectedProvider.kontr_id).FirstOrDefault(), true);
        }

        private void SynchronizeSuppliers()
        {
            // Renumbers enabled suppliers in their current priority order as 1, 2, 3 and sends
            // them in one call; priorities 2, 5, 9 become 1, 2, 3. OrderBy keeps equal priorities
            // in their listed order.
            var suppliers = new ZWOnlineSupplierDB().GetListOfSuppliers().Where(x => x.isOrderAutomaticallyEnabled).OrderBy(x => x.orderAutomaticallyPriority);
            var suppliersViewModel = new List<OnlinePriorityViewModel>();

            int tempPriority = 1;
            foreach (var supplier in suppliers)
            {
                suppliersViewModel.Add(
                    new OnlinePriorityViewModel { SupplierId = supplier.kontr_id, Priority = tempPriority });
                tempPriority++;
            }

            new ZWOnlineSupplierDB().SynchronizeSuppliersPriority(Mapper.Map<OnlinePriorityDTO[]>(suppliersViewModel));
        }
        private void priorityDown_Click(object sender, EventArgs e)
        {
            // Mirror of priorityUp_Click: swaps with the row below, and the last row is left
            // alone.
            ContainerListViewItem selectedProviderItem = lvProviders.SelectedItems[0];
            if (selectedProviderItem == null) return;

            int selectedProviderIndex = lvProviders.Items.IndexOf(selectedProviderItem);

            if (selectedProviderIndex >= lvProviders.Items.Count - 1) return;

            ZWOnlineSupplierDB db = new ZWOnlineSupplierDB();


            OnlineSupplierViewModel selectedProvider =
                     Mapper.Map<OnlineSupplierViewModel>(db.GetSupplier(lvProviders.Items[selectedProviderIndex].Id));

            OnlineSupplierViewModel afterProvider =
                     Mapper.Map<OnlineSupplierViewModel>(db.GetSupplier(lvProviders.Items[selectedProviderIndex + 1].Id));

            // Same rule as for moving up: both neighbours must have automatic ordering on.
            if (!selectedProvider.isOrderAutomaticallyEnabled || !afterProvider.isOrderAutomaticallyEnabled) return;

            int? tempPriority = selectedProvider.orderAutomaticallyPriority;
            selectedProvider.orderAutomaticallyPriority = afterProvider.orderAutomaticallyPriority;
            afterProvider.orderAutomaticallyPriority = tempPriority;

            new ZWOnlineSupplierDB().UpdateSupplier(Mapper.Map<OnlineSupplierDTO>(selectedProvider));
            new ZWOnlineSupplierDB().UpdateSupplier(Mapper.Map<OnlineSupplierDTO>(afterProvider));

            ReloadListView();

            // Selects the moved supplier again after the reload.
            lvProviders.SetItemSelected(
                         lvProviders.Items.ToList().Where(x => x.Id == selectedProvider.kontr_id).FirstOrDefault(), true);

        }
        #endregion
    }

    public class ProviderModel
	{
        public ProviderModel ()
		{

		}
	}

}
