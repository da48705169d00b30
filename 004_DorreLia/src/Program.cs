using DorreLia.FormsFolder;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace DorreLia
{
    static class Program
    {
        /// <summary>
        /// Application's main entry point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //the constructor for dates that appear in the exam
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ComponentPro.Licensing.PdfViewer.LicenseManager.SetLicenseKey("YOUR-PDFVIEWER-LICENSE-KEY");

            //this bit of code allows for only one instance of the program to run.
            bool createdNew;
            // Holding a named mutex created with initial ownership makes only the first process
            // get createdNew. It is released when the using block ends, after the main form
            // closes.
            using (Mutex mutex = new Mutex(true, "a8b65a4f-9ffb-46fd-a432-bdd3338c423e", out createdNew))
            {
                if (createdNew)
                {
                    Application.Run(new BaseForm());

                }
                else
                {
                    MessageBox.Show("Another instance is already running.");
                }
            }




        }
    }
}
