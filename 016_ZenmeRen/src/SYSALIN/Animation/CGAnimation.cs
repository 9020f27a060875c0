// Stand-in for the animation control that plays the clip in FileName (an AVI) while a request
// runs. Mono's WinForms has no such player, so this control only holds the file name and draws
// nothing.
using System.Windows.Forms;

namespace SYSALIN.Animation
{
    public class CGAnimation : Control
    {
        public string FileName { get; set; }
    }
}
