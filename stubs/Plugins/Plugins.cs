// Stand-in for the console that loads the plug-ins, which can't be had here: its plug-in
// contract and the settings store it hands to them, with only the members the plug-ins call.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Plugins
{
    public enum PluginTypes
    {
        Player,
        Browser
    }

    public interface IApplicationSettings
    {
        void AddPluginSetting(string name, string defaultValue);
        void RemovePluginSetting(string name);
        string GetPluginSetting(string name);
        void SetPluginSetting(string name, string value);
    }

    public interface IConsolePlugin
    {
        UserControl UI { get; set; }
        PluginTypes PluginType { get; set; }
        void OnPluginLoad(IApplicationSettings appSettings);
        void OnPluginStart();
        void OnPluginStop();
        void OnPluginInstall(IApplicationSettings appSettings);
        void OnPluginUninstall(IApplicationSettings appSettings);
    }

    /// <summary>
    /// Keeps the settings by name in memory; adding one that exists keeps its value.
    /// </summary>
    public class ApplicationSettings : Dictionary<string, string>, IApplicationSettings
    {
        public void AddPluginSetting(string name, string defaultValue)
        {
            if (!ContainsKey(name)) this[name] = defaultValue;
        }

        public void RemovePluginSetting(string name)
        {
            Remove(name);
        }

        public string GetPluginSetting(string name)
        {
            string value;
            return TryGetValue(name, out value) ? value : null;
        }

        public void SetPluginSetting(string name, string value)
        {
            this[name] = value;
        }
    }
}
