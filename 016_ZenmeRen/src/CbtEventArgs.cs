using System;

namespace ZenmeRen
{
	/// <summary>
	/// CbtEventArgs allows use to pass appropriate information in
	/// our CbtHook event.
	/// </summary>
	public class CbtEventArgs : EventArgs
	{
		/// <summary>
		/// Plain public fields; whoever raises the event fills them in.
		/// </summary>
		public IntPtr Handle;
		public string Title;
		public string ClassName;
		public bool IsDialogWindow;
	}
}
