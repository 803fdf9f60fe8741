// Example host: does the part of the console that loads the plug-ins, which can't be had here.
using System;
using System.Windows.Forms;
using Plugins;

/// <summary>
/// Runs the plug-ins in one window the way a console would. Each plug-in is installed, loaded and
/// started in turn, and each one with a UI gets a tab named after its plug-in type. Once the window
/// closes, each plug-in is stopped and then uninstalled, and the settings are printed after each of
/// these two steps.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        var settings = new ApplicationSettings();
        IConsolePlugin[] plugins = { new PluginBrowserBlacklist.Plugin(), new PluginGoogleChromeBrowser.Plugin() };
        var tabs = new TabControl { Dock = DockStyle.Fill };
        foreach (IConsolePlugin plugin in plugins)
        {
            plugin.OnPluginInstall(settings);
            plugin.OnPluginLoad(settings);
            plugin.OnPluginStart();
        }
        foreach (IConsolePlugin plugin in plugins)
        {
            // A plug-in with no UI gets no tab, since setting Dock on a null UI would throw.
            if (plugin.UI == null) continue;
            var tab = new TabPage(plugin.PluginType.ToString());
            plugin.UI.Dock = DockStyle.Fill;
            tab.Controls.Add(plugin.UI);
            tabs.TabPages.Add(tab);
        }
        var window = new Form { Text = "Console" };
        window.Controls.Add(tabs);
        Application.Run(window);

        // Application.Run returns only after the window closes, so stopping comes after the UI is
        // gone.
        foreach (IConsolePlugin plugin in plugins) plugin.OnPluginStop();
        Print(settings);
        foreach (IConsolePlugin plugin in plugins) plugin.OnPluginUninstall(settings);
        Print(settings);
    }

    static void Print(ApplicationSettings settings)
    {
        foreach (var setting in settings) Console.WriteLine(setting.Key + "=" + setting.Value);
    }
}
