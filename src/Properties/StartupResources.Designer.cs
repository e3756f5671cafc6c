namespace GalroNix.WeHtmlToImage.Startup.Properties {
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class StartupResources {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("GalroNix.WeHtmlToImage.Startup.Properties.StartupResources", typeof(StartupResources).Assembly);
                return resourceMan;
            }
        }

        internal static string CriticalError {
            get { return ResourceManager.GetString("CriticalError"); }
        }

        internal static string CriticalErrorMessage {
            get { return ResourceManager.GetString("CriticalErrorMessage"); }
        }
    }
}
