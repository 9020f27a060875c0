using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ProductPointService.Event;
using ProductPointService.Intl;

namespace ProductPointService
{
    /// <summary>
    /// The hidden main window: runs the web service while it is open and shows the tray icon with
    /// its menu, the plug-ins and, once a server offers a newer Client Manager, the update entry.
    /// </summary>
    internal class Form_Main : Form
    {
        private readonly ServiceDispatcher _serviceDispatcher = new ServiceDispatcher();
        private readonly PluginManager _pluginManager = new PluginManager();
        private readonly ContextMenu _contextMenu = new ContextMenu();
        private readonly NotifyIcon _notifyIcon = new NotifyIcon();
        private MenuItem _updateMenuItem;

        public Form_Main()
        {
            ShowInTaskbar = false;
            WindowState = FormWindowState.Minimized;

            _contextMenu.MenuItems.Add(new MenuItem(ProductPointServiceStrings.menu_exit, (sender, e) => Close()));
            // Each plug-in sits in its own subfolder of Plugins beside the executable.
            _pluginManager.GetPlugins(Path.Combine(Application.StartupPath, "Plugins"));
            _pluginManager.MakeMenuEntries(_contextMenu);

            _notifyIcon.Icon = SystemIcons.Application;
            _notifyIcon.Text = ProductPointServiceStrings.AgentMgrToolTip;
            _notifyIcon.ContextMenu = _contextMenu;
            _notifyIcon.Visible = true;

            ServiceUpdate.Instance.UpdateAvailable += OnUpdateAvailable;
            ServiceManager.AgentNotificationEvent += OnAgentNotification;
            EventManagerFactory.EventManager.FormClose += OnFormClose;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Hide();
            _serviceDispatcher.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _notifyIcon.Visible = false;
            _serviceDispatcher.Stop();
            base.OnFormClosed(e);
        }

        // The service's events come on its own threads; the window handles them on its thread.
        // The request that asks to close is answered first, since Mono's host drops a reply still
        // in flight when it closes.
        private void OnFormClose(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(500);
                BeginInvoke(new MethodInvoker(Close));
            });
        }

        private void OnUpdateAvailable(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                if (_updateMenuItem == null)
                {
                    _updateMenuItem = new MenuItem(ProductPointServiceStrings.menu_update, ServiceUpdate.Instance.invokeUpdate);
                    _contextMenu.MenuItems.Add(0, _updateMenuItem);
                }
                _notifyIcon.ShowBalloonTip(10000, ProductPointServiceStrings.UpdateAvlTitle, ProductPointServiceStrings.UpdateAvlText, ToolTipIcon.Info);
            }));
        }

        private void OnAgentNotification(object sender, AgentNotificationEventArgs e)
        {
            ToolTipIcon icon;
            if (!Enum.TryParse(e.MessageIcon, true, out icon))
            {
                icon = ToolTipIcon.None;
            }
            BeginInvoke(new MethodInvoker(delegate
            {
                _notifyIcon.ShowBalloonTip(10000, e.MessageType, e.MessageBody, icon);
            }));
        }
    }
}
