/*
 * Connects the console's plugin host to a Chrome browser integration: the host hands over its
 * settings object at load, install or uninstall, and installation opens Chrome at an extension
 * package download so the user can finish adding it. The static helpers then read and write this
 * plugin's settings under a fixed key prefix.
 */
using System.IO;
using System.Windows.Forms;

namespace PluginGoogleChromeBrowser
{
    using Plugins;
    using System.Diagnostics;

    public class Plugin : IConsolePlugin
    {
        private const string _prefix = "googleChrome";
        private UserControl _userInterface;
        #region Private Static Members 

        /// <summary>
        /// Shared by all instances and used by the static helpers, so one of OnPluginLoad,
        /// OnPluginInstall or OnPluginUninstall must run before any helper is called.
        /// </summary>
        private static IApplicationSettings _appSettings;

        #endregion

        #region Public Methods
        public UserControl UI
        {
            get { return _userInterface; }
            set { _userInterface = value; }
        }

        public PluginTypes PluginType
        {
            get { return PluginTypes.Browser; }
            // Assignments are ignored; the type is always Browser.
            set { }
        }

        public void OnPluginLoad(IApplicationSettings appSettings)
        {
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
            // If neither folder below exists this stays empty, and the existence check becomes
            // just "\chrome.exe".
            string installFolder = "";
            // The x86 folder is checked first, so it wins when both exist.
            if (Directory.Exists(@"C:\Program Files (x86)\Google\Chrome\Application"))
            {
                installFolder = @"C:\Program Files (x86)\Google\Chrome\Application";
            }
            else if (Directory.Exists(@"C:\Program Files\Google\Chrome\Application"))
            {
                installFolder = @"C:\Program Files\Google\Chrome\Application";
            }
            if(File.Exists(installFolder + @"\chrome.exe"))
            {
                // Process.Start returns without waiting, so the message shows while Chrome is
                // still loading the download.
                Process.Start(installFolder + @"\chrome.exe", "http://www.vendor-site.example/download/DesktopSync.crx");
                MessageBox.Show("Click \"Continue\" in the bottom left corner of the Google Chrome Browser Window to finish the installation process.");
            }
            else
            {
                MessageBox.Show("Could not find your installation of Google Chrome.  Please make sure Google Chrome is installed on this machine first and try again.");
            }
        }
        public void OnPluginUninstall(IApplicationSettings appSettings)
        {
            _appSettings = appSettings;
        }

        #endregion

        #region Public Static Methods 

        /// <summary>
        /// Keys are the prefix plus the name, e.g. "Port" becomes "googleChromePort".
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

        #endregion
    }

}
