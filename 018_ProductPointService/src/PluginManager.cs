/*
 * Finds plugin assemblies, creates one instance of every public class in them that implements
 * IPlugin, and keeps these instances in a list. GetPlugins fills the list and must run before
 * MakeMenuEntries, or no plugin items are added. MakeMenuEntries turns the IUIPlugin entries into
 * context-menu items. Clicking one of these items runs PluginLoad, which initializes the matching
 * plugin with this object as its IPluginHost and shows it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using PluginInterface;
using CommonUtil;

namespace ProductPointService
{
    class PluginManager: IPluginHost
    {
        static readonly ILog _log = LogManager.GetLogger(typeof(PluginManager));

        /// <summary>
        /// Holds instances in load order; later lookups by display name depend on this order.
        /// </summary>
        List<IPlugin> _pluginList;


        public PluginManager()
        {
            _pluginList = new List<IPlugin>();
        }

        /// <summary>
        /// Non-dev mode scans only the immediate subfolders of folder, not folder itself or deeper
        /// levels. Dev mode builds one path per comma-separated name in the "plugins" option by
        /// replacing "ProductPointService" in the executable's directory. For example, directory
        /// C:\b\ProductPointService\bin with plugins "A,B" yields C:\b\A\bin\A.dll and
        /// C:\b\B\bin\B.dll.
        /// </summary>
        public void GetPlugins(string folder)
        {
            _log.DebugFormat("PluginFolder Path: {0}", folder);

            string devEnv = Util.ResolveUserOption("dev.env");
            // Any non-empty dev.env value selects dev mode, whatever its content.
            bool isDevEnv = string.IsNullOrEmpty(devEnv) ? false : true;

            if(!isDevEnv)
            {
                if(Directory.Exists(folder))
                {
                    string[] subfolders = Directory.GetDirectories(folder);
                    List<string> files = new List<string>();

                    foreach (string path in subfolders)
                    {
                        if (Directory.Exists(path))
                        {
                            _log.DebugFormat("PluginDirectory Path: {0}", path);
                            files.AddRange(Directory.GetFiles(path, "*.dll"));
                        }
                    }

                    this.LoadPlugin(files);
                }
            }
            else
            {
                string plugins = Util.ResolveUserOption("plugins");
                List<string> list = new List<string>();

                if (plugins != null)
                {
                    string[] values = plugins.Split(',');
                    string[] pluginPath = new string[values.Length];
                    string pluginDirectory = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                    int index = 0;

                    foreach (string folderName in values)
                    {
                        pluginPath[index] = pluginDirectory.Replace("ProductPointService", folderName);
                        list.Add(string.Format("{0}{1}{2}.dll", pluginPath[index], Path.DirectorySeparatorChar, folderName));
                        ++index;
                    }

                    this.LoadPlugin(list);
                }
            }
        }

        /// <summary>
        /// Each file gets its own try block, so a file that fails to load, a type that cannot be
        /// read, or a constructor that throws is logged, and loading moves on to the next file.
        /// Plugins already added from a file that fails partway through remain in the list.
        /// </summary>
        public void LoadPlugin(List<string> files)
        {
            foreach (string file in files)
            {
                try
                {
                    Assembly asm = Assembly.LoadFrom(file, Assembly.GetExecutingAssembly().Evidence);

                    foreach (Type t in asm.GetTypes())
                    {
                        if (t.IsClass && (false == t.IsNotPublic))
                        {
                            Type[] interfaces = t.GetInterfaces();
                            if (interfaces.Contains(typeof(IPlugin)))
                            {
                                _log.DebugFormat("Loaded Plugin: {0}", t.FullName);
                                // Needs a public parameterless constructor; if there is none, this
                                // throws and the catch below handles it.
                                object plugin = Activator.CreateInstance(t);
                                IPlugin iPlugin = (IPlugin)plugin;
                                _pluginList.Add(iPlugin);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    _log.ErrorFormat("Error while loading plugin {0}: {1}", file, e.Message);
                    _log.Error(e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Every insert goes to index 1, so the items end up in reverse. Menu [X0, X1] with plugins
        /// P1 and P2 becomes [X0, -, P2, P1, -, X1].
        /// </summary>
        public void MakeMenuEntries(ContextMenu contextMenu)
        {
            if (_pluginList.Exists(plugin => plugin is IUIPlugin))
            {
                contextMenu.MenuItems.Add(1, new MenuItem("-"));

                //Add IUIPlugin menus here...
                foreach (IPlugin plugin in _pluginList)
                {
                    if (plugin is IUIPlugin)
                    {
                        contextMenu.MenuItems.Add(1, new MenuItem(plugin.DisplayName, this.PluginLoad));
                    }
                }
                contextMenu.MenuItems.Add(1, new MenuItem("-"));
            }
        }

        /// <summary>
        /// Matches by menu text against DisplayName and uses the first match. With duplicate names,
        /// the earliest-loaded plugin wins, even one that is not an IUIPlugin and so shows nothing.
        /// Initialize runs again on every click.
        /// </summary>
        private void PluginLoad(object sender, EventArgs e)
        {
            MenuItem menuItem = (MenuItem)sender;
            string selectedPlugin = menuItem.Text;

            foreach (var plugin in _pluginList)
            {
                if( (plugin != null) && (plugin.DisplayName == selectedPlugin) )
                {
                    plugin.Initialize(this);
                    var uiPlugin = plugin as IUIPlugin;
                    if( uiPlugin == null )
                    {
                        break;
                    }
                    uiPlugin.show();

                  break;
                }
            }
        }

        /// <summary>
        /// Returns the DisplayName of the last PluginDisplayNameAttribute found on the type, or an
        /// empty string if the type has none.
        /// </summary>
        public string getPluginName(IPlugin plugin)
        {
            string name = string.Empty;

            Type type = plugin.GetType();
            Attribute[] attrs = Attribute.GetCustomAttributes(type);  // Reflection. 

            foreach (Attribute attr in attrs)
            {
                if (attr is PluginDisplayNameAttribute)
                {
                    name = ((PluginDisplayNameAttribute)attr).DisplayName;
                }
            }

            return name;
        }

        /// <summary>
        /// Part of IPluginHost; it does nothing, so plugins that call it get no effect.
        /// </summary>
        public void Callback()
        {
        }
    }
}
