/*
 * Base form for pick-from-list dialogs: subclasses fill lvLista through DodajWiersz and set
 * TrybWyboru, and all three pick gestures go to Wybierz. Wybierz closes the modal dialog with OK
 * only when a selected row carries an object, which is then read back through WybranyObiekt.
 * Anuluj or Escape closes the dialog with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Okno listy, z której w trybie wyboru wskazany wiersz wybiera się klawiszem Enter,
    /// podwójnym kliknięciem albo przyciskiem Wybierz.
    /// </summary>
    public class FmWybor : Form
    {
        protected ContainerListView lvLista = new ContainerListView();
        protected bool TrybWyboru;

        public FmWybor(string tytul)
        {
            Text = tytul;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 400);

            Button btnWybierz = new Button { Text = "Wybierz", Dock = DockStyle.Right, Width = 100 };
            Button btnAnuluj = new Button { Text = "Anuluj", Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.Cancel };
            Panel panelDol = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            panelDol.Controls.Add(btnWybierz);
            panelDol.Controls.Add(btnAnuluj);

            lvLista.Dock = DockStyle.Fill;
            // The list is added before the bottom panel because docking is laid out from the last
            // added control, so the panel takes the bottom strip first and the list fills what
            // remains.
            Controls.Add(lvLista);
            Controls.Add(panelDol);
            CancelButton = btnAnuluj;

            btnWybierz.Click += Wybierz;
            lvLista.DoubleClick += Wybierz;
            lvLista.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Wybierz(s, e); };
        }

        /// <summary>
        /// Wiersz listy z obiektem do wyboru i tekstami jego dwóch kolumn.
        /// </summary>
        protected void DodajWiersz(object obiekt, int id, string tekst, string tekstDrugiejKolumny)
        {
            ContainerListViewItem item = lvLista.Items.Add(tekst);
            item.Id = id;
            item.SubItems[1].Text = tekstDrugiejKolumny;
            item.Tag = obiekt;
        }

        protected object WybranyObiekt
        {
            get { return lvLista.SelectedItems[0] == null ? null : lvLista.SelectedItems[0].Tag; }
        }

        private void Wybierz(object sender, EventArgs e)
        {
            // With TrybWyboru false the pick gestures do nothing, so the form acts as a plain
            // browsing list.
            if (TrybWyboru && WybranyObiekt != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
