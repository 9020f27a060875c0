/*
 * Declares NativeBlock, whose Assign has an empty body, and WriteState, which holds an output
 * StringBuilder, a native handle and a number.
 */
using Hex;

namespace std
{
  unsafe struct NativeBlock
  {
    public static void Assign(NativeBlock* a, NativeBlock* b)
    {
    }
  }
}

namespace Engine
{
  unsafe struct WriteState
  {
    private System.Text.StringBuilder m_out;
    private void *m_hnd;
    private uint m_arg;
  }
}
