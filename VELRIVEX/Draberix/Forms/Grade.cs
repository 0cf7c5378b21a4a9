using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Draberix.Forms
{
    /// <summary>
    /// Colunas, filtros e linha atual das grades de Register e AdvancedQuery.
    /// </summary>
    internal static class Grade
    {
        internal class Coluna
        {
            public string Titulo;
            public string Campo;
            public int Largura;
            public HorizontalAlignment Alinhamento;
        }

        /// <summary>
        /// Acrescenta o filtro ao SQL com WHERE, ou com AND quando o SQL já tem WHERE.
        /// </summary>
        internal static string MontaSql(string sql, string filtro)
        {
            if (string.IsNullOrEmpty(filtro) || filtro.Trim() == "")
                return sql;
            bool temWhere = sql.IndexOf(" WHERE ", StringComparison.OrdinalIgnoreCase) >= 0;
            return sql + (temWhere ? " AND " : " WHERE ") + filtro;
        }

        /// <summary>
        /// Nome da coluna no resultado: o campo sem o apelido da tabela ("P.OBS" é "OBS").
        /// </summary>
        internal static string NomeColuna(string campo)
        {
            return campo.Substring(campo.LastIndexOf('.') + 1);
        }

        internal static void Configura(DataGrid grid, DataTable tabela, List<Coluna> colunas)
        {
            DataGridTableStyle estilo = new DataGridTableStyle { MappingName = tabela.TableName };
            foreach (Coluna c in colunas)
            {
                estilo.GridColumnStyles.Add(new DataGridTextBoxColumn
                {
                    MappingName = NomeColuna(c.Campo),
                    HeaderText = c.Titulo,
                    Width = c.Largura,
                    Alignment = c.Alinhamento,
                    Format = tabela.Columns.Contains(NomeColuna(c.Campo)) && tabela.Columns[NomeColuna(c.Campo)].DataType == typeof(DateTime) ? "dd/MM/yyyy" : "",
                    NullText = ""
                });
            }
            grid.TableStyles.Clear();
            grid.TableStyles.Add(estilo);
            grid.DataSource = tabela;
        }

        /// <summary>
        /// Mostra só as linhas cujo campo contém o texto (sem filtro quando o texto é vazio).
        /// </summary>
        internal static void Pesquisa(DataTable tabela, string campo, string texto)
        {
            if (tabela == null)
                return;
            if (string.IsNullOrEmpty(texto))
            {
                tabela.DefaultView.RowFilter = "";
                return;
            }
            string valor = "";
            foreach (char c in texto)
                valor += c == '\'' ? "''" : (c == '*' || c == '%' || c == '[' || c == ']') ? "[" + c + "]" : c.ToString();
            tabela.DefaultView.RowFilter = "CONVERT([" + NomeColuna(campo) + "], 'System.String') LIKE '%" + valor + "%'";
        }

        internal static DataRowView LinhaAtual(DataGrid grid)
        {
            DataTable tabela = grid.DataSource as DataTable;
            int i = grid.CurrentRowIndex;
            if (tabela == null || i < 0 || i >= tabela.DefaultView.Count)
                return null;
            return tabela.DefaultView[i];
        }
    }
}
