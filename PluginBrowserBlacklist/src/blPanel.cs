using System.Windows.Forms;

namespace PluginBrowserBlacklist
{
    /// <summary>
    /// Shows the blacklisted addresses, one a line, and saves the edited list.
    /// </summary>
    public class blPanel : UserControl
    {
        private TextBox _urls = new TextBox();
        private Button _save = new Button();

        public blPanel()
        {
            _urls.Multiline = true;
            _urls.ScrollBars = ScrollBars.Vertical;
            _urls.Dock = DockStyle.Fill;
            _urls.Text = Plugin.GetValue("urls");
            _save.Text = "Save";
            _save.Dock = DockStyle.Bottom;
            _save.Click += delegate { Plugin.SetValue("urls", _urls.Text); };
            Controls.Add(_urls);
            Controls.Add(_save);
        }
    }
}
