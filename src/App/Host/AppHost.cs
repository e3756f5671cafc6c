/*
 * Sets up the application's product settings, data path and configuration section at construction.
 * It registers HtmlToImageConverter as an extension item, then initializes the startup tasks. The
 * base class later calls CreateMainForm, which sets the splash picture and returns the main
 * window.
 */
namespace App.Host {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using GalroNix.Framework;
    using GalroNix.AppFramework;
    using GalroNix.Windows;
    using App.Resources;
    using App.Conversion;
    
    public class AppHost : ApplicationBase {

        public AppHost()
            : base(false) {
            AppSettings.ProductName = StringTable.ProductName();
            AppSettings.BrandName = StringTable.ProductVersion();
            AppSettings.CreateApplicationDataPath(StringTable.SettingsCategory(), StringTable.SettingsPath(), false);
            AppIdentity.ToolPath = StringTable.ToolPath();
            AppSettings.Register(StringTable.ConfigSectionName());
            // The converter is added before StartupTasks.Default.Init runs, so it is already in
            // the registry when initialization happens.
            GalroNix.Framework.DefaultObject<DefaultRegistry>.Default.Items.AddRange(new ExtensionItem[] {
                new HtmlToImageConverter(),
            });
            StartupTasks.Default.Init();
            AppSettings.IsEncryptionData=false;
            AppSettings.EnableVersionCheck = true;
            ((AppSettings)GalroNix.AppFramework.AppContextCommonGeneric<AppIdentity>.Default).XMLDownloadToolConfig = false;
        }
        /// <summary>
        /// The splash picture is set before the MainForm is created and returned.
        /// </summary>
        protected override System.Windows.Forms.Form CreateMainForm() {
            ((AppSettings)GalroNix.AppFramework.AppContextCommonGeneric<AppIdentity>.Default).SetSplashPicture(GalroNix.WeHtmlToImage.Startup.Properties.Resources.app);
            
            return new MainForm() { ShowInTaskbar = true };
        }
    }
}
