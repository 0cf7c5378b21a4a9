/*
 * Extension methods on string, IEnumerable<T> and DataSet. They give null-tolerant emptiness
 * tests, a row check on a DataSet, and string-to-number conversions that pass straight to
 * ConvertValue.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Draberix.Class;

namespace System
{
    public static class DraberixExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            // True for null and for a sequence with no elements. Any stops at the first element,
            // so a non-empty lazy sequence is only started, not walked to its end.
            return source == null || !source.Any();
        }

        /// <summary>
        /// Verdadeiro quando a primeira tabela tem linhas.
        /// </summary>
        public static bool HasItems(this DataSet ds)
        {
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        public static int ToInt(this string value)
        {
            return ConvertValue.ToInt(value);
        }

        public static decimal ToDecimal(this string value)
        {
            return ConvertValue.ToDecimal(value);
        }
    }
}
