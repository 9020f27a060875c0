using System.Net;
using System.Windows.Forms;
using ZenmeRen.Resources;

namespace ZenmeRen
{
    internal static class UIUtils
    {
        internal static void ShowError(IWin32Window owner, string text)
        {
            new MessageBox().Show(owner, text, GlobalStrings.ErrorBoxCaption, MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the failed request's message with the given buttons and returns the one pressed.
        /// </summary>
        internal static DialogResult ShowHttpError(IWin32Window owner, WebException ex, MessageBoxButtons buttons)
        {
            return new MessageBox().Show(owner, string.Format(GlobalStrings.ErrorOccurred, ex.Message),
                                         GlobalStrings.ErrorBoxCaption, buttons, MessageBoxIcon.Error);
        }
    }
}
