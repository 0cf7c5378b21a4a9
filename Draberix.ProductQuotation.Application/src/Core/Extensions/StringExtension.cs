using System;

namespace Draberix.ProductQuotation.Core.Extensions
{
    public static class StringExtension
    {
        /// <summary>
        /// False for null, empty and whitespace-only text.
        /// </summary>
        public static bool HasValue(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Checks the format only: any text that decodes as Base64 passes.
        /// </summary>
        public static bool IsBase64String(this string value)
        {
            if (!value.HasValue() || value.Trim().Length % 4 != 0) return false;

            try
            {
                Convert.FromBase64String(value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
