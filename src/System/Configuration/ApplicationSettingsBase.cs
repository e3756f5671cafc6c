/*
 * Declares a parameterless settings class deriving from a framework settings base.
 */
namespace System.Configuration {
    internal class ApplicationSettingsBase : GalroNix.Windows.Configuration.ApplicationSettingsBaseCommon {
        public ApplicationSettingsBase() {
        }
    }
}
