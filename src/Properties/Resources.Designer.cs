namespace GalroNix.WeHtmlToImage.Startup.Properties {
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("GalroNix.WeHtmlToImage.Startup.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap app {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("app"); }
        }

        internal static string FailedToGenerateImageFile {
            get { return ResourceManager.GetString("FailedToGenerateImageFile"); }
        }
    }
}
