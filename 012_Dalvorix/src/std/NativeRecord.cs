/*
 * Declares a 28-byte sequential-layout struct whose static helpers copy and destroy instances
 * through Module1, working only on raw pointers.
 */
namespace std {
    #region string struct
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
    internal unsafe struct NativeRecord
    {
        public static void Assign(NativeRecord* a, NativeRecord* b)
        {
            Module1.AssignString(a, b);
        }

        public static void Destroy(NativeRecord* a)
        {
            Module1.DisposeString(a);
        }
    }
    #endregion
}
