using Object = System.Object;
using System;
using Dalvorix;
using Dalvorix.Run;

namespace Dalvorix
{
    class Region : IRegion
    {
        private Dalvorix.Run.FV<object[], object[]> m_ldr;
        private IRegion.Symbol[] m_imp;
        private IRegion.Symbol[] m_exp;

        /// <summary>
        /// Returns the stored array itself, so callers that change it change the region's import
        /// list.
        /// </summary>
        public override IRegion.Symbol[] GetImports()
        {
            return m_imp;
        }

        public override IRegion.Symbol[] GetExports()
        {
            return m_exp;
        }

        /// <summary>
        /// Forwards both arrays unchanged and in the same order to the m_ldr delegate.
        /// </summary>
        public override void Evaluate(object[] e, object[] i)
        {
            m_ldr(e, i);
        }
    }
}
