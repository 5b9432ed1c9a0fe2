using System.Drawing;
using System.Windows.Forms;

namespace IptvPlayer
{
    /// <summary>
    /// Shown by Program while Form1 is built.
    /// </summary>
    public class LoadingForm : Form
    {
        public LoadingForm()
        {
            // With no border there is no title bar or close button, so only the label shows,
            // centred on screen.
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 100);
            Controls.Add(new Label { Text = "Yükleniyor...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
