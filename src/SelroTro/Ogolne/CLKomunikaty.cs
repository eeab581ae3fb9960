/*
 * Thin wrappers over MessageBox.Show that fix the caption and icon for each kind of message. Info
 * only forwards to Informacja. Only PytanieDomNie returns the user's answer; the others show an
 * OK-only box and return nothing.
 */
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Komunikaty programu wyświetlane użytkownikowi w oknach wiadomości.
    /// </summary>
    public class CLKomunikaty
    {
        public void Info(string tresc)
        {
            Informacja(tresc);
        }

        public void Informacja(string tresc)
        {
            MessageBox.Show(tresc, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void Uwaga(string tresc)
        {
            MessageBox.Show(tresc, "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void Blad(string tresc)
        {
            MessageBox.Show(tresc, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Pytanie Tak/Nie, w którym domyślnym przyciskiem jest Nie.
        /// </summary>
        public DialogResult PytanieDomNie(string tresc)
        {
            // Button2 of a Yes/No box is No, so pressing Enter on the default button answers No.
            return MessageBox.Show(tresc, "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }
    }
}
