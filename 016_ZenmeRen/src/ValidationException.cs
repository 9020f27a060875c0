using System;
using System.Windows.Forms;

namespace ZenmeRen
{
    /// <summary>
    /// Thrown by a page's validation; FocusControl is the control that holds the wrong value.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(string message, Control focusControl) : base(message)
        {
            FocusControl = focusControl;
        }

        public Control FocusControl { get; }
    }
}
