/*
 * Tests order cancellation and purchase-limit analysis against a fresh test database created by
 * BancoTeste.Novo. Each test seeds rows with SQL, drives the forms, and then checks both the form
 * state and the database. Roteiro is created before any window opens. Its timer answers message
 * boxes and runs scripted steps in queue order, and Terminou must run after the forms close so
 * that unfinished steps or captured errors fail the test. Private event handlers are invoked by
 * reflection instead of through user input.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Draberix.Database;
using VELRIVEX.Compras.AnaliseLimite;
using VELRIVEX.Compras.Pedido;
using Xunit;

namespace VELRIVEX.Tests
{
    /// <summary>
    /// Cancelamento do pedido de compra e análise de limite de compra sobre o banco de teste.
    /// </summary>
    public class CancelamentoLimiteTests
    {
        /// <summary>
        /// Looks up the non-public instance method on frmBaixaCancelamentoBase and invokes it on
        /// the derived form, with the form as sender and EventArgs.Empty as the arguments. If the
        /// name does not exist, GetMethod returns null and Invoke throws a NullReferenceException.
        /// </summary>
        static void Chama(Form f, string metodo)
        {
            typeof(frmBaixaCancelamentoBase).GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, EventArgs.Empty });
        }

        /// <summary>
        /// Inserts one LANC_FIN row with TIPOTRANS fixed to 'D'. IDREF holds the order number, and
        /// the ISO date text is parsed by DateTime.Parse.
        /// </summary>
        static void Titulo(DatabaseConnection db, int id, string telas, int pedido, string status, string vencimento, decimal valor)
        {
            db.ToModify("INSERT INTO LANC_FIN (IDLANCFIN, IDLANCTELAS, IDREF, STATUS, TIPOTRANS, DTVENC, VLRTITULO) VALUES (@p0, @p1, @p2, @p3, 'D', @p4, @p5)",
                id, telas, pedido, status, DateTime.Parse(vencimento), valor);
        }

        [Fact]
        public void Cancelamento_CancelaPedidoItensEPrevisoes_PedidoInexistenteRecusado()
        {
            DatabaseConnection db = BancoTeste.Novo();
            db.ToModify("INSERT INTO CDPEDCOMPRA (CODPEDCOMPRA, STATUS, CODFORN, OBS) VALUES (7, 'AB', 1, 'Compra do mês')");
            db.ToModify("INSERT INTO CDPEDCOMPRAITEM (CODITEM, CODPEDCOMPRA, CODBARRA, DESCRICAO, BAIXADO) VALUES (1, 7, '7891000100103', 'ARROZ', 'N')");
            db.ToModify("INSERT INTO CDPEDCOMPRAITEM (CODITEM, CODPEDCOMPRA, CODBARRA, DESCRICAO, BAIXADO) VALUES (2, 7, '7891000200209', 'FEIJAO', 'N')");
            Titulo(db, 1, "M", 7, "AB", "2027-01-10", 100);
            Titulo(db, 2, "M", 7, "AB", "2027-02-10", 100);
            Titulo(db, 3, "M", 8, "AB", "2027-01-10", 50);

            Roteiro r = new Roteiro();
            using (var frm = new frmCancelamentoPedido())
            {
                frm.Show();
                frm.txtCodPedCompra.Text = "7";
                Chama(frm, "txtCodPedCompra_Leave");
                Assert.Equal("Compra do mês", frm.lblObsPedido.Text);
                // The expected descriptions differ from the DESCRICAO values inserted above, so
                // the list does not take its text from that column.
                Assert.Equal(new[] { "ARROZ TIPO 1 5KG", "FEIJAO CARIOCA 1KG" }, frm.lstItensPedido.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

                // The success box is not scripted, so Roteiro answers it with OK and records its
                // text as the first message.
                Chama(frm, "btnConfirmar_Click");
                Assert.Equal("", frm.txtCodPedCompra.Text);

                // An unknown order clears the field and leaves arrItens empty, and its warning
                // becomes the second message.
                frm.txtCodPedCompra.Text = "999";
                Chama(frm, "txtCodPedCompra_Leave");
                Assert.Equal("", frm.txtCodPedCompra.Text);
                Assert.Empty(frm.arrItens);

                // Queued before Close because closing asks for confirmation. Yes lets the form
                // close, and closing a form opened with Show disposes it.
                r.Responde(DialogResult.Yes);
                frm.Close();
                Assert.True(frm.IsDisposed);
            }
            r.Terminou();
            Assert.Equal(new[] { "Operação realizada com sucesso!", "Pedido inexistente. Favor verificar!", "Confirma sair do Cancelamento do pedido de compra?" }, r.Mensagens);

            Assert.Equal("CA", db.SQL("SELECT STATUS FROM CDPEDCOMPRA WHERE CODPEDCOMPRA = 7").ToString());
            Assert.Equal(1, db.SQL("SELECT CODUSUARIO FROM CDPEDCOMPRA WHERE CODPEDCOMPRA = 7").ToInt());
            Assert.Equal(DateTime.Today, db.SQL("SELECT DTBAIXA FROM CDPEDCOMPRA WHERE CODPEDCOMPRA = 7").ToDateTime().Date);
            Assert.Equal(2, db.SQL("SELECT COUNT(*) FROM CDPEDCOMPRAITEM WHERE CODPEDCOMPRA = 7 AND BAIXADO = 'C'").ToInt());
            Assert.Equal("1:CA 2:CA 3:AB", string.Join(" ", db.AsDataset("SELECT IDLANCFIN, STATUS FROM LANC_FIN ORDER BY IDLANCFIN").Tables[0]
                .Rows.Cast<System.Data.DataRow>().Select(l => l[0] + ":" + l[1])));
        }

        /// <summary>
        /// Emissão 01/12/2026 em 30/60/90 dias: a 1ª parcela vence no período de 2026 (limite 50.000), as outras no
        /// 1º semestre de 2027 (limite 30.000), onde já há 20.000 a pagar (o título cancelado e o de outra tela não contam).
        /// Cada parcela é comparada com o limite menos as parcelas do mesmo mês e período e os títulos do período.
        /// </summary>
        [Theory]
        [InlineData(27000, true, "1.000,00")]
        [InlineData(33000, false, "-1.000,00")]
        public void AnaliseLimite_TresParcelasEmDoisPeriodos(decimal valor, bool liberada, string saldo)
        {
            // Title 1 (screen E) and title 2 (screen M) add up to the 20,000 already owed in the
            // 2027 period. Title 3 is cancelled and title 4 belongs to screen X, so neither
            // counts.
            DatabaseConnection db = BancoTeste.Novo();
            Titulo(db, 1, "E", 0, "AB", "2027-02-10", 15000);
            Titulo(db, 2, "M", 5, "AB", "2027-06-30", 5000);
            Titulo(db, 3, "M", 6, "CA", "2027-02-10", 5000);
            Titulo(db, 4, "X", 0, "AB", "2027-02-10", 5000);

            string[][] linhas = null;
            string mensagem = null;
            // The step copies every row of lstItens without its first column, plus the label text,
            // and then closes the window so Run can return.
            Roteiro r = new Roteiro().Na<frmAnaliseLimite>(f =>
            {
                linhas = f.Controls.Find("lstItens", true).OfType<ListView>().Single().Items.Cast<ListViewItem>()
                    .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text).ToArray()).ToArray();
                mensagem = f.Controls.Find("lblMensagem", true).Single().Text;
                f.Close();
            });
            // With 27,000 each installment is 9,000, and 30,000 − 20,000 − 9,000 = 1,000, so the
            // purchase is released. With 33,000 the installments are 11,000 each, which gives
            // −1,000, so it is refused.
            Assert.Equal(liberada, frmAnaliseLimite.Run("01/12/2026", 3, valor, true));
            r.Terminou();
            // This runs after Terminou stopped the timer, so nothing would close a window here.
            // The call is expected to return true by itself.
            if (liberada)
                Assert.True(frmAnaliseLimite.Run("01/12/2026", 3, valor));

            // Formatting uses the current culture. The expected text such as "1.000,00" therefore
            // assumes dot thousands separators and comma decimals.
            string parcela = (valor / 3).ToString("#,##0.00");
            Assert.Equal(new[] { parcela, "31/12/2026", "01/01/2026", "31/12/2026", "50.000,00", "0,00", (50000 - valor / 3).ToString("#,##0.00"), "Sim" }, linhas[0]);
            // The installments fall due 30, 60 and 90 days after 01/12/2026, that is on
            // 31/12/2026, 30/01/2027 and 01/03/2027.
            Assert.Equal(new[] { parcela, "30/01/2027", "01/01/2027", "30/06/2027", "30.000,00", "20.000,00", saldo, liberada ? "Sim" : "Não" }, linhas[1]);
            Assert.Equal(new[] { "01/03/2027", saldo }, new[] { linhas[2][1], linhas[2][6] });
            Assert.Equal(liberada ? "Compra Liberada" : "Uma ou mais parcelas excederam o limite de compra para o período", mensagem);
        }

        /// <summary>
        /// O valor de cada parcela é arredondado a 2 casas (pelo texto da cultura, com separador de milhar) e a
        /// diferença vai para a primeira; sem data de emissão não há análise.
        /// </summary>
        [Fact]
        public void AnaliseLimite_DivideEmParcelasEArredonda()
        {
            // The returned connection is discarded because clsAnaliseLimite reads the database by
            // itself.
            BancoTeste.Novo();
            var analise = new clsAnaliseLimite("01/12/2026", 3, 10000m);
            // 10,000 / 3 rounds to 3,333.33. Three of those add up to 9,999.99, so the missing
            // 0.01 goes to the first installment.
            Assert.Equal(new[] { 3333.34m, 3333.33m, 3333.33m }, analise.arrParcelas.Select(p => p.VlrParcela));
            Assert.Equal(10000m, analise.arrParcelas.Sum(p => p.VlrParcela));

            Assert.Equal("A data de emissão não está preenchida. Favor verificar!", Assert.ThrowsAny<Exception>(() => new clsAnaliseLimite(" ", 3, 100m)).Message);
            // Condição inexistente: recusa com a mensagem, sem deixar a janela de progresso aberta.
            Assert.Equal("A condição de pagamento não existe, está inativa ou não tem parcelas. Favor verificar!",
                Assert.ThrowsAny<Exception>(() => new clsAnaliseLimite("01/12/2026", 99, 100m)).Message);
            Assert.Empty(Application.OpenForms.OfType<Draberix.Forms.Progress>());
        }

        /// <summary>
        /// Itens do menu dos diálogos sem tela que os abra: a sugestão de compras do fornecedor escolhido (o estoque
        /// ideal exclui as outras condições) e a senha do fornecedor, ambas devolvidas a quem abriu.
        /// </summary>
        [Fact]
        public void Dialogos_SugestaoComprasESenhaForn_DevolvemOQueFoiInformado()
        {
            BancoTeste.Novo();
            // The steps run strictly in queue order. Any message box that appears while the head
            // step does not match it is answered with OK and recorded.
            Roteiro r = new Roteiro()
                .Na<Draberix.Forms.AdvancedQuery>(q => { q.ID = new Draberix.Class.ConvertValue(1); q.DialogResult = DialogResult.OK; })
                .Na<frmSugestaoCompras>(f =>
                {
                    f.cbEstoAtuMenorZero.Checked = true;
                    f.cbEstoqueIdeal.Checked = true;
                    // Checking cbEstoqueIdeal must clear and disable cbEstoAtuMenorZero.
                    Assert.False(f.cbEstoAtuMenorZero.Checked || f.cbEstoAtuMenorZero.Enabled);
                    f.cbEstoqueIdeal.Checked = false;
                    f.cbEstoAtuIgualZero.Checked = true;
                    ((Button)f.Controls.Find("btnAnalise", true).Single()).PerformClick();
                })
                .Responde(DialogResult.OK)
                .Na<VELRIVEX.Cotacao.frmSenhaForn>(f => { f.Controls.Find("txtSenha", true).Single().Text = "lib123"; ((Button)f.Controls.Find("btnConfirmar", true).Single()).PerformClick(); });
            VELRIVEX.Compras.Aberturas.SugestaoCompras();
            VELRIVEX.Compras.Aberturas.SenhaFornecedor();
            r.Terminou();
            // The first text comes from the Responde step. The second comes from an unscripted box
            // after the password confirmation.
            Assert.Equal(new[] { "Análise com base em:\nProcurar produtos com estoque atual igual a zero ( 0 )\n", "Senha digitada: lib123" }, r.Mensagens);
        }
    }
}
