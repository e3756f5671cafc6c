/*
 * Tests that either start the whole program through the host assembly's entry point, or build its
 * main window by reflection and drive the named controls. They check the window, the data folder,
 * the critical-error dialog and the converter's outcomes, and share process state through
 * AppSettings statics and XDG_CONFIG_HOME.
 */
namespace App.Tests {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using GalroNix.Framework;
    using GalroNix.WeHtmlToImage.Startup.Properties;
    using App.Host;
    using Xunit;

    public class AppTests {
        /// <summary>
        /// Runs the program's entry point and, once a window shows, notes and closes every open one.
        /// </summary>
        static Form[] StartAndCloseWindows() {
            Form[] seen = null;
            // A WinForms timer ticks only while a message loop runs, so it fires inside the entry
            // point's loop; stopping it first prevents a second tick.
            Timer timer = new Timer { Interval = 1000 };
            timer.Tick += delegate {
                timer.Stop();
                // The forms are copied to an array first, since closing one changes
                // Application.OpenForms during the loop.
                seen = Application.OpenForms.Cast<Form>().ToArray();
                foreach (Form form in seen)
                    form.Close();
            };
            timer.Start();
            // Invoke blocks until the program's loop ends; seen stays null if the program returned
            // before any tick.
            typeof(AppHost).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            return seen;
        }

        static Form OpenMainWindow() {
            // CreateMainForm is not public, so reflection calls it on a fresh AppHost without
            // running the entry point.
            Form form = (Form)typeof(AppHost).GetMethod("CreateMainForm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new AppHost(), null);
            form.Show();
            return form;
        }

        static string Convert(string page, string target) {
            using (Form form = OpenMainWindow()) {
                form.Controls["page"].Text = page;
                form.Controls["target"].Text = target;
                ((Button)form.Controls["convert"]).PerformClick();
                // PerformClick runs convert_Click at once, so status already holds "Done: " plus
                // the target or the exception message.
                return form.Controls["status"].Text;
            }
        }

        static string NewPath(string extension) {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        [Fact]
        public void StartShowsOnlyTheMainWindowTitledWithTheProductName() {
            Form[] seen = StartAndCloseWindows();

            Form main = Assert.Single(seen);
            Assert.IsType<GalroNix.Windows.MainForm>(main);
            Assert.False(string.IsNullOrEmpty(AppSettings.ProductName));
            Assert.Equal(AppSettings.ProductName, main.Text);
            Assert.True(Directory.Exists(AppSettings.ApplicationDataPath));
        }

        [Fact]
        public void StartThatCannotMakeTheDataFolderShowsTheCriticalError() {
            // GetTempFileName makes an empty file, so no folder can be made below it; the
            // IOException's message is kept for matching.
            string blocker = Path.GetTempFileName();
            string config = Path.Combine(blocker, "config");
            string reason = Assert.ThrowsAny<IOException>(() => Directory.CreateDirectory(config)).Message;
            // On Unix, .NET takes the user's ApplicationData folder from XDG_CONFIG_HOME, so the
            // program's data folder should fail the same way.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try {
                Form dialog = Assert.Single(StartAndCloseWindows());

                Assert.Equal(StartupResources.CriticalError, dialog.Text);
                // The dialog's text is read from its non-public msgbox_text field and must hold
                // the same reason.
                string message = (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                Assert.Equal(string.Format(StartupResources.CriticalErrorMessage, reason), message);
            } finally {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            }
        }

        [Fact]
        public void ConvertTurnsThePageIntoAWatermarkedImage() {
            string page = NewPath(".html"), target = NewPath(".png");
            File.WriteAllText(page, "<body style='margin:0;background:#fff'><div style='margin-top:100px;height:100px;background:#00f'></div></body>");

            Assert.Equal("Done: " + target, Convert(page, target));

            using (Bitmap image = new Bitmap(target)) {
                // The blue block covers rows 100 to 199 at full width, so row 150 near the right
                // edge must be blue.
                Color block = image.GetPixel(image.Width - 5, 150);
                Assert.True(block.B > 200 && block.R < 50 && block.G < 50, "no page on the image: " + block);
                // The top 60 rows of the page are white, which fails G < 180, so any reddish pixel
                // there comes from the watermark.
                bool marked = Enumerable.Range(0, image.Width).Any(x => Enumerable.Range(0, 60).Any(y => {
                    Color c = image.GetPixel(x, y);
                    return c.R > 200 && c.G < 180 && c.B < 180;
                }));
                Assert.True(marked, "no watermark on the image");
            }
        }

        [Fact]
        public void ConvertOfAPageThatCannotBeRenderedShowsTheFailure() {
            string target = NewPath(".png");

            // This page path is never written; the status must be exactly the resource message,
            // and no target is left.
            Assert.Equal(Resources.FailedToGenerateImageFile, Convert(NewPath(".html"), target));
            Assert.False(File.Exists(target));
        }

        [Fact]
        public void ConvertToAnExistingTargetShowsTheFailureAndKeepsTheFile() {
            string page = NewPath(".html"), target = NewPath(".png");
            File.WriteAllText(page, "<p>page</p>");
            File.WriteAllText(target, "kept");

            Assert.Contains(target, Convert(page, target));
            Assert.Equal("kept", File.ReadAllText(target));
        }
    }
}
