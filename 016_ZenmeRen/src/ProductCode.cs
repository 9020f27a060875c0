using System.Text.RegularExpressions;

namespace ZenmeRen
{
    /// <summary>
    /// A product code of three parts, written Code1-Code2-Code3. Trial stands for an evaluation,
    /// which has no code.
    /// </summary>
    internal class ProductCode
    {
        internal static readonly ProductCode Trial = new ProductCode("", "", "");

        private ProductCode(string code1, string code2, string code3)
        {
            Code1 = code1;
            Code2 = code2;
            Code3 = code3;
        }

        internal static ProductCode New(string code1, string code2, string code3)
        {
            return new ProductCode(code1, code2, code3);
        }

        /// <summary>
        /// True when each part is letters and digits only, and none is empty.
        /// </summary>
        internal static bool PlausibleProductCodeParts(string code1, string code2, string code3)
        {
            foreach (string part in new string[] { code1, code2, code3 })
            {
                if (!Regex.IsMatch(part, "^[A-Za-z0-9]+$"))
                    return false;
            }
            return true;
        }

        internal string Code1 { get; }
        internal string Code2 { get; }
        internal string Code3 { get; }

        internal bool IsEval
        {
            get { return this == Trial; }
        }

        public override string ToString()
        {
            return IsEval ? "" : Code1 + "-" + Code2 + "-" + Code3;
        }
    }
}
