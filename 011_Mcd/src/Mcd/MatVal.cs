/*
 * Stores a matrix of numbers in column-major order. The real parts sit in one double array and the
 * imaginary parts, when any have been stored, sit in a second. Cells that hold non-numeric objects
 * have their real slot set to a special NaN marker, and the object itself is kept in a hashtable
 * keyed by the raw array index. Cell (r,c) lives at m_offset + r + c*m_anr, so immutable column
 * and submatrix views can share a parent's arrays. The checked setters look at the copy-on-write
 * flag: when it is set they copy first (ReAllocate) and store into the copy; otherwise they grow
 * storage in place (Stretch) and store. Pointer entries are written through set_ptrs_raw and lose
 * their meaning once a number overwrites the marker.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Workflow.Run;

namespace Mcd
{
	[Serializable]
	public sealed partial class MatVal
	{
	    ///////////////////////////////////////////////////////////////////////////////
        // member variables
        
        public static double PtrNan;    // "pointer NaN" - a quiet NaN marking cells that hold pointers
        public static uint NanMask;     // int (high) part of ptr word
	    /// <summary>
	    /// Holds the logical shape (m_rows, m_cols), the storage row stride m_anr and the flag
	    /// bits; the logical shape can be smaller than what the arrays hold.
	    /// </summary>
	    public mat_val Data;        // matrix data
	    /// <summary>
	    /// Raw index of cell (0,0). It is nonzero only for the column and submatrix views, which
	    /// reuse the parent's arrays.
	    /// </summary>
	    public int m_offset;        // double offset of first element
	    public double[] m_rarr;     // array of real parts, required
	    public double[] m_iarr;     // array of imaginary parts, required for complex, null for real
	    /// <summary>
	    /// Keys are raw indices, offset included. An entry counts only while m_rarr at that index
	    /// still holds PtrNan, so entries whose cell has since been overwritten by a number stay in
	    /// the table and are skipped by the readers.
	    /// </summary>
	    public Hashtable m_parr;    // hashtable for pointers, null if no pointers present

        ///////////////////////////////////////////////////////////////////////////////
        // diagnostics/utils

        public int Rows { get { return Data.m_rows; } }
        public int Cols { get { return Data.m_cols; } }
        public int AllocRows { get { return Data.m_anr; } }
        public int Offset { get { return m_offset; } }
        /// <summary>
        /// True when the storage holds exactly the logical cells, e.g. a 3x2 matrix in a 6-element
        /// array; the offset is not checked.
        /// </summary>
        public bool Packed { get { return Data.m_rows*Data.m_cols == m_rarr.Length; } }

	    ///// has pointers somewhere in it?
	    public bool HasPtrs {
		    // Returns true at the first key whose cell still carries the marker. If no key does,
		    // the getter drops the whole table as a side effect, so reading this property can
		    // change m_parr.
		    get { 
			    if (m_parr == null) {
				    return false;
			    } else {
				    ICollection c = m_parr.Keys;
				    foreach (int key in c) {
					    if (IsPtrNan(ref m_rarr[key])) {
						    return true;
					    }
				    }
				    m_parr.Clear(); // clear if all are dead
				    m_parr = null;
				    return false;
			    }
		    }
	    }

        /// <summary>
        /// Scans the whole imaginary array, including slots outside the logical shape, and reports
        /// true only when some value is nonzero; an all-zero array counts as real.
        /// </summary>
        public bool HasImag { get { 
            if (m_iarr == null) {
                return false;
            } else {
                for (int i = 0; i < m_iarr.Length; ++i) {
                    if (m_iarr[i] != 0d) {
                        return true;
                    }
                }
                return false;
            }
        }}

	    ///// check for vector-ness / realness
	    public bool IsVector { get { return Data.m_cols == 1; } }
	    /// <summary>
	    /// Any pointer table, even one with only dead entries, makes this false, because HasPtrs is
	    /// not consulted here.
	    /// </summary>
	    public bool IsRealMatrix { get { return m_parr == null && !HasImag; } }
	    public bool IsRealVector { get { return Data.m_cols == 1 && m_parr == null && !HasImag; } }

	    ///// immutability check
	    public bool Immutable {
		    // The CopyOnWrite bit drives mcd_set_1, mcd_set_2, Fill and mcd_setcolumn: when it is
		    // set they store into a reallocated copy and leave this instance unchanged.
		    get { return (Data.m_flags & Flags.CopyOnWrite) != 0; }
		    set {
			    if (value) Data.m_flags |= Flags.CopyOnWrite;
			    else Data.m_flags &= ~Flags.CopyOnWrite;
		    }
	    }

	    ///// tag matrix as a range
	    public bool IsRange {
		    // The flag alone is not enough; the matrix must also currently be a real column vector
		    // with no pointer table.
		    get { return ((Data.m_flags & Flags.JoeyBit) != 0 && IsRealVector); }
		    set {
			    if (value) Data.m_flags |= Flags.JoeyBit;
			    else Data.m_flags &= ~Flags.JoeyBit;
		    }
	    }
	    
	    ///// check for vector-ness / realness, and cast
	    public static MatVal asRealVector(object mm) { 
		    // Non-raising form: returns null for non-matrices and for matrices that fail
		    // IsRealVector.
		    MatVal m = mm as MatVal;
		    return (m != null && m.IsRealVector) ? m : null;
	    }
        public static MatVal withRealVector(object mm) { return withRealVector(mm, 0); }
	    public static MatVal withRealVector(object mm, uint param) { 
		    MatVal m = mm as MatVal;
		    if (m == null || !m.IsRealVector) AppException.Raise("must be real vector", param);
		    return m;
	    }
	    public static MatVal withRealVector(object mm, string msg) { 
		    MatVal m = mm as MatVal;
		    if (m == null || !m.IsRealVector) AppException.Raise(msg);
		    return m;
	    }

	    ///// check for vector-ness / realness
	    public void assertRealVector() { assertRealVector(0); }
	    public void assertRealVector(uint param) {
		    if (!IsRealVector) AppException.Raise("must be real vector", param);
	    }
	    public void assertRealMatrix(uint param) {
		    if (!IsRealMatrix) AppException.Raise("must be real", param);
	    }
	    
	    // diagnostics
	    public override string ToString()
	    {
		    // Shows the shape and then at most 10 rows, each with up to three leading columns and
		    // "..." when there are more.
		    string result = "MatVal[" + Rows + "," + Cols + "]";
		    int r = System.Math.Min(Rows, 10);
		    for (int i = 0; i < r; ++i) {
			    switch(Cols) {
			    case 0: break;
			    case 1: result += "\n{ " + GetCellValue(i, 0) + " }"; break;
			    case 2: result += "\n{ " + GetCellValue(i, 0) + ", " + GetCellValue(i, 1) + " }"; break;
			    case 3: result += "\n{ " + GetCellValue(i, 0) + ", " + GetCellValue(i, 1) + ", " + GetCellValue(i, 2) + " }"; break;
			    default: result += "\n{ " + GetCellValue(i, 0) + ", " + GetCellValue(i, 1) + ", " + GetCellValue(i, 2) + ", ... }"; break;
			    }
		    }
		    return result;
	    }
	    public override bool Equals(object obj) {
		    // Equal when the shapes match and every cell matches. Numeric cells are compared
		    // through NumVal.Equals and pointer cells through the stored objects' Equals; storage
		    // stride, offset and flags play no part.
		    if (obj == null || GetType() != obj.GetType()) return false; // quick rejection
		    MatVal mat = (MatVal) obj;
		    int nr = Data.m_rows;
		    if (nr != mat.Data.m_rows) return false;
		    int nc = Data.m_cols;
		    if (nc != mat.Data.m_cols) return false;
		    // Two scratch NumVals are reused for every cell so the loop allocates nothing per
		    // element.
		    NumVal a = new NumVal();
		    NumVal b = new NumVal();
		    for (int c = 0; c < nc; ++c) {
			    for (int r = 0; r < nr; ++r) {
				    if (!(get_2_na(a, r, c).Equals(mat.get_2_na(b, r, c))))
					    return false;
			    }
		    }
		    return true;
	    }
	    public override int GetHashCode() {
            // Uses only the shape, which agrees with Equals because equal matrices have equal
            // shapes; for example, 3x2 gives 3*64+2 = 194.
            int chc = Rows;
            return chc.GetHashCode() * 64 + Cols.GetHashCode();
	    }

	    ///////////////////////////////////////////////////////////////////////////////
        // constructors

	    static MatVal() {
		    // PtrNan is built once, before any instance exists, so IsPtrNan and set_ptrs_raw
		    // always see the same marker.
		    NanMask = 0x7ff80000u;
		    PtrNan = ThePtrNan();
	    }

	    /// <summary>
	    /// Allocates c*anr zero-filled doubles. anr may exceed r to leave room for growth:
	    /// MatVal(2,3,false,4) gets 12 slots, and cell (1,2) is at 1+2*4 = 9.
	    /// </summary>
	    public MatVal(int r, int c, bool imag, int anr) {
		    m_rarr = new double[c*anr];
		    m_iarr = imag ? new double[c*anr] : null;
		    m_parr = null;
		    m_offset = 0;
		    Data.m_rows = r;
		    Data.m_cols = c;
		    Data.m_anr = anr;
		    Data.m_flags = Flags.ComplexSnan;
	    }
	    public MatVal(int r) : this(r, 1, false, r) { }
	    public MatVal(int r, int c) : this(r, c, false, r) { }
	    public MatVal(int r, int c, bool imag) : this(r, c, imag, r) { }

	    /// <summary>
	    /// Keeps the given arrays and table by reference, so they become this matrix's storage; no
	    /// shape checks are made against their lengths.
	    /// </summary>
	    public MatVal(double[] rarr, double[] iarr, int r, int c, int anr, Hashtable ptrs, Flags flags, int offset) {
		    m_rarr = rarr;
		    m_iarr = iarr;
		    m_parr = ptrs;
		    m_offset = offset;
		    Data.m_rows = r;
		    Data.m_cols = c;
		    Data.m_anr = anr;
		    Data.m_flags = flags;
	    }

	    public MatVal(double[] rarr, double[] iarr, int r, int c, int anr, Hashtable ptrs) : 
		    this(rarr, iarr, r, c, anr, ptrs, Flags.ComplexSnan, 0) { }
	    public MatVal(double[] rarr, double[] iarr, int r, int c, int anr) : 
		    this(rarr, iarr, r, c, anr, null, Flags.ComplexSnan, 0) { }
	    public MatVal(double[] rarr, double[] iarr, int r, int c) : 
		    this(rarr, iarr, r, c, r, null, Flags.ComplexSnan, 0) { }
	    public MatVal(double[] rarr, double[] iarr, int r) : 
		    this(rarr, iarr, r, 1, r, null, Flags.ComplexSnan, 0) { }
	    public MatVal(double[] rarr, double[] iarr) : 
		    this(rarr, iarr, rarr.Length, 1, rarr.Length, null, Flags.ComplexSnan, 0) { }
	    public MatVal(double[] rarr) : 
		    this(rarr, null, rarr.Length, 1, rarr.Length, null, Flags.ComplexSnan, 0) { }
	    public MatVal() : 
		    this(null,   null,   0, 0, 0, null, Flags.ComplexSnan, 0)          { }
	    public MatVal(MatVal m) : 
		    this(m.PackReal(), m.PackImag(), m.Rows, m.Cols, m.Rows, null, Flags.ComplexSnan, 0) {
		    if (m.HasPtrs) InitPtrs(m);
	    }

	    private void InitPtrs(MatVal m) {
		    m_parr = new Hashtable();
		    // The table is cloned only when the source is packed and the column stride matches, so
		    // the raw keys line up. Otherwise CopyPtrs re-inserts each live pointer through
		    // set_ptrs_2, which recomputes keys for this layout.
		    if (m.Packed && (Cols == 1 || AllocRows == m.AllocRows)) // faster for same structure
			    m_parr = (Hashtable) m.m_parr.Clone();
		    else
			    CopyPtrs(m);
	    }

	    ///////////////////////////////////////////////////////////////////////////////
        // for realloc

	    private MatVal(MatVal m, int r, int c) : 
            this(m.CopyResize(m.m_rarr, r, c),  m.m_iarr == null ? null : m.CopyResize(m.m_iarr, r, c),  System.Math.Max(r, m.Rows), System.Math.Max(c, m.Cols)) {
		    if (m.HasPtrs) InitPtrs(m);
	    }
	    
	    // special version for realloc that leaves rows and cols untouched
	    public static MatVal realloc(object o, int i, int j) { 
		    // Takes zero-based indices and keeps the logical shape. For a 2x2 matrix,
		    // realloc(m,4,0) builds 5x2 storage and then restores Rows=2 and Cols=2. A null input
		    // gives 0 rows, j+1 columns and stride i+1.
		    MatVal m = o as MatVal;
		    // clip to nonnegative
		    i = System.Math.Max(0, i);
		    j = System.Math.Max(0, j);
		    // if NULL, create empty matrix
		    if (m == null) return new MatVal(0, j+1, false, i+1);
		    // make new matrix
            MatVal res = new MatVal(m, i+1, j+1);
		    // preserve rows & cols, but don't write them back to original
            res.Data.m_rows = m.Data.m_rows;
            res.Data.m_cols = m.Data.m_cols;
		    return res;
	    }

	    ///////////////////////////////////////////////////////////////////////////////
        // for columns

	    private MatVal(MatVal m, int col) :
            this(m.m_rarr, m.m_iarr, m.Rows, 1, m.AllocRows, null, Flags.StringTag, m.Index(0, col)) {
            if (m.m_parr != null) {
                TrimPtrs(m.m_parr);
            }
	    }
	    
        /// <summary>
        /// Walks only the cells inside this view's window and copies the parent's entries whose
        /// cells still carry the marker; m_parr stays null if none are found.
        /// </summary>
        private void TrimPtrs(Hashtable parr) {
            int rows = Rows;
            int cols = Cols;
            int anr = AllocRows;
            for (int col = 0; col < cols; col += 1) {
                int cindex = col * anr + m_offset;
                int limit = cindex + rows;
                for (int row = cindex; row < limit; row += 1) {
                    if (IsPtrNan(ref m_rarr[row])) {
                        if (m_parr == null) m_parr = new Hashtable();
                        m_parr[row] = parr[row];
                    }
                }
            }
        }

	    public static object mcd_column(object o, int i) { 
		    MatVal m = o as MatVal;
		    if (m == null)         AppException.Raise("must be array", 1);
		    // The numbers passed to Raise give the position of the offending argument.
		    if (i<0 || i>=m.Cols)  AppException.Raise("index out of bounds", 2);
		    return m.Column(i);
	    }

        public MatVal Column(int col) {
            // A shared view is returned only for copy-on-write sources, since in-place writes to a
            // mutable source would show through a view; mutable sources get a packed copy with
            // re-keyed pointers.
            if (!Immutable) {
                return new MatVal(PackReal(col), PackImag(col), Rows, 1, Rows, PackPtrs(col));
            } else {
                return new MatVal(this, col);
            }
        }
        

	    ///////////////////////////////////////////////////////////////////////////////
        // for submatrices

	    private MatVal(MatVal m, int r1, int r2, int c1, int c2) :
            this(m.m_rarr, m.m_iarr, r2-r1, c2-c1, m.AllocRows, null, Flags.StringTag, m.Index(r1, c1)) {
            if (m.m_parr != null) {
                SubMatrixPtrs(m, r1, r2, c1, c2);
            }
	    }

        public MatVal SubMatrix(uint r1, uint r2, uint c1, uint c2) {
            // Empty or out-of-range rectangles raise. For a 4x4 source, SubMatrix(1,3,0,2) is a
            // 2x2 view with offset 1.
            if (r1 < r2 && c1 < c2 && r2 <= Rows && c2 <= Cols) {
                // Marks the source copy-on-write before sharing its arrays, so later checked
                // writes to it go to a copy instead of changing the view.
                Immutable = true;
                return new MatVal(this, (int) r1, (int) r2, (int) c1, (int) c2);
            } else {
                AppException.Raise("index out of bounds", 1);
                return null;
            }
        }

        ///////////////////////////////////////////////////////////////////////////////

        public MatVal(object[] vals) : this(vals.Length, 1) {
            int size = vals.Length;
            // Rows is reset to 0 so each PushRaw writes the next slot and counts back up to
            // vals.Length.
            Data.m_rows = 0;
            for (int i = 0; i < size; ++i) PushRaw(vals[i]);
        }

        ///////////////////////////////////////////////////////////////////////////////
        // utility for constructing an array

        public static MatVal reserve(int n) { MatVal m = new MatVal(n); m.Data.m_rows = 0; return m; }
        public static MatVal reserve(int r, int c) { MatVal m = new MatVal(r, c); m.Data.m_rows = 0; return m; }

        ///////////////////////////////////////////////////////////////////////////////
        // return a column vector with one element

        public static MatVal Singleton(object o) { MatVal m = new MatVal(1); m.StoreElement(0, o); return m; }
        
        ///////////////////////////////////////////////////////////////////////////////
        // mutable push operation

        public MatVal Push(object o) { return mcd_set_1(Data.m_rows, o); }
        /// <summary>
        /// Unchecked append into already reserved storage.
        /// </summary>
        public MatVal PushRaw(object o) { StoreElement(Data.m_rows++, o); return this; }
        /// <summary>
        /// Returns the new row count, which is the index just written plus one.
        /// </summary>
        public int PushRawIndex(object o) { StoreElement(Data.m_rows++, o); return Data.m_rows; }
        
        ///////////////////////////////////////////////////////////////////////////////
        // fills with replicated value

        public static MatVal Replicate(object o, int n) { return new MatVal(n).FillThis(o, 0, 1, n); }

        ///////////////////////////////////////////////////////////////////////////////
        // change shape

        public MatVal Reshape(int r, int c) {
            // Only the metadata changes, so the column-major data is reread with the new stride: a
            // packed 6-element 2x3 read as 3x2 takes elements 0-2 as the first column. The storage
            // must already hold r*c values from the offset.
            Data.m_rows = r; Data.m_anr = r; Data.m_cols = c;
            return this;
        }

        ///////////////////////////////////////////////////////////////////////////////
        // set rows to storage rows

        public MatVal SetShape() {
            // Exposes every allocated row, for example after realloc has grown storage without
            // changing Rows.
            Data.m_rows = Data.m_anr;
            return this;
        }

        ///////////////////////////////////////////////////////////////////////////////
        // vector getter

        public static object mcd_get_1(object m, object i) {
            MatVal mv = m as MatVal;
            if (mv == null)    AppException.Raise("must be vector", 1);
            NumVal iv = i as NumVal;
            if (iv == null)    AppException.Raise("must be integer", 2);
            // The index arrives as a NumVal and is converted by asInt; the cast to uint turns a
            // negative value into a huge one, which the bounds check then rejects.
            return mv.mcd_get_1((uint) iv.asInt("must be integer", 2));
        }

        public static object mcd_getm_1(object m, int i) {
            MatVal mv = m as MatVal;
            if (mv == null)    AppException.Raise("must be vector", 1);
            // For i = -1 the cast gives 4294967295, which is never below Rows, so the call raises
            // "index out of bounds".
            return mv.mcd_get_1((uint) i);
        }

        public object mcd_get_1(uint i) {
            // Exactly one column is required; the single-index form has no row-major meaning.
            if (Data.m_cols != 1)    AppException.Raise("must be vector", 1);
            if (i >= Data.m_rows)  AppException.Raise("index out of bounds", 2);
            return GetValue((int) i);
        }

        ///////////////////////////////////////////////////////////////////////////////
        // matrix getter

        public static object mcd_getm_2(object m, int i, int j) {
            MatVal mv = m as MatVal;
            if (mv == null)    AppException.Raise("must be matrix", 1);
            return mv.mcd_get_2((uint) i, (uint) j);
        }

        /// <summary>
        /// Negative ints reach this method as large uints through the int overloads, so one
        /// comparison per axis covers both ends.
        /// </summary>
        public object mcd_get_2(uint i, uint j) {
            if (i >= Data.m_rows)  AppException.Raise("index out of bounds", 2);
            if (j >= Data.m_cols)  AppException.Raise("index out of bounds", 3);
            return GetCellValue((int) i, (int) j);
        }

        public object mcd_get_1(int i) { return mcd_get_1((uint) i); }
        public object mcd_get_2(int i, int j) { return mcd_get_2((uint) i, (uint) j); }

        /// <summary>
        /// Checked aliases of the vector and matrix getters.
        /// </summary>
        public object ElementAt(int i) { return mcd_get_1((uint) i); }
        public object CellAt(int i, int j) { return mcd_get_2((uint) i, (uint) j); }

        ///////////////////////////////////////////////////////////////////////////////
        // handy for converting the raw index back and forth

        public int Index(int r)      { return r + m_offset; }
        /// <summary>
        /// With offset 5 and stride 4, Index(1,2) = 5+1+8 = 14, and RowOf(14) = 9%4 = 1 and
        /// ColOf(14) = 9/4 = 2 map it back.
        /// </summary>
        public int Index(int r, int c)  { return m_offset + r + AllocRows*c; }
        public int RowOf(int idx) { return (idx-m_offset) % AllocRows; }
        public int ColOf(int idx) { return (idx-m_offset) / AllocRows; }
        
        ///////////////////////////////////////////////////////////////////////////////
        // vector getter (unchecked)

        public object GetValue(int i) { 
            int index = i + m_offset;
            double real = m_rarr[index];
            return IsPtrNan(ref real) ? m_parr[index] : new NumVal(real, m_iarr == null ? 0d : m_iarr[index]);
	    }

        /// <summary>
        /// Fills the caller's NumVal instead of allocating one, so for numeric cells the returned
        /// object is that same scratch value and the next call with it overwrites it.
        /// </summary>
        public object get_1_na(NumVal n, int i) { 
            int index = i + m_offset;
            double real = m_rarr[index];
            if (IsPtrNan(ref real)) return m_parr[index];
            n.Data.rp = real; n.Data.ip = m_iarr == null ? 0d : m_iarr[index]; return n;
	    }

        public object GetCellValue(int i, int j) {
            // The column stride is the storage row count m_anr, not Rows.
            int index = i + m_offset + j*Data.m_anr;
            double real = m_rarr[index];
            return IsPtrNan(ref real) ? m_parr[index] : new NumVal(real, m_iarr == null ? 0d : m_iarr[index]);
        }

        public object get_2_na(NumVal n, int i, int j) {
            int index = i + m_offset + j * Data.m_anr;
            double real = m_rarr[index];
            if (IsPtrNan(ref real)) return m_parr[index];
            n.Data.rp = real; n.Data.ip = m_iarr == null ? 0d : m_iarr[index]; return n;
        }

        /// <summary>
        /// Raw reads without checks: a pointer cell yields PtrNan, and the imaginary getters need
        /// m_iarr to exist. The _raw forms take an index that already includes the offset.
        /// </summary>
        public double get_real(int i) { return m_rarr[i + m_offset]; }
        public double get_real(int i, int j) { return m_rarr[i + m_offset + j * Data.m_anr]; }
        public double get_imag(int i) { return m_iarr[i + m_offset]; }
        public double get_imag(int i, int j) { return m_iarr[i + m_offset + j * Data.m_anr]; }
        public double get_real_raw(int idx) { return m_rarr[idx]; }
        public double get_imag_raw(int idx) { return m_iarr[idx]; }


        ///////////////////////////////////////////////////////////////////////////////
        // vector setter

        public static MatVal mcd_setm_1(object o, int i, object v) {
            MatVal m = o as MatVal;
            // With no matrix yet, creates a vector of i+1 rows with storage for at least 4, so
            // index 0 gives 1 row in 4 slots.
            if (m == null) { // check index, allocate room for at least 4 elements
                if (i < 0)   AppException.Raise("index out of bounds", 2);
                MatVal res = new MatVal(i+1, 1, false, System.Math.Max(i+1, 4));
                res.StoreElement(i, v);
                return res;
            }
            return m.mcd_set_1(i, v);
        }

        public MatVal mcd_set_1(int i, object v) {
            if (i < 0)            AppException.Raise("index out of bounds", 2);
            // More than one column raises; a single column or an empty column count passes.
            if (Data.m_cols > 1)       AppException.Raise("must be vector", 1);
            if (Immutable) {
                // Copy-on-write: the value goes into a grown copy and the original is returned
                // untouched to its other holders.
                MatVal m = ReAllocate(i+1);
                m.StoreElement(i, v);
                return m;
            } else {
		        // Mutable path: rows and storage grow as needed and the value is written in place.
		        Stretch(i+1);
		        StoreElement(i, v);
            }
		    return this;
	    }

        /// <summary>
        /// In-place store that ignores the copy-on-write flag and the column count.
        /// </summary>
        public MatVal UpdateElement(int i, object v) {
            if (i < 0)            AppException.Raise("index out of bounds", 2);
            Stretch(i+1);
            StoreElement(i, v);
		    return this;
	    }

        ///////////////////////////////////////////////////////////////////////////////
        // matrix setter

        public static MatVal mcd_setm_2(object o, int i, int j, object v) {
            MatVal m = o as MatVal;
            if (m == null) {
                if (i < 0)  AppException.Raise("index out of bounds", 2);
                if (j < 0)  AppException.Raise("index out of bounds", 3);
				// A new matrix sized exactly (i+1)x(j+1), with no spare room.
				MatVal res = new MatVal(i+1, j+1);
                res.StoreCell(i, j, v);
                return res;
            }
            return m.mcd_set_2(i, j, v);
        }
	    
        public MatVal mcd_set_2(int i, int j, object v) {
            if (i < 0)           AppException.Raise("index out of bounds", 2);
            if (j < 0)           AppException.Raise("index out of bounds", 3);
            // Copy-on-write works as in mcd_set_1, but the copy is grown in both directions.
            if (Immutable) {
                MatVal m = ReAllocate(i+1, j+1);
                m.StoreCell(i, j, v);
                return m;
            } else {
                Stretch(i+1, j+1);
                StoreCell(i, j, v);
            }
		    return this;
	    }

        /// <summary>
        /// In-place matrix store that ignores the copy-on-write flag.
        /// </summary>
        public MatVal UpdateCell(int i, int j, object v) {
            if (i < 0)           AppException.Raise("index out of bounds", 2);
            if (j < 0)           AppException.Raise("index out of bounds", 3);
            Stretch(i+1, j+1);
            StoreCell(i, j, v);
		    return this;
	    }

	    ///////////////////////////////////////////////////////////////////////////////
        // set column

	    public static MatVal mcd_setcolumn(object o, int i, object v) {
		    // v may be a column vector or a single value, which is wrapped as a one-row vector;
		    // the result gets at least i+1 columns and v.Rows rows.
		    if (i < 0)  AppException.Raise("index out of bounds", 2);
		    MatVal m = o as MatVal;
            if (m == null) {
                MatVal mv = v as MatVal;
                if (mv == null) mv = Singleton(v);
                int r = mv.Rows;
				MatVal res = new MatVal(r, i+1);
                res.setcolumn(i, mv);
                return res;
            } else if (m.Immutable) {
                MatVal mv = v as MatVal;
                if (mv == null) mv = Singleton(v);
                int r = mv.Rows;
                MatVal res = m.ReAllocate(r, i+1);
                res.setcolumn(i, mv);
                return res;
            } else {
                // Mutable target: written in place and returned as the same instance.
                m.setcolumn(i, v);
                return m;
            }
	    }

	    public MatVal setcolumn(int i, object o) { 
		    MatVal m = o as MatVal;
		    if (m == null) m = Singleton(o);
		    int r = m.Rows;
		    // The source must have exactly one column, or the call raises.
		    if (!m.IsVector) AppException.Raise("must be vector", 2);
		    // Grows the target to at least r rows and i+1 columns; when the target already has
		    // more rows than v, the rows below v keep their old values.
		    Stretch(r, i+1); 
		    setcol(i, m);
		    return this;
	    }

        /// <summary>
        /// Storage must already cover column i. The real values are copied and the imaginary slots
        /// are zeroed or copied. Pointer entries are fetched from v by its own raw index and stored
        /// under this matrix's raw index, but only where the copied value carries the marker.
        /// </summary>
        public void setcol(int i, MatVal v) {
            int count = v.Rows;
            int off = m_offset + i*Data.m_anr;
            Copy(v.m_rarr, v.m_offset, m_rarr, off, count);
            if (v.m_iarr == null) {
                if (m_iarr != null) FillArr(m_iarr, 0, off, 1, count);
            } else {
                if (m_iarr == null) AllocImaginary();
                Copy(v.m_iarr, v.m_offset, m_iarr, off, count);
            }
            if (v.HasPtrs) {
                if (m_parr == null) m_parr = new Hashtable();
                for (int k = 0; k < count; ++k) {
                    if (IsPtrNan(ref m_rarr[k + off])) {
                        m_parr[off + k] = v.m_parr[k + v.m_offset];
                    }
                }
            }
        }

	    ///////////////////////////////////////////////////////////////////////////////
        // matrix setter

        public MatVal setblock(int i, int j, object v) { 
            MatVal m = v as MatVal;
            if (m == null) { 
                Stretch(i+1, j+1);
                StoreCell(i, j, v);
            } else { 
                Stretch(i+m.Rows, j+m.Cols); 
                setmatrix(i, j, m);
            } 
            return this;
        }

        /// <summary>
        /// Copies v column by column, advancing each side by its own stride. Placing a 2x2 at (1,1)
        /// in a target with stride 5 starts at offset+6, copies 2 values, then moves on by 5.
        /// </summary>
        public void setmatrix(int i, int j, MatVal v) {
            int rr = v.Rows;
            int rc = v.Cols;
            int ar = AllocRows;
            int av = v.AllocRows;
            int off = m_offset + i + j*ar;
            int offv = v.m_offset;
		
		    // The imaginary array must exist before the loop if the source has one; the loop
		    // writes into it.
		    if (v.m_iarr != null && m_iarr == null) AllocImaginary();

            for (int k = 0; k < rc; ++k) {
                Copy(v.m_rarr, offv, m_rarr, off, rr);
                if (v.m_iarr == null) {
                    if (m_iarr != null) FillArr(m_iarr, 0, off, 1, rr);
                } else Copy(v.m_iarr, offv, m_iarr, off, rr);
                offv += av; off += ar;
            }

		    // Pointer entries are re-stored through set_ptrs_2, shifted by (i,j).
		    if (v.HasPtrs) AssignPtrs(v, i, j);
        }

	    ///////////////////////////////////////////////////////////////////////////////
        // reallocation
    
        public static MatVal ReAlloc(object o, int r) { 
            MatVal m = o as MatVal;
            return m == null ? new MatVal(r) : m.ReAllocate(r); 
        }
	    public static MatVal ReAlloc(object o, int r, int c) { 
            MatVal m = o as MatVal;
            return m == null ? new MatVal(r, c) : m.ReAllocate(r, c); 
        }
	    /// <summary>
	    /// Always returns a new matrix that is never smaller than the current shape; this instance
	    /// is not changed.
	    /// </summary>
	    public MatVal ReAllocate(int r) { return new MatVal(this, System.Math.Max(r, Rows), 1); }
	    public MatVal ReAllocate(int r, int c) { return new MatVal(this, System.Math.Max(r, Rows), System.Math.Max(c, Cols)); }

	    ///////////////////////////////////////////////////////////////////////////////
	    // unchecked setters
    
	    public void StoreElement(int i, object x) { 
            // NumVal values take the numeric path; any other object is stored as a pointer cell.
            NumVal n = x as NumVal;
            if (n != null) StoreElement(i, n);
		    else set_ptrs_1(i, x);
	    }
	    public void StoreCell(int i, int j, object x) {
            NumVal n = x as NumVal;
		    if (n != null) StoreCell(i, j, n);
            else set_ptrs_2(i, j, x);
	    }

	    public void StoreElement(int i, NumVal x) { 
            // The imaginary array is created only when a nonzero imaginary part first arrives, so
            // real matrices never carry one.
            if (m_iarr == null) {
		        if (x.Data.ip == 0) StoreElement(i, x.Data.rp);
                else { AllocImaginary(); StoreElement(i, x.Data.rp, x.Data.ip); }
            } else StoreElement(i, x.Data.rp, x.Data.ip);
	    }

        public void StoreCell(int i, int j, NumVal x) { 
            if (m_iarr == null) {
		        if (x.Data.ip == 0) StoreCell(i, j, x.Data.rp);
                else { AllocImaginary(); StoreCell(i, j, x.Data.rp, x.Data.ip); }
            } else StoreCell(i, j, x.Data.rp, x.Data.ip); 
        }

        public void set_ptrs_1(int i, object p) {
            MatVal m = p as MatVal;
            if (m != null) {
                // Storing a matrix in itself, or in one it already reaches, would make a cycle, so
                // a copy is stored instead.
                if (m == this || m.contains(this))
                    p = m = new MatVal(m);
                // The stored matrix is marked copy-on-write, so later checked writes through other
                // references copy rather than change the value held here.
                m.Immutable = true;
            }
	        set_ptrs_raw(i + m_offset, p);
        }
        public void set_ptrs_2(int i, int j, object p) {
            MatVal m = p as MatVal;
            if (m != null) {
                if (m == this || m.contains(this))
                    p = m = new MatVal(m);
                m.Immutable = true;
            }
	        set_ptrs_raw(Index(i, j), p);
        }

        /// <summary>
        /// Depth-first search by reference through stored matrices. Entries whose marker has been
        /// overwritten are searched too.
        /// </summary>
        public bool contains(object p) {
		    if (m_parr != null) {
			    foreach (DictionaryEntry e in m_parr) {
				    if (e.Value == p) return true;
				    MatVal m = e.Value as MatVal;
				    if (m != null && m.contains(p)) return true;
			    }
		    }
		    return false;
        }
        private void set_ptrs_raw(int off, object p) {
	        if (m_parr == null) m_parr = new Hashtable(); 
	        // The object goes into the table before the real slot is set to the marker; both keys
	        // are the raw index.
	        m_parr[off] = NumVal.NotNoValue(p);
            m_rarr[off] = PtrNan;
        }
        /// <summary>
        /// Writing a number over a pointer cell leaves its table entry in place, but the entry
        /// becomes dead because the marker is gone.
        /// </summary>
        public void StoreCell(int i, int j, double r) { 
            m_rarr[Index(i, j)] = r;
	    }
	    /// <summary>
	    /// Allocates the imaginary array on first use, so this works on a real matrix.
	    /// </summary>
	    public void set_2i(int i, int j, double imag) { 
	        if (m_iarr == null) AllocImaginary();
            m_iarr[Index(i, j)] = imag;
	    }
	    /// <summary>
	    /// Requires the imaginary array to exist already.
	    /// </summary>
	    public void StoreCell(int i, int j, double re, double im) {
            int idx = Index(i, j); m_rarr[idx] = re; m_iarr[idx] = im;
	    }
        public void StoreElement(int i, double re) { 
            m_rarr[i + m_offset] = re;
	    }
	    public void StoreElement(int i, double re, double im) {
	        int idx = i + m_offset; m_rarr[idx] = re; m_iarr[idx] = im;
	    }

	    ///////////////////////////////////////////////////////////////////////////////
        // vectorization
        
	    private struct arg_desc {
		    public int m_pos;
		    public NumVal m_tmp;
		    public MatVal Matrix;
		    
		    /// <summary>
		    /// Overwrites that slot of the shared args array with the cell value, so after
		    /// vectorize the caller's array holds the last cell's values rather than the matrices.
		    /// </summary>
		    public void FetchInto(object[] args, int i, int j) {
			    args[m_pos] = Matrix.get_2_na(m_tmp, i, j);
		    }
	    }
	    /// <summary>
	    /// Applies f cell by cell across all matrix arguments, which must share one shape; other
	    /// arguments are passed unchanged. For args (m 2x1, 3, n 2x1), f runs on (m0,3,n0) and then
	    /// on (m1,3,n1).
	    /// </summary>
	    public static object vectorize(Function f, object[] args) {
		    int nargs = args.Length;
		    arg_desc[] vargs = null;
		    
		    // compute size of result and descriptors
		    int nt = 0;
		    int numrows = 0;
		    int numcols = 0;
		    for (int i = 0; i < nargs; ++i) {
			    MatVal mv = args[i] as MatVal;
			    if (mv != null) {
				    if (nt == 0) {
					    // Sized from the first matrix's position, which leaves room for every
					    // matrix argument after it.
					    vargs = new arg_desc[nargs-i];
					    numrows = mv.Rows;
					    numcols = mv.Cols;
				    } else {
					    if (numrows != mv.Rows || numcols != mv.Cols)
						    AppException.Raise("unequal vector dimensions");
				    }
				    vargs[nt].Matrix = mv;
				    vargs[nt].m_pos = i;
				    vargs[nt].m_tmp = new NumVal();
				    ++nt;
			    }
		    }
		    
		    // special case if no vector args
		    if (nt == 0) return f.Apply(args);
		    		    
		    MatVal result = new MatVal(numrows, numcols);
		    for (int j = 0; j < numcols; ++j) {
			    for (int i = 0; i < numrows; ++i) {
				    for (int k = 0; k < nt; ++k) vargs[k].FetchInto(args, i, j);
				    // Results go through StoreCell(object), so non-numeric results become pointer
				    // cells.
				    result.StoreCell(i, j, f.Apply(args));
			    }
		    }
		    return result;
	    }

	    ///////////////////////////////////////////////////////////////////////////////
        // transpose
	    
        public MatVal Transpose() {
            // The arrays come out packed as Cols x Rows, and each live pointer is then re-stored
            // at its swapped coordinates.
            MatVal m = new MatVal(TransposeReal(), TransposeImag(), Cols, Rows);
            m.TransposePtrs(this);
            return m;
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        // fill with a value
	    
        public MatVal Fill(object v, int init, int incr, int n) {
            // One past the last written index. For init 2, incr 3 and n 4 the writes land at
            // 2,5,8,11, so resize is 12; a step of 0 or less only checks init.
            int resize = (incr > 0 ? init + incr*(n-1) : init) + 1; // last index out of bounds?
            if (Immutable) {
                MatVal m = ReAllocate(resize);
                return m.FillThis(v, init, incr, n);
            } else {
                Stretch(resize);
                return FillThis(v, init, incr, n);
            }
        }
        
        private MatVal FillThis(object o, int init, int incr, int n) {
            NumVal x = o as NumVal;
            if (x != null) return FillThis(x, init, incr, n);
            else return FillThisPtrs(o, init, incr, n);
        }
        
        /// <summary>
        /// A real value keeps a real matrix real; a nonzero imaginary part allocates the imaginary
        /// array before both parts are filled.
        /// </summary>
        private MatVal FillThis(NumVal x, int init, int incr, int n) {
		    int off = init + m_offset;
            if (m_iarr == null) {
		        if (x.Data.ip == 0) {
			        FillArr(m_rarr, x.Data.rp, off, incr, n);
			        return this;
		        } else AllocImaginary();
	        }
		    FillArr(m_rarr, x.Data.rp, off, incr, n);
		    FillArr(m_iarr, x.Data.ip, off, incr, n);
		    return this;
        }
        
        /// <summary>
        /// Every target cell receives the same object reference, stored raw without the cycle check
        /// or copy-on-write marking that set_ptrs_1 applies.
        /// </summary>
        private MatVal FillThisPtrs(object p, int init, int incr, int n) {
		    int off = init + m_offset;
            for (int i = 0; i < n; ++i) {
				set_ptrs_raw(off, p);
				off += incr;
			}
		    return this;
        }

	    ///////////////////////////////////////////////////////////////////////////////
        // fix matrix if it's still mutable, and return it
	    
        public MatVal Fix()            { Immutable = true; return this; }
	    public static MatVal Fix(object o) { 
            MatVal m = o as MatVal; 
            return m != null ? m.Fix() : null; 
        }
	    public static object FixForExport(object o) {
            MatVal m = o as MatVal;
		    // Anything that is not a matrix passes through unchanged.
		    if (m != null) return m.Fix();
            else return o;
	    }

	    ///////////////////////////////////////////////////////////////////////////////
	    // utility to simulate the special encoding of bits in double
	    
	    public static unsafe bool IsPtrNan(ref double r) {
		    fixed (double *parg = &r) {
				int *words = (int *) parg;
				return words[1] == -1;
			}
	    }
	    
	    /// <summary>
	    /// Sets every bit of the double, which under IEEE 754 is a NaN because its exponent bits
	    /// are all set and its mantissa is nonzero.
	    /// </summary>
	    public static double ThePtrNan() {
			double res;
		    
		    // messy, but we're guaranteed to be consistent in little-Endianess...
		    unsafe {
				double *parg = &res;
				int *words = (int *) parg;
				words[0] = unchecked((int)0xffffffff);
				words[1] = unchecked((int)0xffffffff);
			}
			
		    return res;
	    }
	    
	    private bool IsPtrNan(int r, int c) {
		    return IsPtrNan(ref m_rarr[Index(r, c)]);
	    }

	    ///////////////////////////////////////////////////////////////////////////////
	    // utility for external memcpy code, which fills these arrays directly
		
	    public void AllocImaginary() {
		    m_iarr = new double[m_rarr.Length];
	    }
	    /// <summary>
	    /// Keeps the caller's array by reference, with no length check.
	    /// </summary>
	    public void AllocImaginary(double[] iarr) {
		    m_iarr = iarr;
	    }
	    
	    ///////////////////////////////////////////////////////////////////////////////
        // raw array stuff for fill
	
	    private static void FillArr(double[] arr, double v, int init, int incr, int n) {	    
		    // A step of 1 takes a plain contiguous loop; other steps write n slots, e.g. init 1,
		    // step 2, n 3 writes 1,3,5.
		    if (incr == 1) {
			    for (int i = init, limit = init+n; i < limit; ++i) arr[i] = v;
			    return;
		    }
		    int pos = init;
		    for (; --n >= 0; pos += incr) arr[pos] = v;
	    }

	    ///////////////////////////////////////////////////////////////////////////////
	    // raw array stuff for transpose
	    
	    private double[] TransposeArr(double[] arr) {
		    int rr = Rows; // number of rows
		    int rc = Cols; // number of cols
		    int av = AllocRows;  // storage rows
		    int off = Offset;

		    // Source cell (i,j) goes to j + i*Cols in the packed result, so for a 2x3 source, cell
		    // (1,2) lands at 2+3 = 5.
		    double[] result = new double[rr*rc]; // packed data only
            int vpos = off;
		    for (int j = 0; j < rc; ++j) {
			    int pos = j;
                vpos = off + j*av;
			    for (int i = 0; i < rr; ++i) {
				    result[pos] = arr[vpos++];
				    pos += rc;
			    }
		    }
            return result;
	    }
	    
	    ///////////////////////////////////////////////////////////////////////////////
	    // raw array stuff for copy
	
		private static unsafe void Copy(double[] src, int src_offset, double[] dst, int dst_offset, int n) {
			// The guard skips pinning when nothing is copied, so an empty destination is never
			// indexed.
			if (n > 0)
			fixed (double *d = &dst[dst_offset])
				Marshal.Copy(src, src_offset, (IntPtr) d, n);
		}

		private double[] Pack(double[] arr) {
		    int rr = Rows; // result number of rows
		    int rc = Cols; // result number of cols
		    int av = AllocRows; // result storage rows
		    int off = Offset;
		    double[] result = new double[rr*rc]; // packed data only
		    // When the stride equals the row count the columns are adjacent and one copy suffices;
		    // otherwise each column is copied separately.
		    if (av == rr) {
		        Copy(arr, off, result, 0, rr * rc);
		    } else {
			    for (int j = 0; j < rc; j += 1) {
				    Copy(arr, off + av*j, result, rr*j, rr);
				}
            }
            return result;
	    }

	    /// <summary>
	    /// Copies the rectangle of rows r1..r2-1 and columns c1..c2-1 into a packed array.
	    /// </summary>
	    private double[] Pack(double[] arr, int r1, int r2, int c1, int c2) {
		    int av = AllocRows; // source storage rows
		    int off = Offset + r1 + av*c1;
		    int rrr = r2-r1;
            int rcc = c2-c1;
		    double[] result = new double[rrr*rcc]; // packed data only
			for (int j = 0; j < rcc; ++j) {
				Copy(arr, off + av*j, result, rrr*j, rrr);
			}
			return result;
	    }

	    private double[] Pack(double[] arr, int c) {
		    int rr = Rows; // result number of rows
		    double[] result = new double[rr]; // packed data only
            Copy(arr, Offset + AllocRows*c, result, 0, rr);
            return result;
	    }

        /// <summary>
        /// Boxes every cell in column-major order, returning pointer cells as their stored objects.
        /// </summary>
        public object[] PackObjects() {
            int r = Rows;
            int c = Cols;
            object[] arr = new object[r*c];
            int pos = 0;
            for (int j = 0; j < c; ++j) {
                for (int i = 0; i < r; ++i) {
                    arr[pos++] = GetCellValue(i, j);
                }
            }
            return arr;
        }
        
	    ///////////////////////////////////////////////////////////////////////////////
        // raw array stuff for realloc
	    
        private void Stretch(int n) {
            if (n > Data.m_rows) {
                if (n > Data.m_anr) {
				    int anr = System.Math.Max(n, 2*Data.m_anr);
				    m_rarr = Resize(m_rarr, anr);
				    m_iarr = m_iarr == null ? null : Resize(m_iarr, anr);
				    Data.m_anr = anr;
                }
                Data.m_rows = n;
            }
	    }

	    private void Stretch(int r, int c) { // being lazy here & only checking matching cols
            if (c > Data.m_cols) {
                // If the current stride leaves room for c columns, widening is free; otherwise the
                // storage is rebuilt below with stride max(r, Rows).
                if (m_rarr == null || c*Data.m_anr <= m_rarr.Length) {
                    Data.m_cols = c;
                } else {
			        int r1 = System.Math.Max(r, Rows);
			        // Pointer keys depend on the stride, so they are re-keyed before the arrays
			        // change whenever the stride changes.
			        if (m_parr != null && r1 != Data.m_anr)
				        m_parr = ResizePtrs(r1, m_offset);
                    m_rarr = Resize(m_rarr, r1, c);
				    m_iarr = m_iarr == null ? null : Resize(m_iarr, r1, c);
                    Data.m_rows = r1;
                    Data.m_cols = c;
                    Data.m_anr = r1;
			        return;
                }
            }
            if (r > Data.m_rows) {
                if (r > Data.m_anr) {
                    int c1 = System.Math.Max(c, Cols);
				    // Doubles the stride, but caps it near 2^24 total cells unless r needs more.
				    // With stride 4, c 3 and r 5, min(8, 5592405) = 8, so r1 = 8.
				    int r1 = System.Math.Max(r, System.Math.Min(2*Data.m_anr, (1<<24)/c1));
                    // The stride always changes here, so pointer keys are rebuilt.
                    if (m_parr != null) m_parr = ResizePtrs(r1, m_offset);
				    m_rarr = Resize(m_rarr, r1, c1);
				    m_iarr = m_iarr == null ? null : Resize(m_iarr, r1, c1);
				    Data.m_cols = c1;
				    Data.m_anr = r1;
                }
                Data.m_rows = r;
            }
	    }

	    // extend
	    private double[] Resize(double[] arr, int nr) { 
            // Copies the current Rows values from the offset into the start of a new array of
            // length nr.
            double[] res = new double[nr];
		    Copy(arr, Offset, res, 0, Rows);
		    return res;
	    }
	    // extend & repack
	    private double[] CopyResize(double[] arr, int nr, int nc) { 
		    // Never shrinks: the new size is at least the current logical shape.
		    return Resize(arr, System.Math.Max(nr, Rows), System.Math.Max(nc, Cols));
	    }
	    // Repack
	    private double[] Resize(double[] arr, int nr, int nc) {
		    int rr = Rows; // existing matrix rows
		    int rc = Cols; // existing matrix cols
		    
		    int av = AllocRows;  // existing matrix storage rows
		    int off = Offset;
		    
		    double[] result = new double[nr*nc];
		    // With an unchanged stride, all existing columns are contiguous and copied in one
		    // call; otherwise each column gets its own copy at the new stride.
		    if (nr == av) {
			    Copy(arr, off, result, 0, nr*rc); // rc columns with exactly the same length
			    return result;
		    }
		    for (int j = 0; j < rc; ++j) {
			    Copy(arr, off + av*j, result, nr*j, rr);
		    }
		    return result;
	    }

	    ///////////////////////////////////////////////////////////////////////////////
	    // raw array utilities
	    
        public double[] PackReal()          { return Pack(m_rarr); }
        public double[] PackReal(int c)     { return Pack(m_rarr, c); }
        public double[] PackReal(int r1, int r2, int c1, int c2) { return Pack(m_rarr, r1, r2, c1, c2); }
        
        /// <summary>
        /// The imaginary forms return null for real matrices, which the constructors take to mean
        /// no imaginary part.
        /// </summary>
        public double[] PackImag()          { return m_iarr == null ? null : Pack(m_iarr); }
        public double[] PackImag(int c)     { return m_iarr == null ? null : Pack(m_iarr, c); }
	    public double[] PackImag(int r1, int r2, int c1, int c2) { return m_iarr == null ? null : Pack(m_iarr, r1, r2, c1, c2); }

        public double[] TransposeReal()     { return TransposeArr(m_rarr); }
        public double[] TransposeImag()     { return m_iarr == null ? null : TransposeArr(m_iarr); }

	    ///////////////////////////////////////////////////////////////////////////////
	    // pointer array utilities
	    
        private Hashtable PackPtrs(int c){ return PackPtrs(0, Rows, c, c+1); }
        /// <summary>
        /// Keys are rebuilt for the packed rectangle as (i-r1)+(j-c1)*(r2-r1); null is returned
        /// when no live pointer falls inside it.
        /// </summary>
        private Hashtable PackPtrs(int r1, int r2, int c1, int c2) {
            if (m_parr != null) {
                int rr = (r2-r1);
                bool hasPtrs = false;
                Hashtable p = new Hashtable();
                for (int j = c1; j < c2; ++j) {
                    for (int i = r1; i < r2; ++i) {
                        if (IsPtrNan(i, j)) {
                            p[(i-r1) + (j-c1)*rr] = m_parr[Index(i, j)];
                            hasPtrs = true;
                        }
                    }
                }
                return hasPtrs ? p : null;
            } else return null;
        }

	    /// <summary>
	    /// Visits only entries whose cell still carries the marker and passes the logical row and
	    /// column, recovered from the raw key.
	    /// </summary>
	    public void IteratePtrs(PtrDelegate ProcessPtr) {
		    if (m_parr != null)
			    foreach (DictionaryEntry e in m_parr) {
                    int idx = (int) e.Key;
				    if (IsPtrNan(ref m_rarr[idx]))
                        ProcessPtr(RowOf(idx), ColOf(idx), e.Value);
			    }
	    }

        /// <summary>
        /// Ensures this matrix has a table and then replays every live pointer of m through op,
        /// which stores into this matrix.
        /// </summary>
        public void TransformPtrs(MatVal m, PtrDelegate op) {
            if (m.HasPtrs) {
                if (m_parr == null) m_parr = new Hashtable();
                m.IteratePtrs(op);
            }
        }

        private void SubMatrixPtrs(MatVal m, int r1, int r2, int c1, int c2) {
            TransformPtrs(m, new TrimSubMatrixPtrs(this, r1, r2, c1, c2).set_submatrix_ptrs);
            // The table made by TransformPtrs is dropped again when nothing landed in the window.
            if (m_parr != null && m_parr.Count == 0) m_parr = null;
        }

        private class TrimSubMatrixPtrs {
            MatVal m_m; int m_r1, m_r2, m_c1, m_c2;
            public TrimSubMatrixPtrs(MatVal m, int r1, int r2, int c1, int c2) {
                m_m = m; m_r1 = r1; m_r2 = r2; m_c1 = c1; m_c2 = c2;
            }
            public void set_submatrix_ptrs(int i, int j, object v) {
                // Keeps only pointers inside the half-open window and shifts them to the view's
                // own coordinates.
                if (m_r1 <= i && i < m_r2 && m_c1 <= j && j < m_c2)
                    m_m.set_ptrs_2(i-m_r1, j-m_c1, v);
            }
        }
        
        private void AssignPtrs(MatVal m, int r, int c) {
            TransformPtrs(m, new AssignMatrixPtrs(this, r, c).assign_matrix_ptrs);
        }
        
        private class AssignMatrixPtrs {
            MatVal m_m; int m_r, m_c;
            public AssignMatrixPtrs(MatVal m, int r, int c) {
                m_m = m; m_r = r; m_c = c;
            }
            public void assign_matrix_ptrs(int i, int j, object v) {
                // Shifts each source pointer by the block's top-left corner.
                m_m.set_ptrs_2(i+m_r, j+m_c, v);
            }
        }
        
	    /// <summary>
	    /// Builds a new table keyed for stride anr and offset off; null means no live pointers
	    /// remained.
	    /// </summary>
	    private Hashtable ResizePtrs(int anr, int off) {
		    Hashtable res = new Hashtable();
            ResizeMatrixPtrs op = new ResizeMatrixPtrs(res, anr, off);
		    IteratePtrs(op.resize_matrix_ptrs);
		    if (res.Count > 0) return res;
		    return null;
	    }
	    private class ResizeMatrixPtrs {
            Hashtable m_parr; int m_anr; int m_off;
            public ResizeMatrixPtrs(Hashtable parr, int anr, int off) {
                m_parr = parr; m_anr = anr; m_off = off;
            }
		    public void resize_matrix_ptrs(int i, int j, object v) {
			    // Raw key under the new layout, e.g. off 0, stride 8, cell (2,1) gives 10.
			    m_parr[m_off+i + j*m_anr] = v;
		    }
	    }

	    private void set_ptrs_2_transpose(int i, int j, object o){ set_ptrs_2(j, i, o); }
	    public void TransposePtrs(MatVal m) { TransformPtrs(m, set_ptrs_2_transpose); }

	    /// <summary>
	    /// Row i goes to Rows-1-i, so with 5 rows, row 0 maps to 4.
	    /// </summary>
	    private void set_ptrs_2_reverse(int i, int j, object o){ set_ptrs_2(Rows-1-i, j, o); }
	    public void ReversePtrs(MatVal m) { TransformPtrs(m, set_ptrs_2_reverse); }
	    
        /// <summary>
        /// Same coordinates, with keys recomputed for this matrix's layout.
        /// </summary>
        public void CopyPtrs(MatVal m) { TransformPtrs(m, set_ptrs_2); }

        ///////////////////////////////////////////////////////////////////////////////
        // misc

        public static MatVal operator / (MatVal matrix, double scalar) {
            // A packed, mutable operand is itself passed to Scale; any other operand is first
            // copied into packed storage, and the copy is scaled instead.
            return (matrix.Packed && !matrix.Immutable) ? matrix.Scale(scalar) : new MatVal(matrix).Scale(scalar);
        }
    }
}
