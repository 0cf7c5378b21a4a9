// SQL Server stand-in for the purchasing program (VELRIVEX): rewrites the T-SQL forms the program
// sends into SQLite's (gaps/sql.md §2-3). String literals are set aside first, so no rule reads into them.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Draberix.SqlServerStandIn
{
    internal static class TSql
    {
        internal const string FormatoData = "yyyy-MM-dd HH:mm:ss";

        private const RegexOptions Opcoes = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly Regex LiteralOuComentario = new Regex(@"'(?:[^']|'')*'|--[^\n]*");
        private static readonly Regex Marca = new Regex("\u0001(\\d+)\u0002");
        /// <summary>
        /// Treats a line that holds only GO as a statement break, whereas SQL Server rejects GO
        /// inside a command, because only client tools treat it as a batch separator.
        /// </summary>
        private static readonly Regex Separador = new Regex(@";|^[ \t]*GO[ \t]*\r?$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// Always reads 'dd/MM/yyyy' literals as day first, while SQL Server reads them according
        /// to the session's DATEFORMAT setting.
        /// </summary>
        private static readonly Regex DataBr = new Regex(@"^'(\d{2})/(\d{2})/(\d{4})(?: (\d{2}):(\d{2})(?::(\d{2}))?)?'$");
        private static readonly Regex DataIso = new Regex(@"^'(\d{4})-(\d{2})-(\d{2})T(\d{2}):(\d{2}):(\d{2})(?:\.\d+)?'$");
        private static readonly Regex IsNull = new Regex(@"\bisnull\s*\(", Opcoes);
        private static readonly Regex GetDate = new Regex(@"\bgetdate\s*\(\s*\)", Opcoes);
        private static readonly Regex DeleteSemFrom = new Regex(@"^(\s*delete(?>\s+))(?!from\b)", Opcoes);
        private static readonly Regex MaisAntes = new Regex(@"\s*\+\s*(?=\u0001)");
        private static readonly Regex MaisDepois = new Regex(@"(?<=\u0002)\s*\+\s*");
        private static readonly Regex Top = new Regex(@"^(\s*select\s+(?:distinct\s+)?)top\s+(\d+)\s+(.*?)\s*$", Opcoes);
        private static readonly Regex Output = new Regex(@"^(\s*insert\s+into\s+[\w.]+\s*\([^)]*\))\s*output\s+inserted\.(\w+)\s+(.*?)\s*$", Opcoes);
        private static readonly Regex UpdateFrom = new Regex(
            @"^\s*update\s+(\w+)\s+set\s+(.*?)\s+from\s+(\w+)\s+(?:as\s+)?\1\s+(?:inner\s+)?join\s+(\w+(?:\s+(?:as\s+)?(?!on\b)\w+)?)\s+on\s+(.*?)(?:\s+where\s+(.*?))?\s*$", Opcoes);

        public static string Reescreve(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
                return sql;

            var literais = new List<string>();
            var texto = LiteralOuComentario.Replace(sql, m =>
            {
                if (m.Value.StartsWith("--"))
                    return "";
                literais.Add(Data(m.Value));
                return "\u0001" + (literais.Count - 1) + "\u0002";
            });

            var comandos = Separador.Split(texto).Select(Comando).Where(c => c.Trim().Length > 0);
            return Marca.Replace(string.Join(";\n", comandos), m => literais[int.Parse(m.Groups[1].Value)]);
        }

        private static string Comando(string c)
        {
            c = IsNull.Replace(c, "coalesce(");
            // Gives text rather than the datetime value that GETDATE returns.
            c = GetDate.Replace(c, "datetime('now','localtime')");
            c = DeleteSemFrom.Replace(c, "$1from ");
            c = MaisAntes.Replace(c, " || ");
            c = MaisDepois.Replace(c, " || ");
            c = Top.Replace(c, "$1$3 LIMIT $2");
            c = Output.Replace(c, "$1 $3 RETURNING $2");
            return UpdateFrom.Replace(c, m => $"update {m.Groups[3].Value} as {m.Groups[1].Value} set {m.Groups[2].Value} " +
                $"from {m.Groups[4].Value} where ({m.Groups[5].Value})" + (m.Groups[6].Success ? $" and ({m.Groups[6].Value})" : ""));
        }

        private static string Data(string literal)
        {
            var m = DataBr.Match(literal);
            if (m.Success)
                return $"'{m.Groups[3].Value}-{m.Groups[2].Value}-{m.Groups[1].Value} " +
                    $"{Hora(m.Groups[4])}:{Hora(m.Groups[5])}:{Hora(m.Groups[6])}'";
            m = DataIso.Match(literal);
            return m.Success
                ? $"'{m.Groups[1].Value}-{m.Groups[2].Value}-{m.Groups[3].Value} {m.Groups[4].Value}:{m.Groups[5].Value}:{m.Groups[6].Value}'"
                : literal;
        }

        private static string Hora(Group g) => g.Success ? g.Value : "00";
    }
}
