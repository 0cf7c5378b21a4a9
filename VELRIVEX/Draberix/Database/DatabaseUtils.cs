namespace Draberix.Database
{
    /// <summary>
    /// Modos do gerador de códigos; todos leem o próximo código livre da coluna.
    /// </summary>
    public enum enmTypeGenerator
    {
        BeforeInsert,
        gtInsert = BeforeInsert,
        tg_sql = BeforeInsert,
        tg_pesq
    }

    /// <summary>
    /// Utilidades de montagem de SQL sobre uma conexão (Global.Dados.dbu).
    /// </summary>
    public class DatabaseUtils
    {
        private readonly DatabaseConnection _db;

        public DatabaseUtils(DatabaseConnection db)
        {
            _db = db;
        }

        /// <summary>
        /// Próximo código da coluna: o maior existente mais um.
        /// </summary>
        public int GeneratorID(string table, string field)
        {
            return GeneratorID(table, field, enmTypeGenerator.BeforeInsert);
        }

        public int GeneratorID(string table, string field, enmTypeGenerator type)
        {
            return _db.SQL("SELECT ISNULL(MAX(" + field + "),0)+1 FROM " + table).ToInt();
        }

        /// <summary>
        /// Texto entre aspas simples, com as aspas internas dobradas.
        /// </summary>
        public string QuotedStr(string value)
        {
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }
    }
}
