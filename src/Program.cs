using System;
using System.Windows.Forms;

namespace TorsaRel
{
    static class Program
    {
        /// <summary>
        /// The arguments go to PdfCreator: the path of the printed TIFF and an optional document name.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
