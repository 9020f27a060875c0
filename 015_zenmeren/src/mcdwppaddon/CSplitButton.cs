using System;
using System.Drawing;
using System.Windows.Forms;

namespace mcdwppaddon
{
    /// <summary>
    /// A button that drops down its context menu when clicked; the conflicts form handles the
    /// menu's clicks in OnSetAll.
    /// </summary>
    internal class CSplitButton : Button
    {
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ContextMenuStrip != null)
                ContextMenuStrip.Show(this, new Point(0, Height));
        }
    }
}
