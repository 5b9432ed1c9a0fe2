using System.Windows.Forms;

namespace IptvPlayer
{
    /// <summary>
    /// Form1_Load shows one hidden; nothing gives it content.
    /// </summary>
    public class WebForm : Form
    {
    }
}
