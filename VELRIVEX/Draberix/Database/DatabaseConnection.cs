using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Text;
using Draberix.Class;

namespace Draberix.Database
{
    /// <summary>
    /// Forma em que getDbDateValue e SqlAssistant.AddField escrevem uma data: só a data (meia-noite)
    /// ou data e hora. Os nomes repetidos são grafias do mesmo tipo.
    /// </summary>
    public enum enmTypeDateField
    {
        Date,
        date = Date,
        FullDate = Date,
        DateTime,
        WithTime = DateTime,
        dtDateVal = DateTime
    }

    /// <summary>
    /// Conexão com o banco do SQL Server pelo DbProviderFactory que o providerName da string de
    /// conexão indica. Valores vindos do programa entram como parâmetros @p0, @p1...
    /// </summary>
    public class DatabaseConnection
    {
        private readonly DbConnection _Conexao;

        public DatabaseConnection(string providerName, string connectionString)
            : this(DbProviderFactories.GetFactory(providerName), connectionString)
        {
        }

        public DatabaseConnection(DbProviderFactory factory, string connectionString)
        {
            _Conexao = factory.CreateConnection();
            _Conexao.ConnectionString = connectionString;
        }

        public void Open()
        {
            if (_Conexao.State != ConnectionState.Open)
                _Conexao.Open();
        }

        public void Close()
        {
            _Conexao.Close();
        }

        private DbCommand Comando(string sql, object[] values)
        {
            Open();
            DbCommand cmd = _Conexao.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public DataSet AsDataset(string sql)
        {
            return AsDataset(sql, "Table");
        }

        /// <summary>
        /// Lê o resultado do SQL na tabela tableName; values vão como @p0, @p1...
        /// </summary>
        public DataSet AsDataset(string sql, string tableName, params object[] values)
        {
            DataSet ds = new DataSet();
            using (DbCommand cmd = Comando(sql, values))
            using (DbDataReader dr = cmd.ExecuteReader())
            {
                ds.Tables.Add(tableName).Load(dr);
            }
            return ds;
        }

        /// <summary>
        /// Executa um comando; verdadeiro quando ele alterou ao menos uma linha, falso se não alterou
        /// nenhuma ou se falhou.
        /// </summary>
        public bool ToModify(string sql, params object[] values)
        {
            try
            {
                using (DbCommand cmd = Comando(sql, values))
                    return cmd.ExecuteNonQuery() > 0;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message + Environment.NewLine + sql);
                return false;
            }
        }

        /// <summary>
        /// Primeira coluna da primeira linha do resultado (vazio quando não há linha).
        /// </summary>
        public ConvertValue SQL(string sql, params object[] values)
        {
            using (DbCommand cmd = Comando(sql, values))
                return new ConvertValue(cmd.ExecuteScalar());
        }

        public DateTime DateTimeServer()
        {
            return SQL("SELECT GETDATE()").ToDateTime();
        }

        /// <summary>
        /// Data na forma que o SQL Server lê sem ambiguidade, 'yyyy-MM-ddTHH:mm:ss'; os tipos só de
        /// data vão à meia-noite.
        /// </summary>
        public string getDbDateValue(enmTypeDateField type, DateTime value)
        {
            if (type == enmTypeDateField.Date)
                value = value.Date;
            return value.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Executa um script em lotes separados por linhas GO.
        /// </summary>
        public void ExecuteScript(string script)
        {
            StringBuilder lote = new StringBuilder();
            foreach (string linha in (script + "\nGO").Split('\n'))
            {
                if (linha.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
                {
                    if (lote.ToString().Trim() != "")
                        using (DbCommand cmd = Comando(lote.ToString(), new object[0]))
                            cmd.ExecuteNonQuery();
                    lote.Clear();
                }
                else
                    lote.AppendLine(linha.TrimEnd('\r'));
            }
        }
    }
}
