using Draberix.Database;

namespace Draberix.Forms
{
    /// <summary>
    /// Cadastro sobre um SQL: colunas, chave primária e eventos de inclusão, alteração e impressão.
    /// Com FormConsult, mostra essa janela (com seus filtros) no lugar da sua.
    /// </summary>
    public class Register : BaseRegister
    {
        public Register(DatabaseConnection db)
            : base(db)
        {
        }

        public BaseRegister FormConsult { get; set; }

        public new void Show()
        {
            if (FormConsult == null)
            {
                base.Show();
                return;
            }
            Configura(FormConsult);
            FormConsult.FormClosed += (s, e) => Dispose();
            FormConsult.Show();
        }
    }
}
