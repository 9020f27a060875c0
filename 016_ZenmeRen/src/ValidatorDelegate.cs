using System.Windows.Forms;

namespace ZenmeRen
{
    /// <summary>
    /// True when the control's value is valid.
    /// </summary>
    public delegate bool ValidatorDelegate<T>(T control) where T : Control;
}
