/*
 * Lets callers write text.HasValue(), which also works on a null string reference because it is an
 * extension method.
 */
namespace TorvoBex.Utility
{
    public static class StringExtensions
    {
        /// <summary>
        /// 非空且不全是空白
        /// </summary>
        public static bool HasValue(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }
    }
}
