using System;
using System.Diagnostics;
using System.Net;
using Microsoft.Win32;

namespace ZenmeRen
{
    internal static class LicenseUtils
    {
        /// <summary>
        /// The UICulture value under HKEY_CURRENT_USER\Software\ZenmeRen, or null when there is none.
        /// </summary>
        internal static string GetCultureFromRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ZenmeRen"))
                return key == null ? null : key.GetValue("UICulture") as string;
        }

        /// <summary>
        /// Opens the address in the user's browser: the one Windows has registered, elsewhere the
        /// one xdg-open starts.
        /// </summary>
        internal static void LaunchBrowser(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start(url);
            else
                Process.Start("xdg-open", url);
        }

        /// <summary>
        /// Starts the request; the callback runs on a worker thread when the reply has come.
        /// </summary>
        internal static void BeginGetResponse(HttpWebRequest request, AsyncCallback callback)
        {
            request.BeginGetResponse(callback, request);
        }
    }
}
