/*
 * Exposes the host's console plugin contract, lazily building a blPanel as its interface and
 * keeping the host's settings object so static helpers can read and write keys that start with
 * "webBlacklist". OnPluginLoad, OnPluginInstall or OnPluginUninstall must run before those
 * helpers, because each helper calls through _appSettings.
 */
using Plugins;

namespace PluginBrowserBlacklist
{
    public class Plugin : IConsolePlugin
    {
        public Plugin()
        {
        }

        #region IConsolePlugin Members

        private const string _prefix = "webBlacklist";

        private System.Windows.Forms.UserControl _userInterface = null;
        public System.Windows.Forms.UserControl UI
        {
            get
            {
                // The panel is built on the first read and then reused; setting null makes the
                // next read build a fresh one.
                if (_userInterface != null ) return _userInterface;
                _userInterface = new blPanel();
                return _userInterface;
            }
            set
            {
                _userInterface = value;
            }
        }

        public static Plugin pluginInstance = null;

        public static Plugin PluginInstance
        {
            get { return pluginInstance; }
        }

        public PluginTypes PluginType
        {
            get
            {
                return PluginTypes.Player;
            }
            // Assignments are ignored, so the type always reads as Player.
            set
            {
            }
        }

        private static IApplicationSettings _appSettings;


        public void OnPluginLoad(IApplicationSettings appSettings)
        {
            // Publishes this instance through PluginInstance for other code.
            pluginInstance = this;
            _appSettings = appSettings;
        }

        public void OnPluginStart()
        {

        }

        public void OnPluginStop()
        {
        }

        public void OnPluginInstall(IApplicationSettings appSettings)
        {
            _appSettings = appSettings;
            // This key equals _prefix + "urls", so GetValue("urls") and SetValue("urls", ...)
            // reach it.
            appSettings.AddPluginSetting("webBlacklisturls", "");
        }

        public void OnPluginUninstall(IApplicationSettings appSettings)
        {
            _appSettings = appSettings;
            appSettings.RemovePluginSetting("webBlacklisturls");
        }
        #endregion

        /// <summary>
        /// Every helper prepends _prefix, so callers pass only the suffix.
        /// </summary>
        public static string GetValue(string name)
        {
            return _appSettings.GetPluginSetting(_prefix + name);
        }

        public static void SetValue(string name, string value)
        {
            _appSettings.SetPluginSetting(_prefix + name, value);
        }

        public static void CreateValue(string name, string defaultvalue)
        {
            _appSettings.AddPluginSetting(_prefix + name, defaultvalue);
        }

        public static void DestroyValue(string name)
        {
            _appSettings.RemovePluginSetting(_prefix + name);
        }
    }
}
