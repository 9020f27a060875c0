/*
 * Holds process-wide text encodings: a shared UTF-8 instance and a settable current one.
 */
namespace Dalvorix
{
    internal struct Global
    {
        public static System.Text.Encoding current;
        public static System.Text.Encoding utf8 = new System.Text.UTF8Encoding();
    }
}
