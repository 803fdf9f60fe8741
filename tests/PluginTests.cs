/*
 * Checks the plug-ins against one shared ApplicationSettings. The blacklist panel should show and
 * save the stored URL list, and uninstalling should clear that list. Each plug-in's static helpers
 * should keep their own name prefix so equal short names don't collide.
 */
using System.Linq;
using System.Windows.Forms;
using Plugins;
using Xunit;

// The plug-ins keep their settings in a static field.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PluginTests
{
    [Fact]
    public void BlacklistPanelEditsTheSettingTheConsoleKeeps()
    {
        var settings = new ApplicationSettings();
        var plugin = new PluginBrowserBlacklist.Plugin();
        plugin.OnPluginInstall(settings);
        plugin.OnPluginLoad(settings);
        // blPanel copies the value into its box only in its constructor, so this value must be in
        // place before the panel is built.
        settings.SetPluginSetting("webBlacklisturls", "a.example\r\nb.example");

        UserControl panel = plugin.UI;
        TextBox box = panel.Controls.OfType<TextBox>().Single();
        // Lines splits the text at CRLF, giving two entries.
        Assert.Equal(new[] { "a.example", "b.example" }, box.Lines);
        box.Text = "c.example\r\nd.example";
        // The click handler writes the box text back through SetValue("urls"), which lands under
        // webBlacklisturls.
        panel.Controls.OfType<Button>().Single().PerformClick();
        Assert.Equal("c.example\r\nd.example", settings.GetPluginSetting("webBlacklisturls"));

        plugin.OnPluginUninstall(settings);
        Assert.Empty(settings);
    }

    [Fact]
    public void StaticHelpersReachTheSettingUnderEachPluginsPrefix()
    {
        var settings = new ApplicationSettings();
        // The helpers are static, so they act on the settings passed to each class's latest
        // OnPluginLoad.
        new PluginBrowserBlacklist.Plugin().OnPluginLoad(settings);
        new PluginGoogleChromeBrowser.Plugin().OnPluginLoad(settings);

        PluginBrowserBlacklist.Plugin.CreateValue("x", "1");
        // Same short name "x": the blacklist stores webBlacklistx=1 and Chrome googleChromex=2,
        // two separate entries.
        PluginGoogleChromeBrowser.Plugin.CreateValue("x", "2");
        Assert.Equal("1", settings["webBlacklistx"]);
        Assert.Equal("2", settings["googleChromex"]);

        PluginBrowserBlacklist.Plugin.SetValue("x", "3");
        PluginGoogleChromeBrowser.Plugin.SetValue("x", "4");
        Assert.Equal("3", PluginBrowserBlacklist.Plugin.GetValue("x"));
        Assert.Equal("4", PluginGoogleChromeBrowser.Plugin.GetValue("x"));

        PluginBrowserBlacklist.Plugin.DestroyValue("x");
        PluginGoogleChromeBrowser.Plugin.DestroyValue("x");
        // Empty shows DestroyValue removed both prefixed entries.
        Assert.Empty(settings);
    }
}
