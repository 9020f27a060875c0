using System;

namespace Mcd
{
	public sealed partial class MatVal
	{
		/// <summary>
		/// Divides every number cell of this packed matrix by divisor, in place (see operator /).
		/// </summary>
		public MatVal Scale(double divisor)
		{
			for (int k = 0; k < m_rarr.Length; ++k) {
				if (IsPtrNan(ref m_rarr[k])) continue;
				m_rarr[k] /= divisor;
				if (m_iarr != null) m_iarr[k] /= divisor;
			}
			return this;
		}
	}
}
