/*
 * Wraps a Dalvorix.Run.Function in a typed delegate so callers can pass a double and then ask
 * whether the call failed. Invoke clears the stored message before each call, so has_error only
 * reflects the most recent call. The complex-result wrapper keeps the same error-query methods.
 */
using System.Text;
using System.Runtime.InteropServices;
using Dalvorix;
using Efi;

namespace Dalvorix
{
	internal struct Global
	{
		/// <summary>
		/// Stays null until assigned elsewhere; utf8 below is set when the type initializes.
		/// </summary>
		public static Encoding current;
		public static Encoding utf8 = new System.Text.UTF8Encoding();
	}
}

internal class double_to_double_lambda
{
	string m_msg;
	delegate_dbl_to_dbl m_func;

public double_to_double_lambda(Dalvorix.Run.Function f) {
	m_msg = null;
	m_func = Efi.Fdelegate.dbl_to_dbl(f);

}

/// <summary>
/// U1 marshals the bool as a single byte for unmanaged callers.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
 public bool has_error()	// standard method
{
int a;
  if (m_msg == null) 
	  a = 0;
 else
	 a = 1;
 return (byte)a != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
 public bool lastret_is_error()	// standard method
{
int a;
  if (m_msg == null) 
	  a = 0;
 else
	 a = 1;
 return (byte)a != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
 public bool interrupted()	// standard method
{
 return false;
}

 public double Invoke(double r)
{
 try {
  m_msg = null;
  return m_func.Invoke(r);
 }
 catch (Dalvorix.Run.AppException ae)
 {
  // On an AppException the message is kept and 0.0 is returned, so callers must check has_error to
  // tell a failure from a real zero.
  m_msg = ae.Message;
  return 0.0;
 }

}
}


internal class double_to_cplx_lambda
{
	string m_msg;
	delegate_dbl_to_cplx m_func;

public double_to_cplx_lambda(Dalvorix.Run.Function f) {
	m_msg = null;
	m_func = Efi.Fdelegate.dbl_to_cplx(f);

}

[return: MarshalAs(UnmanagedType.U1)]
 public bool has_error()	// standard method
{
int a;
  if (m_msg == null) 
	  a = 0;
 else
	 a = 1;
return (byte)a != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
 public bool lastret_is_error()	// standard method
{
int a;
  if (m_msg == null) 
	  a = 0;
 else
	 a = 1;
 return (byte)a != 0;
}

[return: MarshalAs(UnmanagedType.U1)]
 public bool interrupted()	// standard method
{
 return false;
}

}
