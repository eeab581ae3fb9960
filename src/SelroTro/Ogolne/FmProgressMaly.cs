/*
 * Fixed-size, screen-centred tool window whose only content is a static waiting label; Pokaz shows
 * it around a long operation and Zamknij removes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Małe okno informujące o trwającej operacji.
    /// </summary>
    public class FmProgressMaly : Form
    {
        public FmProgressMaly()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 50);
            Text = "SelroTro";
            Controls.Add(new Label { Text = "Proszę czekać...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        public void Pokaz()
        {
            Show();
            // Show alone paints on a later message pump; Refresh paints now, so the label is
            // visible even if the caller then blocks the UI thread.
            Refresh();
        }

        public void Zamknij()
        {
            Close();
        }
    }
}
