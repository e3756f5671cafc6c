namespace GalroNix.Windows {
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using GalroNix.Framework;

    public abstract class ApplicationBase {
        /// <summary>
        /// The flag is kept for the derived hosts; nothing here reads it.
        /// </summary>
        protected ApplicationBase(bool flag) {
        }

        protected abstract Form CreateMainForm();

        /// <summary>
        /// Runs the message loop on the main form until it closes.
        /// </summary>
        public void Run(string[] args) {
            Application.Run(CreateMainForm());
        }
    }

    /// <summary>
    /// Takes a page (an address or an HTML file) and a target image file, and converts one into
    /// the other with the registered converter. The status line tells the outcome.
    /// </summary>
    public class MainForm : Form {
        private readonly TextBox page = new TextBox { Name = "page", Left = 90, Top = 12, Width = 380 };
        private readonly TextBox target = new TextBox { Name = "target", Left = 90, Top = 42, Width = 380 };
        private readonly Label status = new Label { Name = "status", Left = 12, Top = 104, Width = 460, Height = 40 };

        public MainForm() {
            Text = AppSettings.ProductName;
            ClientSize = new Size(484, 150);
            Button convert = new Button { Name = "convert", Text = "Convert", Left = 90, Top = 72 };
            convert.Click += new EventHandler(convert_Click);
            Controls.AddRange(new Control[] {
                new Label { Text = "Page:", Left = 12, Top = 15, Width = 75 }, page,
                new Label { Text = "Image file:", Left = 12, Top = 45, Width = 75 }, target,
                convert, status,
            });
        }

        void convert_Click(object sender, EventArgs e) {
            try {
                DefaultObject<DefaultRegistry>.Default.Items.OfType<ConverterBase>().First().Convert(page.Text, target.Text);
                status.Text = "Done: " + target.Text;
            } catch (Exception ex) {
                status.Text = ex.Message;
            }
        }
    }
}

namespace GalroNix.Windows.Configuration {
    public class ApplicationSettingsBaseCommon {
    }
}
