/*
 * Numeric helpers working on raw native memory. A complex value is two doubles (real at offset 0,
 * imaginary at 8), an integer complex is two ints, an interval is a left and a right double, and
 * an array block keeps its data address in its first four bytes. TryGetInt and TryGetReal turn
 * NumVal objects into plain numbers. mcQSORT keeps an index list ordered by error size. Several
 * Try...Step methods choose a step size for a deriv block, write some of its fields, and hand the
 * step to hp. RecordBestEstimate keeps the lowest error seen in that same block.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using Mcd;
using Dalvorix.Run;

internal partial class Module1
{
    /// <summary>
    /// Elements are 8 bytes apart, so i = 2 gives the base address plus 16.
    /// </summary>
    internal static unsafe double* RealArrayAt(q* a, int i)
    {
        return (double*)(i * 8 + *(int*)a);
    }

    /// <summary>
    /// Rejects any value that is not a NumVal, has a nonzero Data.ip, or has an rp that
    /// CheckInteger does not rate as 0. For example, 3.0 passes and 2.5 fails. Pass null for ret to
    /// test without converting.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetInt(object v, int* ret)
    {
        NumVal val0 = v as NumVal;
        if (val0 == null)
        {
            return false;
        }
        if (val0.Data.ip != 0)
        {
            return false;
        }
        double num0 = val0.Data.rp;
        if (CheckInteger(num0) != 0)
        {
            return false;
        }
        if (ret != null)
        {
            *ret = NumVal.asInt(v);
        }
        return true;
    }

    /// <summary>
    /// Returns 2 above the int range, 3 below it, 1 for a non-integer and 0 for an integer.
    /// </summary>
    internal static int CheckInteger(double a)
    {
        if (a > 2147483647)
        {
            return 2;
        }
        if (a < -2147483648)
        {
            return 3;
        }
        double num0 = Math.Floor(Math.Abs(a));
        // Rejects tiny nonzero values that the tolerance below would accept. For example, 1e-11
        // returns 1 here, although floor(0.1 + 1e-11) = 0 would leave a gap of only 1e-11.
        if ((int)num0 == 0 & a != 0)
        {
            return 1;
        }
        // Adding 0.1 before Floor lets values just below an integer count as that integer. For
        // example, 2.99999999999 floors to 3, leaving a gap of 1e-11, which is within 1e-10 and so
        // returns 0. By contrast, 2.95 leaves 0.05 and returns 1.
        double num1 = Math.Abs(a - Math.Floor(a + 0.1));
        if (num1 > 1e-10)
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe Efi.Managed.mcComplex* SetComplex(Efi.Managed.mcComplex* b, Efi.Managed.mcComplex* a)
    {
        *(double*)b = *(double*)a;
        *(double*)((byte*)b + 8) = *(double*)((byte*)a + 8);
        return b;
    }

    /// <summary>
    /// Ties and NaN comparisons return _Left.
    /// </summary>
    internal static unsafe double* MaxPointer(double* _Left, double* _Right)
    {
        double* ptr0 = (*((double*)_Left) < *((double*)_Right) ? _Right : _Left);
        return ptr0;
    }

    /// <summary>
    /// Succeeds only for a NumVal marked IsReal whose rp is not NaN. ret may be null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetReal(object v, double* ret)
    {
        NumVal val0 = v as NumVal;
        if (val0 == null)
        {
            return false;
        }
        if ((val0.IsReal == false))
        {
            return false;
        }
        double num0 = val0.Data.rp;
        if (_isnan(num0) != 0)
        {
            return false;
        }
        if (ret != null)
        {
            *ret = val0.asReal();
        }
        return true;
    }

    internal static unsafe Efi.Managed.mcComplex* InitComplex(Efi.Managed.mcComplex* a, double r, double i)
    {
        *(double*)a = r;
        *(double*)((byte*)a + 8) = i;
        return a;
    }

    internal static unsafe mcIComplex* InitIComplex(mcIComplex* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        return a;
    }

    internal static unsafe mcIComplex* InitIComplex(mcIComplex* a, int rl, int im)
    {
        *(int*)a = rl;
        *(int*)((byte*)a + 4) = im;
        return a;
    }

    internal static unsafe mcInterval* InitInterval(mcInterval* a, double lft, double rght)
    {
        *(double*)a = lft;
        *(double*)((byte*)a + 8) = rght;
        return a;
    }

    /// <summary>
    /// Returns a pointer into the interval itself, so writing through it changes the left end.
    /// IntervalRight does the same for the right end.
    /// </summary>
    internal static unsafe double* IntervalLeft(mcInterval* a)
    {
        return (double*)new IntPtr(a);
    }

    internal static unsafe double* IntervalRight(mcInterval* a)
    {
        return (double*)new IntPtr((byte*)a + 8);
    }

    /// <summary>
    /// No order is enforced on the ends: [1, 4] gives 3, while [4, 1] gives -3.
    /// </summary>
    internal static unsafe double IntervalDiameter(mcInterval* a)
    {
        return (*(double*)((byte*)a + 8) - *(double*)a);
    }

    /// <summary>
    /// For example, [1, 4] gives 2.5.
    /// </summary>
    internal static unsafe double IntervalMidpoint(mcInterval* a)
    {
        return (*(double*)((byte*)a + 8) + *(double*)a) * 0.5;
    }

    internal static unsafe int* IntArrayData(p* a)
    {
        return (int*)*(int*)a;
    }

    /// <summary>
    /// Elements are 16 bytes. Above 0xfffffff elements, the byte count would overflow, so
    /// 0xffffffff bytes are requested instead. Every element is set to (0, 0) when the allocation
    /// succeeds. A null result is stored as it is.
    /// </summary>
    internal static unsafe ac* CreateComplexArray(ac* a, uint n)
    {
        uint num0 = 0xffffffff;
        if (n <= 0xfffffff)
        {
            num0 = n << 4;
        }
        Efi.Managed.mcComplex* ptr2 = (Efi.Managed.mcComplex*)AllocateMemory(num0);
        bool completed = false;
        Efi.Managed.mcComplex* ptr0;
        try
        {
            if (ptr2 != null)
            {
                byte* ptr4 = (byte*)ptr2;
                // Counts down from n - 1, so n = 3 clears elements 0, 1 and 2, and n = 0 clears
                // nothing.
                int num1 = (int)n - 1;
                while (num1 >= 0)
                {
                    *(double*)ptr4 = 0;
                    *(double*)(ptr4 + 8) = 0;
                    ptr4 = ptr4 + 16;
                    --num1;
                }
                ptr0 = ptr2;
            }
            else
            {
                ptr0 = null;
            }
            completed = true;
        } finally
        {
            // The block is freed only if the clearing loop did not complete.
            if (!completed)
            {
                FreeMemory(ptr2);
            }
        }
        *(int*)a = (int)ptr0;
        return a;
    }

    internal static unsafe void FreeComplexArray(ac* a)
    {
        FreeMemory((void*)*(int*)a);
    }

    internal static unsafe Efi.Managed.mcComplex* ComplexArrayData(ac* a)
    {
        return (Efi.Managed.mcComplex*)*(int*)a;
    }

    /// <summary>
    /// For example, i = 2 gives the base address plus 32.
    /// </summary>
    internal static unsafe Efi.Managed.mcComplex* ComplexArrayAt(ac* a, int i)
    {
        return (Efi.Managed.mcComplex*)((i << 4) + *(int*)a);
    }

    internal static unsafe void FreeIntervalArray(ad* a)
    {
        FreeMemory((void*)*(int*)a);
    }

    internal static unsafe mcInterval* IntervalArrayAt(ad* a, int i)
    {
        return (mcInterval*)((i << 4) + *(int*)a);
    }

    /// <summary>
    /// True when either part differs. A NaN in either part also makes this true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComplexNotEqual(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* b)
    {
        return ((*(double*)a != *(double*)b | *(double*)((byte*)a + 8) != *(double*)((byte*)b + 8)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Computes x / y, and returns 0 when both x and y are zero. It divides through by the larger
    /// part of y rather than forming |y|² directly. For example, x = (1, 2) and y = (3, 4) takes
    /// the second branch: the ratio is 0.75 and the divisor is 6.25, giving (2.75 / 6.25, 0.5 /
    /// 6.25) = (0.44, 0.08).
    /// </summary>
    internal static unsafe Efi.Managed.mcComplex* DivideComplex(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* x, Efi.Managed.mcComplex* y)
    {
        bool num0 = (*(double*)y == 0) & (*(double*)((byte*)y + 8) == 0);
        if (num0)
        {
            bool num1 = (*(double*)x == 0) & (*(double*)((byte*)x + 8) == 0);
            if (num1)
            {
                *(double*)a = 0;
                *(double*)((byte*)a + 8) = 0;
                return a;
            }
        }
        if (Math.Abs(*(double*)y) >= Math.Abs(*(double*)((byte*)y + 8)))
        {
            double num2 = *(double*)((byte*)y + 8) / *(double*)y;
            double num3 = *(double*)((byte*)y + 8) * num2 + *(double*)y;
            *(double*)a = (*(double*)((byte*)x + 8) * num2 + *(double*)x) / num3;
            *(double*)((byte*)a + 8) = (*(double*)((byte*)x + 8) - *(double*)x * num2) / num3;
            return a;
        }
        double num4 = *(double*)y / *(double*)((byte*)y + 8);
        double num5 = *(double*)y * num4 + *(double*)((byte*)y + 8);
        *(double*)a = (*(double*)x * num4 + *(double*)((byte*)x + 8)) / num5;
        *(double*)((byte*)a + 8) = (num4 * *(double*)((byte*)x + 8) - *(double*)x) / num5;
        return a;
    }

    /// <summary>
    /// Both parts must be strictly greater. For example, (2, 1) and (1, 3) are neither greater nor
    /// less-equal under these helpers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComplexGreater(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* b)
    {
        return ((*(double*)a > *(double*)b & *(double*)((byte*)a + 8) > *(double*)((byte*)b + 8)) ? 1 : 0) != 0;
    }

    internal static double abs(double _X)
    {
        return Math.Abs(_X);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComplexLessEqual(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* b)
    {
        return ((*(double*)a <= *(double*)b & *(double*)((byte*)a + 8) <= *(double*)((byte*)b + 8)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Changes a in place and returns it.
    /// </summary>
    internal static unsafe Efi.Managed.mcComplex* SubtractAssign(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* b)
    {
        *(double*)a = *(double*)a - *(double*)b;
        *(double*)((byte*)a + 8) = *(double*)((byte*)a + 8) - *(double*)((byte*)b + 8);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComplexLessOrEqual(Efi.Managed.mcComplex* w, Efi.Managed.mcComplex* z)
    {
        return ((*(double*)w <= *(double*)z & *(double*)((byte*)w + 8) <= *(double*)((byte*)z + 8)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Scales by the larger part so the squares stay small. For example, (3, 4) gives ratio 0.75,
    /// √1.5625 = 1.25, and 1.25 × 4 = 5.
    /// </summary>
    internal static unsafe double ComplexAbs(Efi.Managed.mcComplex* z)
    {
        if (*(double*)((byte*)z + 8) != 0)
        {
            if (*(double*)z == 0)
            {
                return Math.Abs(*(double*)((byte*)z + 8));
            }
            double num0 = Math.Abs(*(double*)z);
            double num1 = Math.Abs(*(double*)((byte*)z + 8));
            if (num0 > num1)
            {
                double num2 = num1 / num0;
                return Math.Sqrt(num2 * num2 + 1) * num0;
            }
            double num3 = num0 / num1;
            return Math.Sqrt(num3 * num3 + 1) * num1;
        }
        return Math.Abs(*(double*)z);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComplexEqual(Efi.Managed.mcComplex* w, Efi.Managed.mcComplex* z)
    {
        return ((*(double*)w == *(double*)z & *(double*)((byte*)w + 8) == *(double*)((byte*)z + 8)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Adds z into a in place.
    /// </summary>
    internal static unsafe Efi.Managed.mcComplex* AddAssign(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* z)
    {
        *(double*)a = *(double*)z + *(double*)a;
        *(double*)((byte*)a + 8) = *(double*)((byte*)z + 8) + *(double*)((byte*)a + 8);
        return a;
    }

    internal static unsafe Efi.Managed.mcComplex* ComplexAbsParts(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* z)
    {
        *(double*)a = Math.Abs(*(double*)z);
        *(double*)((byte*)a + 8) = Math.Abs(*(double*)((byte*)z + 8));
        return a;
    }

    internal static unsafe Efi.Managed.mcComplex* SetComplex(Efi.Managed.mcComplex* a, double f)
    {
        *(double*)a = f;
        *(double*)((byte*)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// For example, (1, 2) × (3, 4) gives (3 - 8, 4 + 6) = (-5, 10).
    /// </summary>
    internal static unsafe Efi.Managed.mcComplex* MultiplyComplex(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* f, Efi.Managed.mcComplex* g)
    {
        double num0 = *(double*)f * *(double*)g - *(double*)((byte*)f + 8) * *(double*)((byte*)g + 8);
        *(double*)a = num0;
        double num1 = *(double*)((byte*)f + 8) * *(double*)g + *(double*)f * *(double*)((byte*)g + 8);
        *(double*)((byte*)a + 8) = num1;
        return a;
    }

    /// <summary>
    /// Computes the real number f divided by g, with no zero check on g. For example, f = 1 and g =
    /// (0, 2) takes the second branch with ratio 0 and divisor 2, giving (0, -0.5).
    /// </summary>
    internal static unsafe Efi.Managed.mcComplex* DivideComplex(Efi.Managed.mcComplex* a, double f, Efi.Managed.mcComplex* g)
    {
        if (Math.Abs(*(double*)g) >= Math.Abs(*(double*)((byte*)g + 8)))
        {
            double num0 = *(double*)((byte*)g + 8) / *(double*)g;
            double num1 = *(double*)((byte*)g + 8) * num0 + *(double*)g;
            *(double*)a = f / num1;
            *(double*)((byte*)a + 8) = -(num0 * f / num1);
            return a;
        }
        double num2 = *(double*)g / *(double*)((byte*)g + 8);
        double num3 = *(double*)g * num2 + *(double*)((byte*)g + 8);
        *(double*)a = num2 * f / num3;
        *(double*)((byte*)a + 8) = -(f / num3);
        return a;
    }

    internal static unsafe Efi.Managed.mcComplex* ComplexMax(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* r, Efi.Managed.mcComplex* @in)
    {
        {
            double* ptr1 = (double*)new IntPtr((byte*)r + 8);
            double* ptr2 = (double*)new IntPtr((byte*)@in + 8);
            double* ptr0 = (*ptr2 < *ptr1 ? ptr1 : ptr2);
            *(double*)a = (*(double*)@in < *(double*)r ? *(double*)r : *(double*)@in);
            *(double*)((byte*)a + 8) = *ptr0;
        }
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComplexGreaterOrEqual(Efi.Managed.mcComplex* a, Efi.Managed.mcComplex* b)
    {
        return ((*(double*)a >= *(double*)b & *(double*)((byte*)a + 8) >= *(double*)((byte*)b + 8)) ? 1 : 0) != 0;
    }

    internal static unsafe double* RealArrayData(q* a)
    {
        return (double*)*(int*)a;
    }

    /// <summary>
    /// Iord holds 1-based indices into Elist, kept in decreasing order of error. The method places
    /// the entry at Maxerr (its error is errmax) and the newest entry at Last (its error is
    /// errmin). On exit, Maxerr is the index at position Nrmax and Ermax is that index's error.
    /// </summary>
    internal static unsafe void mcQSORT(
        int limit,
        int* Last,
        int* Maxerr,
        double* Ermax,
        double* Elist,
        int* Iord,
        int* Nrmax)
    {
        // With two or fewer entries, the order is simply [1, 2].
        if (*Last <= 2)
        {
            *Iord = 1;
            *(int*)((byte*)Iord + 4) = 2;
        } else
        {
            double errmax = Elist[*Maxerr - 1];
            int nrmax = *Nrmax;
            // Moves earlier entries down one place while errmax is larger than their error,
            // lowering Nrmax each time, so the larger error moves toward the front.
            if (nrmax != 1)
            {
                int count = nrmax - 1;
                for (int step = 1; step <= count; step++)
                {
                    int previous = Iord[*Nrmax - 2];
                    if (errmax <= Elist[previous - 1])
                    {
                        break;
                    }
                    Iord[*Nrmax - 1] = previous;
                    *Nrmax = *Nrmax - 1;
                }
            }
            int last = *Last;
            int bound = last;
            // Once Last passes limit / 2 + 2, only the first limit - Last + 3 positions are kept
            // ordered. For example, limit = 50 and Last = 30 give bound 23.
            if (last > limit / 2 + 2)
            {
                bound = limit - last + 3;
            }
            double errmin = Elist[last - 1];
            int upper = bound - 1;
            int start = *Nrmax + 1;
            bool placed = false;
            if (start <= upper)
            {
                int index = start;
                bool found = false;
                // Shifts smaller-indexed entries forward until one is found whose error errmax is
                // at least as large as.
                for (; index <= upper; index++)
                {
                    int successor = Iord[index - 1];
                    if (errmax >= Elist[successor - 1])
                    {
                        found = true;
                        break;
                    }
                    Iord[index - 2] = successor;
                }
                if (found)
                {
                    Iord[index - 2] = *Maxerr;
                    int position = upper;
                    bool inserted = false;
                    // Walks back from upper, moving entries one place on, until an entry with a
                    // larger error than errmin is found. Last goes just after that entry.
                    for (int step = 1; step <= upper; step++)
                    {
                        int successor = Iord[position - 1];
                        if (errmin < Elist[successor - 1])
                        {
                            Iord[position] = *Last;
                            inserted = true;
                            break;
                        }
                        Iord[position] = successor;
                        position = position - 1;
                    }
                    if (!inserted)
                    {
                        Iord[index - 1] = *Last;
                    }
                    placed = true;
                }
            }
            // errmax was smaller than every scanned entry, so Maxerr goes to position upper and
            // Last goes to position bound.
            if (!placed)
            {
                Iord[upper - 1] = *Maxerr;
                Iord[bound - 1] = *Last;
            }
        }
        int top = Iord[*Nrmax - 1];
        *Maxerr = top;
        *Ermax = Elist[top - 1];
    }

    /// <summary>
    /// The entries form a table of 16-byte complex values, 30 per row, starting at byte 296. For
    /// example, j = 1 and i = 2 give 296 + 32 × 16 = 808.
    /// </summary>
    internal static unsafe Efi.Managed.mcComplex* DerivativeEntry(deriv* a, int j, int i)
    {
        IntPtr ptr2 = new IntPtr((byte*)a + ((j * 30 + i) << 4) + 296);
        Efi.Managed.mcComplex* ptr0 = (Efi.Managed.mcComplex*)ptr2;
        return ptr0;
    }

    /// <summary>
    /// On the first call (the counter at offset 224 is zero) or when err is below the error stored
    /// at 248, saves err, copies the complex value at 192 to 232, and stores hh at 256 and eps1 at
    /// 264. The counter goes up on every call.
    /// </summary>
    internal static unsafe void RecordBestEstimate(deriv* a, double err, double hh, double eps1)
    {
        if (err < *(double*)((byte*)a + 248) | *(int*)((byte*)a + 224) == 0)
        {
            *(double*)((byte*)a + 248) = err;
            *(double*)((byte*)a + 232) = *(double*)((byte*)a + 192);
            *(double*)((byte*)a + 232 + 8) = *(double*)((byte*)a + 192 + 8);
            *(double*)((byte*)a + 256) = hh;
            *(double*)((byte*)a + 264) = eps1;
        }
        *(int*)((byte*)a + 224) = *(int*)((byte*)a + 224) + 1;
    }

    /// <summary>
    /// Starts from a step of 2.220446049250313E-16^(1 / (30n)) × n, where n is the int at offset 0
    /// (n = 1 gives about 0.30). It compares |f(x + h) - f(x)| with a band around |f(x)|, where x
    /// is the double at offset 8. Above the band, h is divided by 1.25; below it, h is multiplied
    /// by 1.25. The step goes to hp once inside the band, after five evaluations, or when the
    /// difference sits exactly on a limit. Any exception, including one from hp or from a
    /// non-NumVal result, returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryAdaptiveStep(deriv* a, F<object, object> f)
    {
        int num0 = *(int*)a;
        double num1 = Math.Pow(2.220446049250313E-16, 1.0 / (num0 * 30)) * num0;
        *(double*)((byte*)a + 80) = num1;
        int num2 = 0;
        double num3 = *(double*)((byte*)a + 8);
        try
        {
            while (true)
            {
                int num4 = num2;
                ++num2;
                if (num4 > 4)
                {
                    return hp(a, *(double*)((byte*)a + 80), f);
                }
                NumVal val0 = f.Invoke(new NumVal(num3 + *(double*)((byte*)a + 80))) as NumVal;
                double num10 = val0.Real;
                NumVal val1 = f.Invoke(new NumVal(num3)) as NumVal;
                double num11 = val1.Real;
                // If either value is close to zero, both are shifted by 1 so the band is not built
                // on a value near zero. For example, f(x) = 0 and f(x + h) = 0.3 become 1 and 1.3,
                // a difference of 0.3 that lies inside the (0.1, 0.5) band for n = 1.
                if (Math.Abs(num11) < 2.220446049250313E-16 || Math.Abs(num10) < 2.220446049250313E-16)
                {
                    num11 = num11 + 1;
                    num10 = num10 + 1;
                }
                double num12 = Math.Abs(num10 - num11);
                double num13 = Math.Abs(num11);
                double upperLimit;
                double lowerLimit;
                if (*(int*)a == 1)
                {
                    lowerLimit = num13 * 0.1;
                    upperLimit = num13 * 0.5;
                } else
                {
                    lowerLimit = num13 * 0.3;
                    upperLimit = num13;
                }
                if (num12 < upperLimit && num12 > lowerLimit)
                {
                    return hp(a, *(double*)((byte*)a + 80), f);
                }
                if (num12 > upperLimit)
                {
                    *(double*)((byte*)a + 80) = *(double*)((byte*)a + 80) / 1.25;
                } else
                {
                    if (!(num12 < lowerLimit))
                    {
                        break;
                    }
                    *(double*)((byte*)a + 80) = *(double*)((byte*)a + 80) * 1.25;
                }
            }
            return hp(a, *(double*)((byte*)a + 80), f);
        } catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Sets the double at offset 272, then uses m, the larger magnitude of the two parts of the
    /// complex value at offset 8. The step is capped at 10^(308 / n) using integer division, so n =
    /// 3 gives 10^102. Below 1e-15, m is replaced by a fixed step. Otherwise the step is m times a
    /// fixed factor.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryScaledStep(deriv* a, F<object, object> f)
    {
        double* ptr1 = (double*)new IntPtr((byte*)a + 272);
        double num0 = 1.410274626492373;
        *ptr1 = num0;
        double num1 = Math.Pow(10, (double)(308 / *(int*)a));
        deriv* ptr2 = (deriv*)new IntPtr((byte*)a + 8);
        Efi.Managed.mcComplex* ptr0 = (Efi.Managed.mcComplex*)ptr2;
        double num2 = Math.Abs(*(double*)ptr0);
        double num3 = Math.Abs(*(double*)((byte*)ptr0 + 8));
        double num4;
        if (num2 > num3)
        {
            num4 = num2;
        } else
        {
            num4 = num3;
        }
        double num5;
        if (num4 >= num1)
        {
            num5 = num1;
        } else
        {
            Efi.Managed.mcComplex* ptr3 = (Efi.Managed.mcComplex*)ptr2;
            double num6 = Math.Abs(*(double*)ptr3);
            double num7 = Math.Abs(*(double*)((byte*)ptr3 + 8));
            double num8;
            if (num6 > num7)
            {
                num8 = num6;
            } else
            {
                num8 = num7;
            }
            if (num8 < 1E-15)
            {
                num5 = 0.027172649945531;
            } else
            {
                Efi.Managed.mcComplex* ptr4 = (Efi.Managed.mcComplex*)ptr2;
                double num9 = Math.Abs(*(double*)ptr4);
                double num10 = Math.Abs(*(double*)((byte*)ptr4 + 8));
                double num11;
                if (num9 > num10)
                {
                    num11 = num9;
                } else
                {
                    num11 = num10;
                }
                num5 = num11 * 0.229415733870562;
            }
        }
        return hp(a, num5, f);
    }

    /// <summary>
    /// A zero m gives 10^exponent times a fixed factor. Otherwise the step is snapped to a power of
    /// ten: for m = 100, m × 0.229415733870562 ≈ 22.9, whose floor of log10 is 1, so exponent = -3
    /// gives 0.01.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryExponentStep(deriv* a, double exponent, F<object, object> f)
    {
        double* ptr1 = (double*)new IntPtr((byte*)a + 272);
        double num0 = 1.410274626492373;
        *ptr1 = num0;
        deriv* ptr2 = (deriv*)new IntPtr((byte*)a + 8);
        Efi.Managed.mcComplex* ptr0 = (Efi.Managed.mcComplex*)ptr2;
        double num1 = Math.Abs(*(double*)ptr0);
        double num2 = Math.Abs(*(double*)((byte*)ptr0 + 8));
        double num3;
        if (num1 > num2)
        {
            num3 = num1;
        } else
        {
            num3 = num2;
        }
        double num8;
        if (!(num3 != 0))
        {
            double num24 = Math.Pow(10, exponent);
            num8 = num24 * 0.027172649945531;
        } else
        {
            Efi.Managed.mcComplex* ptr3 = (Efi.Managed.mcComplex*)ptr2;
            double num18 = Math.Abs(*(double*)ptr3);
            double num19 = Math.Abs(*(double*)((byte*)ptr3 + 8));
            double num20;
            if (num18 > num19)
            {
                num20 = num18;
            } else
            {
                num20 = num19;
            }
            double num21 = num20 * 0.229415733870562;
            double num23 = Math.Log10(num21);
            double num25 = Math.Floor(num23);
            double num26 = num25 + exponent;
            num8 = Math.Pow(10, num26);
        }
        return hp(a, num8, f);
    }

    /// <summary>
    /// Acts only when both parts of the value at offset 8 are zero. It stores a fixed tiny step at
    /// offset 80, copies the double at 168 into 152, sets 272 to 50, and tries that step. For any
    /// other value it returns false without calling hp.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryZeroPointStep(deriv* a, F<object, object> f)
    {
        double num0 = Math.Abs(*(double*)((byte*)a + 8));
        double num1 = Math.Abs(*(double*)((byte*)a + 8 + 8));
        double num2;
        if (num0 > num1)
        {
            num2 = num0;
        } else
        {
            num2 = num1;
        }
        if (num2 == 0)
        {
            double* ptr3 = (double*)new IntPtr((byte*)a + 80);
            double num3 = 2.7172649945531003E-17;
            *ptr3 = num3;
            double* ptr4 = (double*)new IntPtr((byte*)a + 152);
            double num4 = *(double*)((byte*)a + 168);
            *ptr4 = num4;
            double* ptr5 = (double*)new IntPtr((byte*)a + 272);
            *ptr5 = 50;
            return hp(a, 2.7172649945531003E-17, f);
        }
        return false;
    }

    /// <summary>
    /// Starts from the step saved at offset 256 by RecordBestEstimate. It tries that step doubled
    /// five times (×2 up to ×32), then divided by 1.5 five times, and returns true at the first
    /// step hp accepts. If none of the ten succeeds, it returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryVaryStep(deriv* a, F<object, object> f)
    {
        double* ptr1 = (double*)new IntPtr((byte*)a + 272);
        double num0 = 1.25;
        *ptr1 = num0;
        double num1 = *(double*)((byte*)a + 256);
        double num2 = num1;
        int num3 = 0;
        do
        {
            num2 = num2 * 2;
            if (hp(a, num2, f))
            {
                return true;
            }
            ++num3;
        } while (num3 < 5);
        num2 = num1;
        int num4 = 0;
        do
        {
            num2 = num2 / 1.5;
            if (hp(a, num2, f))
            {
                return true;
            }
            ++num4;
        } while (num4 < 5);
        return false;
    }

    /// <summary>
    /// The stored pointer is not cleared after the delete.
    /// </summary>
    internal static unsafe void DeleteAutoPtr(std.au* a)
    {
        delete((void*)*(int*)a);
    }

    /// <summary>
    /// Returns the larger absolute part. For example, (-3, 2) gives 3.
    /// </summary>
    internal static unsafe double ComplexMaxNorm(Efi.Managed.mcComplex* z)
    {
        double* ptr1 = (double*)new IntPtr(z);
        double num0 = Math.Abs(*ptr1);
        double* ptr2 = (double*)new IntPtr((byte*)z + 8);
        double num1 = Math.Abs(*ptr2);
        double num2;
        if (num0 > num1)
        {
            num2 = num0;
        } else
        {
            num2 = num1;
        }
        return num2;
    }
}
