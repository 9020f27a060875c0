using System.Windows.Forms;

namespace ZenmeRen
{
    /// <summary>
    /// The message box the wizard's pages and dialogs show, owned by the window that asks.
    /// </summary>
    public class MessageBox
    {
        public DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
                                 MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
