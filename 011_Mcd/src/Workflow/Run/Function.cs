using System;

namespace Workflow.Run
{
	/// <summary>
	/// A function of the worksheet runtime, applied to an array of argument values.
	/// </summary>
	public abstract class Function
	{
		public abstract object Apply(object[] args);
	}

	/// <summary>
	/// An error of a worksheet calculation; Argument is the number of the argument at fault (0 for
	/// none).
	/// </summary>
	[Serializable]
	public class AppException : Exception
	{
		public uint Argument;

		public AppException(string msg) : base(msg)
		{
		}

		public AppException(string msg, uint param) : base(msg)
		{
			Argument = param;
		}

		public static void Raise(string msg)
		{
			throw new AppException(msg);
		}

		public static void Raise(string msg, uint param)
		{
			throw new AppException(msg, param);
		}
	}
}
