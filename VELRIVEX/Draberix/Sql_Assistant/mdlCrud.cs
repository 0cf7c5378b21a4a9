using Draberix.Database;

namespace Draberix.Sql_Assistant
{
    /// <summary>
    /// Operação de gravação. Os nomes repetidos são grafias da mesma operação.
    /// </summary>
    public enum enmCrud
    {
        Insert,
        Inserir = Insert,
        New = Insert,
        Inserting = Insert,
        INC = Insert,
        Add = Insert,
        Inclusao = Insert,
        Edit,
        Alteracao = Edit
    }

    /// <summary>
    /// Base das classes de cadastro: abre um registro pela chave e grava incluindo ou alterando.
    /// </summary>
    public class mdlCrud
    {
        public mdlCrud(DatabaseConnection adb, SqlAssistant asa)
        {
            db = adb;
            sa = asa;
        }

        public DatabaseConnection db { get; set; }
        public SqlAssistant sa { get; set; }

        public virtual void Open(int ID)
        {
        }

        public virtual bool Save(enmCrud tp)
        {
            return false;
        }
    }
}
