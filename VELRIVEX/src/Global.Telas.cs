using Draberix.Dialog;
using Draberix.Models;

namespace VELRIVEX
{
    public static partial class Global
    {
        /// <summary>
        /// Abre o formulário para incluir um registro; devolve o código gravado, ou 0 se cancelado.
        /// </summary>
        public static int Run(mdlBaseEdit form)
        {
            form.StatusForm = enmStatusForm.NewRecord;
            return form.Confirmed() ? form.ID.ToInt() : 0;
        }

        /// <summary>
        /// Abre o formulário para alterar o registro code; sem registro (code 0) mostra message.
        /// </summary>
        public static void TelaDadosUpdt(ref int code, string message, mdlBaseEdit form)
        {
            if (code == 0)
            {
                Msg.Warning(message);
                return;
            }
            form.ID.CentralObject = code;
            form.StatusForm = enmStatusForm.EditRecord;
            form.Confirmed();
        }

        /// <summary>
        /// Mostra o registro code sem permitir gravar; sem registro (code 0) mostra message.
        /// </summary>
        public static void TelaDadosConsult(ref int code, string message, mdlBaseEdit form)
        {
            if (code == 0)
            {
                Msg.Warning(message);
                return;
            }
            form.ID.CentralObject = code;
            form.StatusForm = enmStatusForm.EditRecord;
            form.btnConfirmar.Enabled = false;
            form.Confirmed();
        }
    }
}
