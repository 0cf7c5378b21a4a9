/*
 * Builds the program's main window as a maximized MDI container with a menu bar. Each menu item
 * runs a lambda that either opens a dialog or calls a static entry point. The three items that
 * talk to the quotation site share Site, which runs a bool-returning task and turns its result, or
 * any exception it throws, into a success or warning message. The menu objects are the only state
 * kept between clicks.
 */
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
            // The title comes from AssemblyInfo.Title, the same value Sobre shows in its first
            // line.
            AssemblyInfo info = new AssemblyInfo();
            this.Text = info.Title;
            // This is the restored size: with WindowState set to Maximized the window opens
            // filling the screen, and it returns to 1024x700 only when the user restores it.
            this.Size = new System.Drawing.Size(1024, 700);
            this.WindowState = FormWindowState.Maximized;
            this.IsMdiContainer = true;

            mnuPrincipal = new MenuStrip();
            // The & before a letter marks the Alt access key, so Alt+C opens Cotação and Alt+O
            // opens Compras.
            mnuCotacao = new ToolStripMenuItem("&Cotação");
            mnuCompras = new ToolStripMenuItem("C&ompras");
            mnuEstatisticas = new ToolStripMenuItem("&Estatísticas");
            mnuAjuda = new ToolStripMenuItem("A&juda");

            // Add(text, image, handler) passes null for the image. The lambda ignores its sender
            // and arguments.
            mnuCotacao.DropDownItems.Add("&Cotação", null, (s, e) => CadCotacao.Cadastrar());
            // The using disposes the form as soon as ShowDialog returns, and the other using
            // lambdas below follow the same pattern. AlteraCotacaoEstoque opens this same form in
            // edit mode.
            mnuCotacao.DropDownItems.Add("Cotação pela análise de &estoque", null, (s, e) => { using (Cotacao.mdfCadCotacao frm = new Cotacao.mdfCadCotacao()) frm.ShowDialog(); });
            mnuCotacao.DropDownItems.Add("Alterar cotação pela análise de es&toque", null, (s, e) => AlteraCotacaoEstoque());
            mnuCotacao.DropDownItems.Add("A&valiação da Cotação", null, (s, e) => new Cotacao.AvaliacaoCotacao().ShowDialog());
            mnuCotacao.DropDownItems.Add("Cotação &online (CotaFácil)", null, (s, e) => new Cotacao.frmCotaFacil().ShowDialog());
            // Each FncCotacao member is passed as a method group to a Func<bool>, so it must take
            // no arguments and return true on success.
            mnuCotacao.DropDownItems.Add("E&nviar cotações ao site", null, (s, e) => Site(FncCotacao.EnviaDados, "Cotações enviadas ao site."));
            mnuCotacao.DropDownItems.Add("&Receber respostas do site", null, (s, e) => Site(FncCotacao.RecebeDados, "Respostas dos fornecedores recebidas."));
            mnuCotacao.DropDownItems.Add("&Apagar dados do site", null, (s, e) => Site(FncCotacao.LimpaDados, "Dados apagados do site."));

            // This item goes into mnuCotacao even though it calls into Compras.Aberturas.
            mnuCotacao.DropDownItems.Add("Senha do &fornecedor", null, (s, e) => Compras.Aberturas.SenhaFornecedor());
            mnuCompras.DropDownItems.Add("&Pedidos de Compra", null, (s, e) => CadPedCompra.Cadastrar());
            mnuCompras.DropDownItems.Add("&Cancelamento do pedido de compra", null, (s, e) => { using (var f = new Compras.Pedido.frmCancelamentoPedido()) f.ShowDialog(); });
            mnuCompras.DropDownItems.Add("&Análise de limite de compra", null, (s, e) => { using (var f = new Compras.AnaliseLimite.frmAnaliseLimiteParametros()) f.ShowDialog(); });
            mnuCompras.DropDownItems.Add("&Sugestão de compras do fornecedor", null, (s, e) => Compras.Aberturas.SugestaoCompras());

            mnuEstatisticas.DropDownItems.Add("Por &Fornecedor", null, (s, e) => { using (var f = new Estatisticas.Fornecedor.mdfEstatisticaFornecedor()) f.ShowDialog(); });
            mnuEstatisticas.DropDownItems.Add("Por &Produto", null, (s, e) => { using (var f = new Estatisticas.Produto.CadProdutos()) f.ShowDialog(); });
            mnuEstatisticas.DropDownItems.Add("Por Produto (Pe&squisa)", null, (s, e) => EstatisticaProd.Pesquisar());

            mnuAjuda.DropDownItems.Add("&Sobre", null, (s, e) => Sobre());

            // The order in this array sets the left-to-right order of the menus on the bar.
            mnuPrincipal.Items.AddRange(new ToolStripItem[] { mnuCotacao, mnuCompras, mnuEstatisticas, mnuAjuda });
            // MainMenuStrip only marks the strip as the form's main menu, which MDI children merge
            // their menus into; the Controls.Add on the next line is what puts it on screen.
            this.MainMenuStrip = mnuPrincipal;
            this.Controls.Add(mnuPrincipal);
        }

        /// <summary>
        /// Troca com o site de cotações (FncCotacao); mostra se deu certo.
        /// </summary>
        private void Site(Func<bool> tarefa, string sucesso)
        {
            // ok is assigned in both the try and the catch, so it is definitely set when the if
            // reads it.
            bool ok;
            // An exception counts the same as a false return: the user sees the same warning, and
            // the exception details are dropped.
            try { ok = tarefa(); }
            catch (Exception) { ok = false; }
            if (ok)
                Msg.Information(sucesso);
            else
                Msg.Warning("Não foi possível concluir a troca com o site de cotações.");
        }

        /// <summary>
        /// Escolhe a cotação e a abre na inclusão pela análise de estoque, em alteração.
        /// </summary>
        private void AlteraCotacaoEstoque()
        {
            // The query dialog runs against Global.Dados.db and is disposed after the choice,
            // together with the result it holds.
            using (Draberix.Forms.AdvancedQuery q = new Draberix.Forms.AdvancedQuery(Global.Dados.db, Name, "PesquisaCotacao"))
            {
                // The query has no WHERE clause, so a quotation in any STATUS can be picked for
                // editing.
                q.Sql = "SELECT CODCOTACAO, DTCOTACAO, STATUS FROM CDCOTACAO";
                q.AddColumn("Código", "CODCOTACAO", 60, HorizontalAlignment.Right);
                q.AddColumn("Data", "DTCOTACAO", 90);
                q.AddColumn("Situação", "STATUS", 60);
                // Only a confirmed choice opens the editor. q.ID becomes CotacaoModificada, and
                // blnIncluindo = false makes the form edit the quotation instead of creating one.
                if (q.Confirmed())
                    using (Cotacao.mdfCadCotacao frm = new Cotacao.mdfCadCotacao { blnIncluindo = false, CotacaoModificada = q.ID.ToInt() })
                        frm.ShowDialog();
            }
        }

        private void Sobre()
        {
            AssemblyInfo info = new AssemblyInfo();
            MessageBox.Show(info.Title + Environment.NewLine + "Versão " + info.Version + Environment.NewLine + info.Copyright,
                "Sobre", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
