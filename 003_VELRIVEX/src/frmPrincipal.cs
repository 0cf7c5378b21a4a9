using System;
using System.Windows.Forms;

namespace VELRIVEX
{
    /// <summary>
    /// Janela principal: um item de menu para cada tarefa do programa.
    /// </summary>
    public class frmPrincipal : Form
    {
        private MenuStrip mnuPrincipal;
        private ToolStripMenuItem mnuCotacao;
        private ToolStripMenuItem mnuCompras;
        private ToolStripMenuItem mnuEstatisticas;
        private ToolStripMenuItem mnuAjuda;

        public frmPrincipal()
        {
            AssemblyInfo info = new AssemblyInfo();
            this.Text = info.Title;
            this.WindowState = FormWindowState.Maximized;
            this.IsMdiContainer = true;

            mnuPrincipal = new MenuStrip();
            mnuCotacao = new ToolStripMenuItem("&Cotação");
            mnuCompras = new ToolStripMenuItem("C&ompras");
            mnuEstatisticas = new ToolStripMenuItem("&Estatísticas");
            mnuAjuda = new ToolStripMenuItem("A&juda");

            mnuAjuda.DropDownItems.Add("&Sobre", null, (s, e) => Sobre());

            mnuPrincipal.Items.AddRange(new ToolStripItem[] { mnuCotacao, mnuCompras, mnuEstatisticas, mnuAjuda });
            this.MainMenuStrip = mnuPrincipal;
            this.Controls.Add(mnuPrincipal);
        }

        private void Sobre()
        {
            AssemblyInfo info = new AssemblyInfo();
            MessageBox.Show(info.Title + Environment.NewLine + "Versão " + info.Version + Environment.NewLine + info.Copyright,
                "Sobre", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
