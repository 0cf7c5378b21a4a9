using System;
using System.Windows.Forms;
using Draberix.Dialog;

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
            this.Size = new System.Drawing.Size(1024, 700);
            this.WindowState = FormWindowState.Maximized;
            this.IsMdiContainer = true;

            mnuPrincipal = new MenuStrip();
            mnuCotacao = new ToolStripMenuItem("&Cotação");
            mnuCompras = new ToolStripMenuItem("C&ompras");
            mnuEstatisticas = new ToolStripMenuItem("&Estatísticas");
            mnuAjuda = new ToolStripMenuItem("A&juda");

            mnuCotacao.DropDownItems.Add("Cotação &online (CotaFácil)", null, (s, e) => new Cotacao.frmCotaFacil().ShowDialog());
            mnuCotacao.DropDownItems.Add("E&nviar cotações ao site", null, (s, e) => Site(FncCotacao.EnviaDados, "Cotações enviadas ao site."));
            mnuCotacao.DropDownItems.Add("&Receber respostas do site", null, (s, e) => Site(FncCotacao.RecebeDados, "Respostas dos fornecedores recebidas."));
            mnuCotacao.DropDownItems.Add("&Apagar dados do site", null, (s, e) => Site(FncCotacao.LimpaDados, "Dados apagados do site."));

            mnuAjuda.DropDownItems.Add("&Sobre", null, (s, e) => Sobre());

            mnuPrincipal.Items.AddRange(new ToolStripItem[] { mnuCotacao, mnuCompras, mnuEstatisticas, mnuAjuda });
            this.MainMenuStrip = mnuPrincipal;
            this.Controls.Add(mnuPrincipal);
        }

        /// <summary>
        /// Troca com o site de cotações (FncCotacao); mostra se deu certo.
        /// </summary>
        private void Site(Func<bool> tarefa, string sucesso)
        {
            bool ok;
            try { ok = tarefa(); }
            catch (Exception) { ok = false; }
            if (ok)
                Msg.Information(sucesso);
            else
                Msg.Warning("Não foi possível concluir a troca com o site de cotações.");
        }

        private void Sobre()
        {
            AssemblyInfo info = new AssemblyInfo();
            MessageBox.Show(info.Title + Environment.NewLine + "Versão " + info.Version + Environment.NewLine + info.Copyright,
                "Sobre", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
