/*
 * Exposes localized interface text as static properties, each of which looks up one resource entry
 * by its constant in the nested Keys class. Keys holds a single ResourceManager built from the
 * outer type, plus the culture that every lookup uses. Program sets that culture at startup
 * through Keys.UserCulture. Any text read before then is looked up with a null culture, which
 * ResourceManager treats as the current UI culture. Values are not cached: each property read goes
 * back to the ResourceManager, so a later change to UserCulture affects every later read.
 */
using System.Globalization;
using System.Resources;

namespace ProductPointService.Intl
{
	/// <summary>
	/// Every property forwards a constant key to Keys.GetString, so adding a text means adding a
	/// Keys constant and a matching resource entry.
	/// </summary>
	public class ProductPointServiceStrings
	{
        public static string menu_exit
        {
            get
            {
                return Keys.GetString(Keys.menu_exit);
            }
        }

        public static string NonAdminInfo
        {
            get
            {
                return Keys.GetString(Keys.NonAdminInfo);
            }
        }

        public static string LegalWarn
        {
            get
            {
                return Keys.GetString(Keys.LegalWarn);
            }
        }

        public static string AgentMgrToolTip
        {
            get
            {
                return Keys.GetString(Keys.AgentMgrToolTip);
            }
        }

        public static string FinalInstallWndBodyTxt
        {
            get
            {
                return Keys.GetString(Keys.FinalInstallWndBodyTxt);
            }
        }
 
        public static string DotNetVersionWarn
        {
            get
            {
                return Keys.GetString(Keys.DotNetVersionWarn);
            }
        }

        public static string HttpUrlAclCreateError
        {
            get
            {
                return Keys.GetString(Keys.HttpUrlAclCreateError);
            }
        }

        public static string HttpUrlAclRemoveError
        {
            get
            {
                return Keys.GetString(Keys.HttpUrlAclRemoveError);
            }
        }

        public static string menu_update
        {
            get
            {
                return Keys.GetString(Keys.menu_update);
            }
        }

        public static string UpdateAvlText
        {
            get
            {
                return Keys.GetString(Keys.UpdateAvlText);
            }
        }

        public static string UpdateAvlTitle
        {
            get
            {
                return Keys.GetString(Keys.UpdateAvlTitle);
            }
        }

        public static string AuditMsg
        {
            get
            {
                return Keys.GetString(Keys.AuditMsg);
            }
        }

        public static string AuditTitle
        {
            get
            {
                return Keys.GetString(Keys.AuditTitle);
            }
        }

        public static string PackageSyncMsg
        {
            get
            {
                return Keys.GetString(Keys.PackageSyncMsg);
            }
        }

        public static string PackageSyncTitle
        {
            get
            {
                return Keys.GetString(Keys.PackageSyncTitle);
            }
        }

        public static string ReportAction
        {
            get
            {
                return Keys.GetString(Keys.ReportAction);
            }
        }

        public static string UpgradeMsg
        {
            get
            {
                return Keys.GetString(Keys.UpgradeMsg);
            }
        }

        public static string UpgradeTitle
        {
            get
            {
                return Keys.GetString(Keys.UpgradeTitle);
            }
        }

        public static string InstanceRunning
        {
            get
            {
                return Keys.GetString(Keys.InstanceRunning);
            }
        }

        /// <summary>
        /// Formats the resource template with arg0 in place of {0}. For example, a template
        /// containing "{0}" called with 8989 returns the text with 8989 substituted.
        /// </summary>
        public static string DoubleEntryError(object arg0)
        {
            return Keys.GetString(Keys.DoubleEntryError, new object[]{arg0});
        }

        /// <summary>
        /// Returns the same template unformatted, with its placeholders still in it, for callers
        /// that do their own formatting.
        /// </summary>
        public static string DoubleEntryErrorRawText
        {
            get
            {
                return Keys.GetString(Keys.DoubleEntryError);
            }
        }

        public static string PortEnvVarMsg
        {
            get
            {
                return Keys.GetString(Keys.PortEnvVarMsg);
            }
        }

        public static string UpdateDlgOKButton
        {
            get
            {
                return Keys.GetString(Keys.UpdateDlgOKButton);
            }
        }

        public static string UpdateDlgTopText
        {
            get
            {
                return Keys.GetString(Keys.UpdateDlgTopText);
            }
        }

        public static string UpdateDlgTitle
        {
            get
            {
                return Keys.GetString(Keys.UpdateDlgTitle);
            }
        }

        public static string UpdateDlgBottomText
        {
            get
            {
                return Keys.GetString(Keys.UpdateDlgBottomText);
            }
        }

        public static string UpdateDlgMsg1
        {
            get
            {
                return Keys.GetString(Keys.UpdateDlgMsg1);
            }
        }

        /// <summary>
        /// Each constant's value must equal the resource entry name exactly, because lookups use
        /// the value and not the member name. A mismatched value makes GetString return null.
        /// </summary>
        public class Keys
        {
            public const string menu_exit = "menu_exit";
            public const string NonAdminInfo = "NonAdminInfo";
            public const string LegalWarn = "LegalWarn";
            public const string AgentMgrToolTip = "AgentMgrToolTip";
            public const string FinalInstallWndBodyTxt = "FinalInstallWndBodyTxt";
            public const string DotNetVersionWarn = "DotNetVersionWarn";
            public const string HttpUrlAclCreateError = "HttpUrlAclCreateError";
            public const string HttpUrlAclRemoveError = "HttpUrlAclRemoveError";
            public const string menu_update = "menu_update";
            public const string UpdateAvlText = "UpdateAvlText";
            public const string UpdateAvlTitle = "UpdateAvlTitle";
            public const string AuditMsg = "AuditMsg";
            public const string AuditTitle = "AuditTitle";
            public const string PackageSyncMsg = "PackageSyncMsg";
            public const string PackageSyncTitle = "PackageSyncTitle";
            public const string ReportAction = "ReportAction";
            public const string UpgradeMsg = "UpgradeMsg";
            public const string UpgradeTitle = "UpgradeTitle";
            public const string InstanceRunning = "InstanceRunning";
            public const string DoubleEntryError = "DoubleEntryError";
            public const string PortEnvVarMsg = "PortEnvVarMsg";
            public const string UpdateDlgOKButton = "UpdateDlgOKButton";
            public const string UpdateDlgTopText = "UpdateDlgTopText";
            public const string UpdateDlgTitle = "UpdateDlgTitle";
            public const string UpdateDlgBottomText = "UpdateDlgBottomText";
            public const string UpdateDlgMsg1 = "UpdateDlgMsg1";

            /// <summary>
            /// Created from the outer type, so the resource base name is that type's full name and
            /// the resources are looked up in its assembly.
            /// </summary>
            static ResourceManager resourceManager =
                 new ResourceManager(typeof(ProductPointServiceStrings));

            /// <summary>
            /// Null until UserCulture is assigned, which makes lookups fall back to the thread's
            /// current UI culture.
            /// </summary>
            static CultureInfo resourceCulture;

            public static CultureInfo UserCulture
            {
                get { return resourceCulture; }
                set { resourceCulture = value; }
            }

            /// <summary>
            /// Returns null when no entry with this key exists for the culture or its fallbacks.
            /// </summary>
            public static string GetString(string key)
            {
                return resourceManager.GetString(key, UserCulture);
            }

            /// <summary>
            /// The template is looked up first and then passed to string.Format. A missing key
            /// gives a null template and makes string.Format throw. A placeholder index beyond the
            /// length of args also throws a FormatException.
            /// </summary>
            public static string GetString(string key, object[] args)
            {
                string str = resourceManager.GetString(key, UserCulture);
                str = string.Format(str, args);
                return str;
            }
        }
	}
}
