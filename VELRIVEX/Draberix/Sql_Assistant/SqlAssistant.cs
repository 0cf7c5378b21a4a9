using System;
using System.Collections.Generic;
using Draberix.Database;

namespace Draberix.Sql_Assistant
{
    /// <summary>
    /// Monta INSERT e UPDATE de uma tabela a partir dos campos adicionados; os valores vão como
    /// parâmetros.
    /// </summary>
    public class SqlAssistant
    {
        private readonly DatabaseConnection _db;
        private readonly List<string> _Campos = new List<string>();
        private readonly List<object> _Valores = new List<object>();

        public SqlAssistant(DatabaseConnection db)
            : this(db, "")
        {
        }

        public SqlAssistant(DatabaseConnection db, string table)
        {
            _db = db;
            Table = table;
        }

        public string Table { get; set; }

        public void Clear()
        {
            _Campos.Clear();
            _Valores.Clear();
        }

        /// <summary>
        /// null grava NULL; bool grava 'S' ou 'N'.
        /// </summary>
        public void AddField(string field, object value)
        {
            if (value is bool)
                value = (bool)value ? "S" : "N";
            _Campos.Add(field);
            _Valores.Add(value);
        }

        public void AddField(string field, enmTypeDateField dateType, DateTime value)
        {
            AddField(field, dateType == enmTypeDateField.Date ? value.Date : value);
        }

        private string Parametros()
        {
            string[] p = new string[_Campos.Count];
            for (int i = 0; i < p.Length; i++)
                p[i] = "@p" + i;
            return string.Join(", ", p);
        }

        public bool Insert(string keyField)
        {
            return _db.ToModify("INSERT INTO " + Table + " (" + string.Join(", ", _Campos) + ") VALUES (" + Parametros() + ")", _Valores.ToArray());
        }

        /// <summary>
        /// Insere e devolve em newId a chave gerada da coluna keyField.
        /// </summary>
        public bool Insert(out int newId, string keyField)
        {
            newId = 0;
            try
            {
                newId = _db.SQL("INSERT INTO " + Table + " (" + string.Join(", ", _Campos) + ") OUTPUT INSERTED." + keyField
                    + " VALUES (" + Parametros() + ")", _Valores.ToArray()).ToInt();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
            return newId != 0;
        }

        /// <summary>
        /// where já traz a cláusula WHERE, com ou sem espaço antes.
        /// </summary>
        public bool Update(string where)
        {
            string[] set = new string[_Campos.Count];
            for (int i = 0; i < set.Length; i++)
                set[i] = _Campos[i] + " = @p" + i;
            return _db.ToModify("UPDATE " + Table + " SET " + string.Join(", ", set) + " " + where.Trim(), _Valores.ToArray());
        }
    }
}
