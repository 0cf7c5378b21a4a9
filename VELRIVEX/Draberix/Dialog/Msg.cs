/*
 * Thin wrappers over MessageBox that fix the caption, icon and buttons for each kind of message,
 * so forms show warnings, information, errors and yes/no confirmations the same way.
 */
using System.Windows.Forms;

namespace Draberix.Dialog
{
    /// <summary>
    /// Mensagens ao usuário.
    /// </summary>
    public static class Msg
    {
        /// <summary>
        /// Each call blocks until the user closes the box.
        /// </summary>
        public static void Warning(string message)
        {
            MessageBox.Show(message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Information(string message)
        {
            MessageBox.Show(message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Error(string message)
        {
            MessageBox.Show(message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Pergunta Sim/Não; true quando a resposta é Sim.
        /// </summary>
        public static bool Question(string message)
        {
            return MessageBox.Show(message, "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
