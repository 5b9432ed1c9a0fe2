using System;
using System.Windows.Forms;

namespace IptvPlayer
{
    internal static class Program
    {
        /// <summary>
        /// Arguments: server URL, user name, password. The loading form shows while Form1 is built;
        /// Form1_Load closes it through Tag.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Kullanım: IptvPlayer.exe <sunucu-url> <kullanıcı-adı> <şifre>");
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var loadingForm = new LoadingForm();
            loadingForm.Show();
            Application.DoEvents();
            var form = new Form1(args[0], args[1], args[2]) { Tag = loadingForm };
            Application.Run(form);
        }
    }
}
