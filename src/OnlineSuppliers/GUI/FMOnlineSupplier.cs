/*
 * Edits one online-supplier record for a contractor in a WinForms dialog: it lists supplier
 * interfaces from the database, builds one labelled TextBox per visible connection property of the
 * chosen interface, and adds fixed file-download fields beneath them. The connection TextBoxes are
 * named after the interface's properties, so those names are used to fill them from stored JSON,
 * to validate them by their Tag, and to write them back onto a supplier object that is serialized
 * to JSON. _onlineSupplier holds the record being edited, and a non-zero kontr_id selects update
 * over insert on save. Test sends the same JSON to a connection check without saving.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AutoMapper;
using OnlineSuppliers.API;
using OnlineSuppliers.API.Model;
using OnlineSuppliers.Domain;
using OnlineSuppliers.SupplierImplementation;
using OnlineSuppliers.Structures.Dto;
using OnlineSuppliers.Structures.Models;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Kontrahenci;

namespace OnlineSuppliers.GUI
{
    public partial class FMOnlineSupplier : System.Windows.Forms.Form
    {
        /// <summary>
        /// Record being edited; its kontr_id decides edit versus insert mode, and its dos_id is
        /// carried into the saved record because the form has no field for it.
        /// </summary>
        private OnlineSupplierViewModel _onlineSupplier;
        /// <summary>
        /// Contractor whose id and name are written into the saved record; it can be replaced
        /// through the picker opened from labelSelectedProvider.
        /// </summary>
        private SelroTro.ObiektyDanych.CLKontrahent _contractor;

        /// <summary>
        /// Only builds the controls; _onlineSupplier and _contractor stay unset.
        /// </summary>
        public FMOnlineSupplier()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Insert-mode constructor: starts from a fresh view model, keeps the priority passed in,
        /// and hides the priority spinner until automatic ordering is ticked.
        /// </summary>
        public FMOnlineSupplier(CLKontrahent contractor, int priority)
        {
            InitializeComponent();
            // The label stays enabled here so clicking it can open the contractor picker.
            labelSelectedProvider.Enabled = true;
            labelSelectedProvider.Text = contractor.Nazwa;
            _onlineSupplier = new OnlineSupplierViewModel();
            _contractor = contractor;
            showHideOrderAutomaticallyPriority(false);
            _onlineSupplier.orderAutomaticallyPriority = priority;
            orderAutomaticallyPriority.Text = priority.ToString();
        }

        /// <summary>
        /// Edit-mode constructor: works on the given view model, so the priority assignment in the
        /// else branch changes that caller's object.
        /// </summary>
        public FMOnlineSupplier(CLKontrahent contractor, OnlineSupplierViewModel onlineSupplier, int priority)
        {
            InitializeComponent();
            // Disabled so the contractor cannot be changed while editing an existing record.
            labelSelectedProvider.Enabled = false;
            labelSelectedProvider.Text = contractor.Nazwa;
            _onlineSupplier = onlineSupplier;
            _contractor = contractor;

            // With automatic ordering on, the stored priority is shown; otherwise the passed
            // priority replaces it, e.g. stored 0 and priority 3 gives 3 in both the control and
            // the model.
            if (_onlineSupplier.isOrderAutomaticallyEnabled)
            {
                orderAutomaticallyPriority.Text = onlineSupplier.orderAutomaticallyPriority.ToString();
            }
            else
            {
                orderAutomaticallyPriority.Text = priority.ToString();
                _onlineSupplier.orderAutomaticallyPriority = priority;
            }

            showHideOrderAutomaticallyPriority(onlineSupplier.isOrderAutomaticallyEnabled);
        }

        private void FMDodajDostawce_Load(object sender, EventArgs e)
        {
            // Binding the list selects its first item, which raises SelectedIndexChanged and
            // builds that interface's fields before anything else runs.
            comboProvidersList.DataSource = new System.Windows.Forms.BindingSource
                (
                    Mapper.Map<OnlineSupplierInterfaceViewModel[]>(new ZWOnlineSupplierDB().GetSupplierInterfaces()), null
                );
            comboProvidersList.ValueMember = "interfejs_id";
            comboProvidersList.DisplayMember = "visible_name";
            // SelectedValue matches against ValueMember, so it must be set after ValueMember;
            // changing the selection rebuilds the field panel for the stored interface.
            if (_onlineSupplier.kontr_id != 0)
            {
                comboProvidersList.SelectedValue = _onlineSupplier.interfejs_id;
            }
            // Runs after the panel is rebuilt for the stored interface, so the TextBoxes it fills
            // are the right ones.
            if (_onlineSupplier.kontr_id != 0)
            {
                SetProviderDataToForm();
            }
        }

        /// <summary>
        /// Checked is already toggled when Click fires, so the spinner's visibility follows the new
        /// state.
        /// </summary>
        private void cbOrderAutomatically_Click(object sender, EventArgs e)
        {
            showHideOrderAutomaticallyPriority(cbOrderAutomatically.Checked);
        }

        /// <summary>
        /// int.Parse throws if the control's text is not an integer.
        /// </summary>
        private void orderAutomaticallyPriority_Changed(object sender, EventArgs e)
        {
            // Keeps the in-memory value equal to the control's text, which is also what is saved.
            _onlineSupplier.orderAutomaticallyPriority = int.Parse(orderAutomaticallyPriority.Text);
        }

        /// <summary>
        /// Both checks must pass; the interface check runs first, so the settings check never reads
        /// a panel with no interface selected.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (ValidateProviderInterface() && ValidateProviderSettings())
            {
                if (_onlineSupplier.kontr_id != 0) //Edit Mode
                {
                    // GetProviderFromForm reads _onlineSupplier.dos_id before the assignment
                    // replaces _onlineSupplier, so the old id survives.
                    _onlineSupplier = GetProviderFromForm();
                    new ZWOnlineSupplierDB().UpdateSupplier(Mapper.Map<OnlineSupplierDTO>(_onlineSupplier));
                }
                else //Insert Mode
                {
                    _onlineSupplier = GetProviderFromForm();
                    new ZWOnlineSupplierDB().InsertSupplier(Mapper.Map<OnlineSupplierDTO>(_onlineSupplier));
                }
                // The dialog closes only after a save; a failed validation leaves it open with a
                // warning shown.
                Close();
            }
        }

        /// <summary>
        /// Builds the connection JSON exactly as a save would and passes it with the selected
        /// interface id to TestConnection; nothing is written.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            if (ValidateProviderInterface() && ValidateProviderSettings())
            {
                CLKomunikaty messageCenter = new CLKomunikaty();
                OnlineSupplierInterfaceViewModel selectedInterface = (OnlineSupplierInterfaceViewModel)comboProvidersList.SelectedItem;
                string connectionParameters = GetProviderInterfaceFromForm();
                OnlineSupplierActionResult res = new OnlineSupplierService().TestConnection(selectedInterface.interfejs_id, connectionParameters);

                // A successful result is shown as information, any other as a warning, both with
                // the service's text.
                if (res.isSuccessful) messageCenter.Informacja(res.resultText);
                else messageCenter.Uwaga(res.resultText);
            }
        }

        private void btnCloseForm_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The selected contractor changes only when the picker returns OK; the picker is disposed
        /// either way.
        /// </summary>
        private void labelContractor_Click(object sender, EventArgs e)
        {
            FmWyborKontr formContractorsPicker = new FmWyborKontr(0);
            if (formContractorsPicker.ShowDialog() == DialogResult.OK)
            {
                _contractor = formContractorsPicker.ZwrocWybranegoKontrahenta();
                labelSelectedProvider.Text = _contractor.Nazwa;
            }
            formContractorsPicker.Dispose();
        }

        /// <summary>
        /// Rebuilds the connection fields from the selected interface's properties, one row per
        /// property that has a DisplayAttribute whose GroupName is not Invisible.
        /// </summary>
        private void comboProvidersList_SelectedIndexChanged(object sender, EventArgs e)
        {
            PropertyInfo[] supplierConnectPropList = OnlineSupplierInfo.GetSupplierConnectionProps(((OnlineSupplierInterfaceViewModel)comboProvidersList.SelectedItem).name);
            // Clears the old interface's fields first, so that later reads of the panel's
            // TextBoxes see only the current interface's properties. They are disposed; the
            // file-download controls are kept, since SetGetFileControls adds them again.
            foreach (Control c in panelProviderCustomFields.Controls.Cast<Control>().Where(c => !c.Name.Contains("GetFile")).ToList()) c.Dispose();
            panelProviderCustomFields.Controls.Clear();
            int rowNumber = 1;
            foreach (PropertyInfo prop in supplierConnectPropList)
            {
                // Single() throws unless the property has exactly one DisplayAttribute.
                DisplayAttribute display = prop.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().Single();
                if (display.GroupName != "Invisible")
                {
                    Label lb = new Label();
                    lb.Name = "label" + prop.Name;
                    // Required and service-address fields get an asterisk, e.g. a Name of Login in
                    // the Obligatory group shows as Login*:.
                    lb.Text = display.Name + (display.GroupName == "Obligatory" || display.GroupName == "ServiceAdress" ? "*:" : ":");
                    lb.Width = 160;
                    // Rows are 40 pixels apart starting at y 40: three visible properties occupy y
                    // 40, 80 and 120.
                    lb.Location = new System.Drawing.Point(20, 40 * rowNumber);

                    TextBox txtBox = new TextBox();
                    // The TextBox name must equal the property name; filling, validating and
                    // serializing all look fields up by it.
                    txtBox.Name = prop.Name;
                    txtBox.Width = 250;
                    txtBox.Location = new System.Drawing.Point(200, 40 * rowNumber);
                    // The GroupName stored in Tag is what ValidateProviderSettings checks.
                    txtBox.Tag = display.GroupName;

                    panelProviderCustomFields.Controls.Add(lb);
                    panelProviderCustomFields.Controls.Add(txtBox);
                    rowNumber++;
                }
            }

            // rowNumber is one past the last property row, so with three properties the file
            // fields start at row 4, y 160.
            SetGetFileControls(rowNumber);
        }

        /// <summary>
        /// Places the four designer-made file-download rows on consecutive rows, URL, file name,
        /// login, password, e.g. from row 4 at y 160, 200, 240 and 280.
        /// </summary>
        private void SetGetFileControls(int rowNumber)
        {
            lbGetFileUrl.Name = "lbGetFileUrl";
            lbGetFileUrl.Text = "Adres URL pliku:";
            lbGetFileUrl.Width = 160;
            lbGetFileUrl.Location = new System.Drawing.Point(20, 40 * rowNumber);

            rtbGetFileUrl.Name = "rtbGetFileUrl";
            rtbGetFileUrl.Width = 250;
            rtbGetFileUrl.Height = 20;
            rtbGetFileUrl.Location = new System.Drawing.Point(200, 40 * rowNumber);
            // These are RichTextBoxes, not TextBoxes, so the OfType<TextBox> queries skip them:
            // they are neither validated nor serialized into connection data, and travel in their
            // own view-model fields.
            rtbGetFileUrl.BorderStyle = BorderStyle.None;

            rowNumber++;

            lbGetFileName.Name = "lbGetFileName";
            lbGetFileName.Text = "Nazwa pliku:";
            lbGetFileName.Width = 160;
            lbGetFileName.Location = new System.Drawing.Point(20, 40 * rowNumber);

            rtbGetFileName.Name = "rtbGetFileName";
            rtbGetFileName.Width = 250;
            rtbGetFileName.Height = 20;
            rtbGetFileName.Location = new System.Drawing.Point(200, 40 * rowNumber);
            rtbGetFileName.BorderStyle = BorderStyle.None;

            rowNumber++;

            lbGetFileLogin.Name = "lbGetFileLogin";
            lbGetFileLogin.Text = "Login FTP:";
            lbGetFileLogin.Width = 160;
            lbGetFileLogin.Location = new System.Drawing.Point(20, 40 * rowNumber);

            rtbGetFileLogin.Name = "rtbGetFileLogin";
            rtbGetFileLogin.Width = 250;
            rtbGetFileLogin.Height = 20;
            rtbGetFileLogin.Location = new System.Drawing.Point(200, 40 * rowNumber);
            rtbGetFileLogin.BorderStyle = BorderStyle.None;

            rowNumber++;

            lbGetFilePassword.Name = "lbGetFilePassword";
            lbGetFilePassword.Text = "Hasło FTP:";
            lbGetFilePassword.Width = 160;
            lbGetFilePassword.Location = new System.Drawing.Point(20, 40 * rowNumber);

            rtbGetFilePassword.Name = "rtbGetFilePassword";
            rtbGetFilePassword.Width = 250;
            rtbGetFilePassword.Height = 20;
            rtbGetFilePassword.Location = new System.Drawing.Point(200, 40 * rowNumber);
            rtbGetFilePassword.BorderStyle = BorderStyle.None;

            AddGetFileControlsToProvider();
        }

        private void AddGetFileControlsToProvider()
        {
            panelProviderCustomFields.Controls.Add(lbGetFileUrl);
            panelProviderCustomFields.Controls.Add(rtbGetFileUrl);
            panelProviderCustomFields.Controls.Add(lbGetFileName);
            panelProviderCustomFields.Controls.Add(rtbGetFileName);
            panelProviderCustomFields.Controls.Add(lbGetFileLogin);
            panelProviderCustomFields.Controls.Add(rtbGetFileLogin);
            panelProviderCustomFields.Controls.Add(lbGetFilePassword);
            panelProviderCustomFields.Controls.Add(rtbGetFilePassword);
        }

        /// <summary>
        /// Stops at the first failing field and shows one warning: Obligatory fields must be
        /// non-empty, ServiceAdress fields must be absolute well-formed URIs, which an empty one is
        /// not.
        /// </summary>
        private bool ValidateProviderSettings()
        {
            foreach (Control ctrl in panelProviderCustomFields.Controls.OfType<TextBox>().ToList())
            {
                if (ctrl.Tag != null && ctrl.Tag.ToString() == "Obligatory" && string.IsNullOrEmpty(ctrl.Text))
                {
                    CLKomunikaty messageCenter = new CLKomunikaty();
                    messageCenter.Uwaga("Proszę uzupełnić wszystkie wymagane pola formularza.");
                    return false;
                }
                if (ctrl.Tag != null && ctrl.Tag.ToString() == "ServiceAdress" && !Uri.IsWellFormedUriString(ctrl.Text, UriKind.Absolute))
                {
                    CLKomunikaty messageCenter = new CLKomunikaty();
                    messageCenter.Uwaga("Adress serwisu jest nie poprawny.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Guards against an empty interface list and against no selection, which would make the
        /// casts of SelectedItem and SelectedValue fail.
        /// </summary>
        private bool ValidateProviderInterface()
        {
            if (comboProvidersList.Items.Count == 0)
            {
                CLKomunikaty km = new CLKomunikaty();
                km.Uwaga("Brak dostępnych interfejsów.");
                return false;
            }
            if (comboProvidersList.SelectedItem == null)
            {
                CLKomunikaty km = new CLKomunikaty();
                km.Uwaga("Proszę wybrać interfejs dostawcy.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills each connection TextBox from the connection JSON stored for this contractor,
        /// matching JSON keys to TextBox names; a missing key leaves the field empty.
        /// </summary>
        private void SetProviderDataToForm()
        {
            List<TextBox> prop = panelProviderCustomFields.Controls.OfType<TextBox>().ToList();
            JObject conData = JsonConvert.DeserializeObject<JObject>
                                (new ZWOnlineSupplierDB().GetSupplier(_onlineSupplier.kontr_id).connectionData);

            foreach (Control c in prop)
            {
                var val = conData[c.Name];
                c.Text = val == null ? "" : val.ToString();
            }

            // This value equals the one set during Load, so the selection does not change and the
            // fields just filled are not rebuilt.
            comboProvidersList.SelectedValue = _onlineSupplier.interfejs_id;
            cbIsActive.Checked = _onlineSupplier.isActive;
            cbCheckPrice.Checked = _onlineSupplier.isPriceCheckEnabled;
            cbDownloadDocuments.Checked = _onlineSupplier.isDocumentsDownloadingEnabled;
            cbOrders.Checked = _onlineSupplier.isOrderCreateEnabled;
            cbOrderAutomatically.Checked = _onlineSupplier.isOrderAutomaticallyEnabled;
            orderAutomaticallyPriority.Text = _onlineSupplier.orderAutomaticallyPriority.ToString();
            rtbGetFileUrl.Text = _onlineSupplier.getFileUrl;
            rtbGetFileName.Text = _onlineSupplier.getFileName;
            rtbGetFileLogin.Text = _onlineSupplier.getFileLogin;
            rtbGetFilePassword.Text = _onlineSupplier.getFilePassword;
        }

        /// <summary>
        /// Builds a new view model from the controls and the contractor; name comes from the
        /// contractor, not from any form field.
        /// </summary>
        private OnlineSupplierViewModel GetProviderFromForm()
        {
            return new OnlineSupplierViewModel()
            {
                kontr_id = _contractor.Kontr_id,
                interfejs_id = (int)comboProvidersList.SelectedValue,
                name = _contractor.Nazwa,
                isActive = cbIsActive.Checked,
                isPriceCheckEnabled = cbCheckPrice.Checked,
                isDocumentsDownloadingEnabled = cbDownloadDocuments.Checked,
                isOrderCreateEnabled = cbOrders.Checked,
                isOrderAutomaticallyEnabled = cbOrderAutomatically.Checked,
                orderAutomaticallyPriority = int.Parse(orderAutomaticallyPriority.Text),
                connectionData = GetProviderInterfaceFromForm(),
                dos_id = _onlineSupplier.dos_id,
                getFileUrl = rtbGetFileUrl.Text,
                getFileName = rtbGetFileName.Text,
                getFileLogin = rtbGetFileLogin.Text,
                getFilePassword = rtbGetFilePassword.Text
            };
        }

        /// <summary>
        /// Gets a supplier object for the selected interface, sets each property named like a
        /// TextBox to that box's text, and returns the object as JSON; properties without a
        /// TextBox, such as Invisible ones, keep the values the object already had.
        /// </summary>
        private string GetProviderInterfaceFromForm()
        {
            List<TextBox> props = panelProviderCustomFields.Controls.OfType<TextBox>().ToList();
            ISupplier supplier = OnlineSupplierInfo.GetSupplierObject((int)comboProvidersList.SelectedValue);
            Type supplierType = OnlineSupplierInfo.GetSupplierType((int)comboProvidersList.SelectedValue);
            foreach (Control c in props)
            {
                PropertyInfo pInfo = supplierType.GetProperty(c.Name);
                // The property must accept a string, since the raw TextBox text is assigned.
                pInfo.SetValue(supplier, c.Text, null);
            }
            return JsonConvert.SerializeObject(supplier);
        }

        /// <summary>
        /// Shows or hides the priority spinner and its label together.
        /// </summary>
        private void showHideOrderAutomaticallyPriority(bool show)
        {
            if (show)
            {
                orderAutomaticallyPriority.Visible = true;
                orderAutomaticallyLabel.Visible = true;
            }
            else
            {
                orderAutomaticallyPriority.Visible = false;
                orderAutomaticallyLabel.Visible = false;
            }
        }
    }
}
