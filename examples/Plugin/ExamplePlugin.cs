// Example of 005_PluginInterface: a UI plug-in for the Client Manager (018). Put ExamplePlugin.dll
// in a subfolder of Plugins beside ProductPointService.exe, e.g. Plugins/Example/; its display
// name then stands in the tray menu, and choosing it runs Initialize and show().
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PluginInterface;

namespace ExamplePlugin
{
    [PluginDisplayName("Example Plugin")]
    public class ExamplePlugin : IUIPlugin
    {
        public IPluginHost Host { get; set; }

        public string DisplayName
        {
            get { return "Example Plugin"; }
        }

        public UIValueReturnCallback UICallback { get; set; }

        public void Initialize(IPluginHost pluginHost)
        {
            Host = pluginHost;
        }

        // Shows a window and hands the host and the caller a value.
        public void show()
        {
            var form = new Form { Text = DisplayName };
            form.Controls.Add(new Label { Text = "Hello from " + Environment.MachineName, AutoSize = true });
            form.Show();
            Host.Callback();
            if (UICallback != null)
            {
                UICallback(this, new Dictionary<PluginParamIndex, object> { { PluginParamIndex.ServerName, Environment.MachineName }, { PluginParamIndex.Time, DateTime.Now } });
            }
        }

        public void DisposePlugin()
        {
        }
    }
}
