/*
 * Turns loosely typed values (DataSet cells, typed text, boxed numbers) into int, decimal, bool,
 * DateTime or string, and maps every missing or empty value to that type's empty value instead of
 * throwing. The column overloads first fetch a cell from the first table through Valor and then
 * hand it to the per-value converters. The instance methods do the same for the value held in
 * CentralObject. ToInt and ToBool route text and bools through ToDecimal, so one parsing rule
 * decides all three.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Draberix.Class
{
    /// <summary>
    /// Conversões de valores lidos do banco, de textos digitados e de configurações. Valor ausente
    /// (coluna ou linha inexistente, NULL, texto vazio) vira vazio: 0, false, DateTime.MinValue ou "".
    /// </summary>
    public class ConvertValue
    {
        /// <summary>
        /// These formats are tried exactly and with the invariant culture before a lenient parse in
        /// the current culture, so ISO-style text reads the same on any machine locale.
        /// </summary>
        private static readonly string[] FormatosData = { "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd" };

        public ConvertValue()
        {
        }

        public ConvertValue(object value)
        {
            CentralObject = value;
        }

        public object CentralObject { get; set; }

        public int ToInt() { return ToInt(CentralObject); }
        public decimal ToDecimal() { return ToDecimal(CentralObject); }
        public bool ToBool() { return ToBool(CentralObject); }
        public DateTime ToDateTime() { return ToDateTime(CentralObject); }
        public override string ToString() { return ToString(CentralObject); }

        #region [ Por coluna ]

        public static int ToInt(string field, DataSet ds) { return ToInt(Valor(field, 0, ds)); }
        public static int ToInt(string field, int row, DataSet ds) { return ToInt(Valor(field, row, ds)); }
        public static decimal ToDecimal(string field, DataSet ds) { return ToDecimal(Valor(field, 0, ds)); }
        public static decimal ToDecimal(string field, int row, DataSet ds) { return ToDecimal(Valor(field, row, ds)); }
        public static bool ToBool(string field, DataSet ds) { return ToBool(Valor(field, 0, ds)); }
        public static DateTime ToDateTime(string field, DataSet ds) { return ToDateTime(Valor(field, 0, ds)); }
        public static DateTime ToDateTime(string field, int row, DataSet ds) { return ToDateTime(Valor(field, row, ds)); }
        public static string ToString(string field, DataSet ds) { return ToString(Valor(field, 0, ds)); }
        public static string ToString(string field, int row, DataSet ds) { return ToString(Valor(field, row, ds)); }

        /// <summary>
        /// Only the first table is read. A null DataSet, no tables, a row index out of range or an
        /// unknown column all give null, which the converters turn into their empty value.
        /// </summary>
        private static object Valor(string field, int row, DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
                return null;
            DataTable t = ds.Tables[0];
            if (row < 0 || row >= t.Rows.Count || !t.Columns.Contains(field))
                return null;
            return t.Rows[row][field];
        }

        #endregion

        #region [ Por valor ]

        /// <summary>
        /// Whitespace-only text counts as empty and gives 0, false or MinValue. ToString does not
        /// use this check, so it returns such text unchanged.
        /// </summary>
        private static bool Vazio(object value)
        {
            return value == null || value is DBNull || (value is string && ((string)value).Trim() == "");
        }

        public static int ToInt(object value)
        {
            if (Vazio(value))
                return 0;
            // Text and bool go through ToDecimal and the cast truncates, so "3.7" in an en-US
            // culture gives 3 and unparsable text gives 0. Other types use Convert.ToInt32, which
            // rounds (a double 3.7 gives 4) and throws on overflow.
            if (value is string || value is bool)
                return (int)ToDecimal(value);
            return Convert.ToInt32(value);
        }

        public static decimal ToDecimal(object value)
        {
            if (Vazio(value))
                return 0;
            if (value is bool)
                return (bool)value ? 1 : 0;
            string s = value as string;
            if (s == null)
                return Convert.ToDecimal(value);
            decimal d;
            // NumberStyles.Any also accepts currency symbols, group separators, parentheses and
            // exponents in the current culture. Text that still fails to parse gives 0.
            return decimal.TryParse(s.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        /// <summary>
        /// 'S', "True" e números diferentes de zero são verdadeiros.
        /// </summary>
        public static bool ToBool(object value)
        {
            if (Vazio(value))
                return false;
            if (value is bool)
                return (bool)value;
            string s = value as string;
            if (s == null)
                return ToDecimal(value) != 0;
            s = s.Trim().ToUpper();
            // Text other than "S" or "TRUE" falls through to number parsing, so "N", "FALSE" and
            // any non-numeric word give false, while "2" gives true.
            return s == "S" || s == "TRUE" || ToDecimal(s) != 0;
        }

        public static DateTime ToDateTime(object value)
        {
            if (Vazio(value))
                return DateTime.MinValue;
            if (value is DateTime)
                return (DateTime)value;
            // Non-string values are turned into invariant text first, so an integer written as
            // yyyyMMdd still matches the compact format.
            string s = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            DateTime d;
            if (DateTime.TryParseExact(s, FormatosData, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                return d;
            return DateTime.MinValue;
        }

        public static string ToString(object value)
        {
            if (value == null || value is DBNull)
                return "";
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Completa o texto com padChar até length: alinhado à direita preenche à esquerda.
        /// </summary>
        public static string ToString(string value, int length, char padChar, HorizontalAlignment alignment)
        {
            value = value ?? "";
            return alignment == HorizontalAlignment.Right ? value.PadLeft(length, padChar) : value.PadRight(length, padChar);
        }

        #endregion
    }
}
