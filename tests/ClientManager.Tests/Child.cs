using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// This test assembly run as a program of its own by a test, as "<port> <menu text>": it runs the
// Client Manager in this process and, once its tray menu holds the text, chooses it, which a test
// cannot do from outside (Xvfb has no tray). It prints the menu and whether the icon shows, then
// the open windows (balloons included) each time they change, until it is killed.
public static class Child
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

    public static int Main(string[] args)
    {
        var program = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductPointService.exe")).GetType("ProductPointService.Program");
        new Thread(() => program.GetMethod("Main", Private).Invoke(null, new object[] { new[] { "/port:" + args[0] } })).Start();
        while (true)
        {
            Thread.Sleep(200);
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Form_Main");
            if (form == null) continue;
            var menu = (ContextMenu)form.GetType().GetField("_contextMenu", Private).GetValue(form);
            var item = menu.MenuItems.Cast<MenuItem>().FirstOrDefault(m => m.Text == args[1]);
            if (item == null) continue;
            var icon = (NotifyIcon)form.GetType().GetField("_notifyIcon", Private).GetValue(form);
            Console.WriteLine("menu: " + string.Join("|", menu.MenuItems.Cast<MenuItem>().Select(m => m.Text)));
            Console.WriteLine("icon: " + icon.Visible);
            form.Invoke(new MethodInvoker(item.PerformClick));
            for (var last = ""; ; Thread.Sleep(300))
            {
                var forms = (string)form.Invoke(new Func<string>(() => string.Join("|", Application.OpenForms.Cast<Form>().Select(f => f.Text))));
                if (forms != last) Console.WriteLine("forms: " + (last = forms));
            }
        }
    }
}
