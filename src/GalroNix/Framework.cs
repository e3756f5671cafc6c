namespace GalroNix.Framework {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using GalroNix.AppFramework;

    /// <summary>
    /// An item that the framework finds through the registry.
    /// </summary>
    public abstract class ExtensionItem {
    }

    /// <summary>
    /// One shared instance of T.
    /// </summary>
    public static class DefaultObject<T> where T : new() {
        public static readonly T Default = new T();
    }

    public class DefaultRegistry {
        public List<ExtensionItem> Items { get; } = new List<ExtensionItem>();
    }

    public abstract class ConverterBase : ExtensionItem {
        public string CommandArguments { get; set; }
        public string CommandArgumentsForHttp { get; set; }

        public abstract void Convert(string source, string target);
    }

    public abstract class FallbackConverterBase : ConverterBase {
    }

    /// <summary>
    /// Names a new file in the data folder; disposing deletes the file if it was made.
    /// </summary>
    public sealed class FileNameTag : IDisposable {
        private readonly string fileName;

        private FileNameTag(string fileName) {
            this.fileName = fileName;
        }

        public static FileNameTag Create(string extension) {
            return new FileNameTag(Path.Combine(AppSettings.ApplicationDataPath, Guid.NewGuid().ToString("N") + extension));
        }

        public string GetFileNameTag() {
            return fileName;
        }

        public void Dispose() {
            if (File.Exists(fileName))
                File.Delete(fileName);
        }
    }

    public static class ExternalProcessRunner {
        /// <summary>
        /// The folder that holds the program's own assembly.
        /// </summary>
        public static string GetToolDirectory() {
            return Path.GetDirectoryName(typeof(ExternalProcessRunner).Assembly.Location);
        }

        /// <summary>
        /// Starts the file without a shell or window, and waits for its end when asked to.
        /// </summary>
        public static Process ExecuteProcessCmd(string file, string arguments, bool wait) {
            Process ps = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, CreateNoWindow = true });
            if (wait)
                ps.WaitForExit();
            return ps;
        }
    }

    public class AppIdentity {
        public static string ToolPath { get; set; }
    }

    public class AppSettings : AppContextCommonGeneric<AppIdentity> {
        public static string ProductName { get; set; }
        public static string BrandName { get; set; }
        public static bool IsEncryptionData { get; set; }
        public static bool EnableVersionCheck { get; set; }
        public static string ApplicationDataPath { get; private set; }
        public bool XMLDownloadToolConfig { get; set; }

        /// <summary>
        /// Names the data folder: category, then path, under this user's application data folder,
        /// or all users' one.
        /// </summary>
        public static void CreateApplicationDataPath(string category, string path, bool allUsers) {
            Environment.SpecialFolder root = allUsers ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.ApplicationData;
            ApplicationDataPath = Path.Combine(Environment.GetFolderPath(root), category, path);
        }

        public static void Register(string name) {
            Default = new AppSettings();
        }

        /// <summary>
        /// The licence check. No registration can be made, so no copy is registered.
        /// </summary>
        public bool IsRegistered() {
            return false;
        }

        /// <summary>
        /// Shows the picture in a borderless window until the message loop first goes idle, which
        /// is once the main window shows.
        /// </summary>
        public void SetSplashPicture(Image picture) {
            Form splash = new Form {
                FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false, ClientSize = picture.Size, BackgroundImage = picture,
            };
            splash.Show();
            splash.Refresh();
            EventHandler close = null;
            close = delegate {
                Application.Idle -= close;
                splash.Close();
            };
            Application.Idle += close;
        }
    }

    public class StartupTasks {
        public static StartupTasks Default {
            get { return DefaultObject<StartupTasks>.Default; }
        }

        /// <summary>
        /// Makes the data folder that AppSettings.CreateApplicationDataPath named.
        /// </summary>
        public void Init() {
            Directory.CreateDirectory(AppSettings.ApplicationDataPath);
        }
    }
}
