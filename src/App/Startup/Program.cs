/*
 * Starts the application host and reports any exception that escapes it in an error message box.
 * The text normally comes from the startup resources. If building that text throws, the message is
 * built instead from StringTable formats, combining both exception messages.
 */
namespace App.Startup {
    using System;
    using System.Windows.Forms;
    using GalroNix.WeHtmlToImage.Startup.Properties;
    using App.Host;
    using App.Resources;

    internal static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            // STAThread on Main is required by Windows Forms and the WebBrowser control, which run
            // in a single-threaded apartment.
            try {
                RunApplication(args);
            } catch (Exception ex) {
                string message, caption;
                try {
                    BuildErrorMessage(ex, out message, out caption);
                } catch(Exception ex2) {                    
                    // Both messages, joined by the separator string, fill the format's single {0}
                    // argument.
                    message = string.Format(StringTable.ErrorDialogFormat(), ex.Message + StringTable.ErrorDetailSeparator() + ex2.Message);
                    caption = StringTable.ErrorDialogTitle();
                }
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        static void RunApplication(string[] args) {
            AppHost context = new AppHost();
            context.Run(args);
        }

        static void BuildErrorMessage(Exception ex, out string message, out string caption) {
            message = string.Format(StartupResources.CriticalErrorMessage, ex.Message);
            caption = StartupResources.CriticalError;
        }
    }
}
