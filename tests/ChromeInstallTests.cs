/*
 * Tests Chrome plug-in installs, each in a fresh temporary folder made the current directory,
 * where the install-chrome script from Stubs is run once per argument before the install. A timer
 * closes any form shown during the install and reports whether one appeared. The tests then look
 * for chrome.log, expecting it to begin with the path of the program that was started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Plugins;
using Xunit;

public class ChromeInstallTests
{
    /// <summary>
    /// Resolved four folders above the test binaries' folder.
    /// </summary>
    private static readonly string Stubs =
        Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

    // Installs the plug-in in a fresh folder prepared by install-chrome with each argument;
    // true when a message box was shown.
    private static bool Install(params string[] installChrome)
    {
        // A random folder keeps a chrome.log from an earlier test out of sight, and relative paths
        // such as chrome.log resolve inside it.
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
        foreach (string arg in installChrome)
        {
            Process.Start("bash", "\"" + Stubs + "/install-chrome\" " + arg).WaitForExit();
        }
        bool shown = false;
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        // A Forms timer ticks only while a message loop runs, such as the one a modal box keeps
        // during OnPluginInstall; closing the forms then lets that call return.
        timer.Tick += delegate
        {
            // ToList copies the forms first, because closing one changes Application.OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                shown = true;
                form.Close();
            }
        };
        timer.Start();
        new PluginGoogleChromeBrowser.Plugin().OnPluginInstall(new ApplicationSettings());
        timer.Stop();
        return shown;
    }

    private static string StartedChrome()
    {
        // Polls up to 100 times at 100 ms, about ten seconds; if the file is still missing,
        // ReadAllText throws.
        for (int i = 0; i < 100 && !File.Exists("chrome.log"); i++) Thread.Sleep(100);
        return File.ReadAllText("chrome.log");
    }

    [Fact]
    public void StartsChromeUnderProgramFilesOnTheExtension()
    {
        Assert.True(Install(""));
        string started = StartedChrome();
        Assert.StartsWith("/Program Files/Google/Chrome/Application/chrome.exe ", started);
        Assert.Contains("http://www.vendor-site.example/", started);
    }

    [Fact]
    public void PrefersChromeUnderProgramFilesX86()
    {
        Assert.True(Install("", "x86"));
        Assert.StartsWith("/Program Files (x86)/Google/Chrome/Application/chrome.exe ", StartedChrome());
    }

    [Fact]
    public void SaysChromeWasNotFoundAndStartsNothing()
    {
        // With no arguments, install-chrome is never run.
        Assert.True(Install());
        Assert.False(File.Exists("chrome.log"));
    }
}
