using System;
using Mcd;
using Workflow.Run;
using Xunit;

public class MatValTests
{
	class Add : Function
	{
		public override object Apply(object[] args)
		{
			// Adds the real parts only.
			return new NumVal(((NumVal)args[0]).Data.rp + ((NumVal)args[1]).Data.rp);
		}
	}

	[Fact]
	public void WritesToAnImmutableMatrixGoToACopy()
	{
		MatVal m = new MatVal(new double[] { 1, 2 });
		// A mutable matrix is written in place and returned.
		Assert.Same(m, m.mcd_set_1(0, new NumVal(5)));
		Assert.Equal(new NumVal(5), m.mcd_get_1(0));
		m.Immutable = true;
		// Writes to an immutable matrix go to a copy that grows to fit the index: writing index 3
		// of 2 rows gives 4 rows. The original is unchanged.
		MatVal copy = m.mcd_set_1(3, new NumVal(7));
		Assert.NotSame(m, copy);
		Assert.Equal(2, m.Rows);
		Assert.Equal(4, copy.Rows);
		Assert.Equal(new NumVal(7), copy.mcd_get_1(3));
		Assert.Equal(new NumVal(5), copy.mcd_get_1(0));
		MatVal sub = new MatVal(new double[] { 1, 2, 3, 4 }, null, 2, 2).SubMatrix(0, 2, 1, 2);
		// Sub-matrices come out immutable, so writes to them return a copy.
		Assert.True(sub.Immutable);
		Assert.NotSame(sub, sub.mcd_set_2(0, 0, new NumVal(9)));
	}

	[Fact]
	public void IndexingIsColumnMajorAndBoundsChecked()
	{
		// Cells are stored column-major: in 2x3 built from 1..6, (1,2) is 6 and column 1 is {3,4}.
		MatVal m = new MatVal(new double[] { 1, 2, 3, 4, 5, 6 }, null, 2, 3);
		Assert.Equal(new NumVal(6), m.mcd_get_2(1, 2));
		Assert.Equal(new NumVal(3), MatVal.mcd_get_1(m.Column(1), new NumVal(0)));
		// Argument names the failing operand: 2 for the row index, 3 for the column index.
		Assert.Equal(2u, Assert.Throws<AppException>(() => m.mcd_get_2(2, 0)).Argument);
		Assert.Equal(3u, Assert.Throws<AppException>(() => m.mcd_get_2(0, -1)).Argument);
		Assert.Equal("must be integer", Assert.Throws<AppException>(() => MatVal.mcd_get_1(m.Column(0), new NumVal(0.5))).Message);
		// Cells may hold non-numeric values.
		m.StoreCell(0, 0, "text");
		Assert.Equal("text", m.mcd_get_2(0, 0));
		MatVal reversed = new MatVal(2, 3);
		// In this 2-row case, m's cell (0,0) comes out at (1,0) of the target, while m itself is
		// unchanged.
		reversed.ReversePtrs(m);
		Assert.Equal("text", reversed.mcd_get_2(1, 0));
		Assert.Equal(new NumVal(2), m.mcd_get_2(1, 0));
	}

	[Fact]
	public void VectorizeAppliesPerCellWithScalarsRepeated()
	{
		MatVal a = new MatVal(new double[] { 1, 2, 3 });
		// A scalar is repeated for every cell: {1,2,3} + 10 gives {11,12,13}. With only scalars
		// the function is applied once; matrices of different sizes throw.
		MatVal r = (MatVal)MatVal.vectorize(new Add(), new object[] { a, new NumVal(10) });
		Assert.Equal(new MatVal(new double[] { 11, 12, 13 }), r);
		Assert.Equal(new NumVal(3), MatVal.vectorize(new Add(), new object[] { new NumVal(1), new NumVal(2) }));
		Assert.Throws<AppException>(() => MatVal.vectorize(new Add(), new object[] { a, new MatVal(new double[] { 1 }) }));
	}

	[Fact]
	public void DivisionScalesInPlaceOnlyWhenMutable()
	{
		// First array holds the real parts, second the imaginary ones: (2+6i)/2 = 1+3i.
		MatVal m = new MatVal(new double[] { 2, 4 }, new double[] { 6, 0 });
		Assert.Same(m, m / 2);
		Assert.Equal(new NumVal(1, 3), m.mcd_get_1(0));
		m.Immutable = true;
		// Once m is immutable, division returns a new matrix: cell 1 goes from 2 to 1 in q and
		// stays 2 in m.
		MatVal q = m / 2;
		Assert.NotSame(m, q);
		Assert.Equal(new NumVal(1), q.mcd_get_1(1));
		Assert.Equal(new NumVal(2), m.mcd_get_1(1));
	}
}
