/*
 * Exercises the quotation screen fed by the stock analysis and the item editor it opens, each test
 * starting on a fresh database. The quotation tests script the analysis form and the editor with a
 * Roteiro and drive the item list's context menu. They check the CDCOTACAOITEM rows and the status
 * written on confirm, then reopen the saved quotation to edit it. The editor tests insert their
 * own tax rule and product and open mdfEntradaItens with fixed invoice header totals. They check
 * every derived value down to the sale price, and which zero value stops confirmation.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VELRIVEX.Cotacao;
using Xunit;

namespace VELRIVEX.Tests
{
    /// <summary>
    /// Cotação pela análise de estoque (mdfCadCotacao) e o editor de itens (mdfEntradaItens).
    /// </summary>
    public class CadCotacaoEstoqueTests
    {
        private const string Arroz = "7891000100103";
        private const string Agua = "7891000600605";
        private const string Cafe = "7891000300305";
        private const string Detergente = "7891000700701";
        private const string Queijo = "7891000800807";
        /// <summary>
        /// A barcode not present in the base data; AbreEditorComProduto inserts the product that
        /// uses it.
        /// </summary>
        private const string Teste = "7890000009999";

        /// <summary>
        /// xUnit creates a new instance for every test, so this constructor gives each test a
        /// freshly built database.
        /// </summary>
        public CadCotacaoEstoqueTests()
        {
            BancoTeste.Novo();
        }

        private static T Controle<T>(Control frm, string nome) where T : Control
        {
            // Searches nested controls too; indexing [0] throws when no control has that name.
            return (T)frm.Controls.Find(nome, true)[0];
        }

        /// <summary>
        /// No editor aberto pela cotação: escolhe o produto (quando dado) e a quantidade de caixas, e
        /// confirma.
        /// </summary>
        private static Roteiro EditaItem(Roteiro r, string codBarra, string qtde)
        {
            // Only registers the step and returns the Roteiro for chaining; it must be called
            // before the menu click that opens the editor.
            return r.Na<mdfEntradaItens>(frm =>
            {
                // With no barcode the editor keeps the product of the selected row and only the
                // quantity is changed.
                if (codBarra != null)
                {
                    Controle<TextBox>(frm, "txtCodBarra").Text = codBarra;
                    frm.PesquisaBarra(false);
                }
                Controle<TextBox>(frm, "txtQtde").Text = qtde;
                Controle<Button>(frm, "btnConfirmar").PerformClick();
            });
        }

        private static void MenuItens(mdfCadCotacao frm, string texto)
        {
            // Picks the first context menu entry whose text contains the fragment, such as
            // "Alterar" or "Inse"; First throws when none matches.
            Controle<ListView>(frm, "lstItens").ContextMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text.Contains(texto)).PerformClick();
        }

        [Fact]
        public void Cotacao_ProdutosAbaixoDoMinimoViramItens_IncluiAlteraGravaEReabre()
        {
            // O arroz também está abaixo do mínimo em outro tipo de estoque, que não é o do parâmetro.
            Global.Dados.db.ToModify("INSERT INTO CDESTOQUE (CODBARRA, IDCDTIPOESTOQUE, QTDE) VALUES (@p0, 2, 1)", Arroz);
            // Logging goes to a new temp file so the end of the test can check it for save errors.
            Draberix.Log_Events.LogEvents.Arquivo = System.IO.Path.GetTempFileName();
            // The analysis form is opened by the quotation screen, so its step filters for current
            // stock below the minimum and runs the analysis.
            Roteiro r = new Roteiro().Na<AnaliseCotacao>(frm =>
            {
                Controle<CheckBox>(frm, "cbEstoAtuMenorMinimo").Checked = true;
                Controle<Button>(frm, "btnAnalise").PerformClick();
            });
            using (mdfCadCotacao frm = new mdfCadCotacao())
            {
                frm.Show();
                ListView lst = Controle<ListView>(frm, "lstItens");
                // The four products below the minimum, read from the barcode column; the rice
                // appears once despite its second stock row.
                Assert.Equal(new[] { Agua, Arroz, Detergente, Queijo }, lst.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

                // Selects the rice and sets three boxes; a new coffee item gets two boxes; then
                // the water gets one. Detergent and cheese keep a zero quantity.
                lst.Items[1].Selected = true;
                EditaItem(r, null, "3");
                MenuItens(frm, "Alterar");
                EditaItem(r, Cafe, "2");
                MenuItens(frm, "Inse");
                lst.Items[0].Selected = true;
                EditaItem(r, null, "1");
                MenuItens(frm, "Alterar");

                // Outra estação grava antes uma cotação com o código que a tela mostra.
                Global.Dados.db.ToModify("INSERT INTO CDCOTACAO (CODCOTACAO, STATUS) VALUES (@p0, 'BT')", Controle<Label>(frm, "lblCodigo").Text);
                // Yes answers the zero-quantity question raised on confirm and lets the save go
                // on.
                r.Responde(DialogResult.Yes);
                Controle<Button>(frm, "btnConfirmar").PerformClick();
                r.Terminou();
                // The two products that never got a quantity are counted in the message; they are
                // not saved, as the three rows below show.
                Assert.StartsWith("Existem 2 produtos com qtde igual a zero (0).", r.Mensagens.Single());
                // After saving, the screen closes and disposes itself.
                Assert.True(frm.IsDisposed);
            }

            DataSet ds = Global.Dados.db.AsDataset("SELECT CODCOTACAO, CODBARRA, QTDE, QTDEEMBAL FROM CDCOTACAOITEM ORDER BY CODBARRA");
            // Ordered by barcode: rice with 3 boxes of 6, coffee with 2 of 20 and water with 1 of
            // 12, each box size taken from its product.
            Assert.Equal(new[] { Arroz + " 3 6", Cafe + " 2 20", Agua + " 1 12" },
                ds.Tables[0].Rows.Cast<DataRow>().Select(l => l["CODBARRA"] + " " + Convert.ToDecimal(l["QTDE"]).ToString("0") + " " + Convert.ToDecimal(l["QTDEEMBAL"]).ToString("0")));
            // The saved code is read from the items, since the label's code was already in use
            // when confirming.
            int codCotacao = Convert.ToInt32(ds.Tables[0].Rows[0]["CODCOTACAO"]);
            Assert.Equal("AB", Global.Dados.db.SQL("SELECT STATUS FROM CDCOTACAO WHERE CODCOTACAO = @p0", codCotacao).ToString());
            // Status BT is set before reopening so the test can show that editing items leaves the
            // status alone.
            Global.Dados.db.ToModify("UPDATE CDCOTACAO SET STATUS = 'BT' WHERE CODCOTACAO = @p0", codCotacao);

            // With blnIncluindo false, the screen loads the quotation given in CotacaoModificada
            // instead of starting a new one.
            using (mdfCadCotacao frm = new mdfCadCotacao { blnIncluindo = false, CotacaoModificada = codCotacao })
            {
                frm.Show();
                Assert.Equal(codCotacao.ToString(), Controle<Label>(frm, "lblCodigo").Text);
                Assert.Equal(3, Controle<ListView>(frm, "lstItens").Items.Count);
                // Items loaded from the database are marked srAntigo_Ativo, which sets them apart
                // from items added during the edit.
                Assert.Equal(3, frm.arrItensCotacao.Count(i => i.Status == cls_ClassesAuxiliares.StatusRegistro.srAntigo_Ativo));

                ListView lst = Controle<ListView>(frm, "lstItens");
                lst.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == Cafe).Selected = true;
                // A new Roteiro, since the previous one was already finished.
                r = EditaItem(new Roteiro(), null, "5");
                MenuItens(frm, "Alterar");
                // The quantity column shows the new value with a comma and three decimals.
                Assert.Equal("5,000", lst.SelectedItems[0].SubItems[4].Text);
                Controle<Button>(frm, "btnConfirmar").PerformClick();
                r.Terminou();
            }
            // The coffee's quantity is updated in place: still three rows, the status still BT,
            // and no save error in the log.
            Assert.Equal(5m, Global.Dados.db.SQL("SELECT QTDE FROM CDCOTACAOITEM WHERE CODCOTACAO = @p0 AND CODBARRA = @p1", codCotacao, Cafe).ToDecimal());
            Assert.Equal(3, Global.Dados.db.SQL("SELECT COUNT(*) FROM CDCOTACAOITEM").ToInt());
            Assert.Equal("BT", Global.Dados.db.SQL("SELECT STATUS FROM CDCOTACAO WHERE CODCOTACAO = @p0", codCotacao).ToString());
            Assert.DoesNotContain("Erro gravando o produto", System.IO.File.ReadAllText(Draberix.Log_Events.LogEvents.Arquivo));
        }

        /// <summary>
        /// Um produto que já está na cotação, digitado no editor, abre o aviso do produto repetido e
        /// não entra de novo; o pedido aberto que tem o produto em duas linhas aparece uma vez por linha.
        /// </summary>
        [Fact]
        public void Cotacao_ProdutoRepetidoNoEditor_AvisaENaoInclui()
        {
            // An open purchase order lists the rice on two lines, which the duplicate warning
            // later reports once per line.
            Global.Dados.db.ToModify("INSERT INTO CDPEDCOMPRA (CODPEDCOMPRA, CODFORN, STATUS) VALUES (1, 1, 'AB')");
            Global.Dados.db.ToModify("INSERT INTO CDPEDCOMPRAITEM (CODITEM, CODPEDCOMPRA, CODBARRA) VALUES (1, 1, @p0), (2, 1, @p0)", Arroz);
            Roteiro r = new Roteiro().Na<AnaliseCotacao>(frm =>
            {
                Controle<CheckBox>(frm, "cbEstoAtuMenorMinimo").Checked = true;
                Controle<Button>(frm, "btnAnalise").PerformClick();
            });
            using (mdfCadCotacao frm = new mdfCadCotacao())
            {
                frm.Show();
                frmInfoProdCompra aviso = null;
                // The barcode is typed with Modified set, and the focus then moves to the quantity
                // field, so the code field's leave handling runs as if the user had tabbed out.
                r.Na<mdfEntradaItens>(f =>
                {
                    TextBox cod = Controle<TextBox>(f, "txtCodBarra");
                    f.ActiveControl = cod;
                    cod.Text = Arroz;
                    cod.Modified = true;
                    f.ActiveControl = Controle<TextBox>(f, "txtQtde");
                    // An empty barcode after leaving the field means the repeated product was
                    // rejected.
                    Assert.Equal("", cod.Text);
                    Controle<Button>(f, "btnCancelar").PerformClick();
                }).Na<frmInfoProdCompra>(f => { aviso = f; f.Close(); }).Responde(DialogResult.Yes);
                // Inserting opens the editor, which runs the scripted steps; Terminou then
                // confirms they ran.
                MenuItens(frm, "Inse");
                r.Terminou();

                Assert.True(aviso.blnDuplicouProduto);
                Assert.Equal(Arroz, aviso.lblCodBarra.Text);
                Assert.Equal(4, aviso.arrInfoProdutos.Count);
                // Order 1 appears twice because it has the rice on two lines.
                Assert.Equal(new[] { 1, 1 }, aviso.arrInfoPedidos.Select(p => p.Codigo));
                // The list still has the four analysed items, so the duplicate was not added.
                Assert.Equal(4, Controle<ListView>(frm, "lstItens").Items.Count);
            }
        }

        /// <summary>
        /// The caller defaults to NF, and the price formation is off unless a test turns it on.
        /// </summary>
        private mdfEntradaItens AbreEditorComProduto(string quemChamou = "NF", bool formacaoPrecoVenda = false)
        {
            // Assert.True checks that the insert ran; tax rule 9 is the one the product refers to.
            Assert.True(Global.Dados.db.ToModify("INSERT INTO CDTRIBUTACAO (CODTRIB, SITTRIB, DESCRICAO, REDDENTRO, REDFORA, ICMSDENTRO, ICMSFORA, SUBTRIB, PERCREDUC, IDSERVER) VALUES (9, '070', 'REDUCAO E SUBSTITUICAO', 'S', 'N', 'S', 'S', 'S', 0, 9)"));
            // The product comes in boxes of 12, with a 20% reduction, a 30% margin and tax rule 9.
            Assert.True(Global.Dados.db.ToModify("INSERT INTO CDPRODUTOS (CODPROD, CODBARRA, DESCRICAO, DESCRNF, UNIDADE, UNDCOMPRA, QTDEMBAL, PRECOVEND, MARGBRUT, PERCREDUC, CODALIQ, CODALIQNF, CODTRIB, INATIVO, ISS, IDSERVER) " +
                "VALUES (99, @p0, 'PRODUTO TESTE', 'PROD TESTE', 'UN', 'CX', 12, 10, 30, 20, 1, 2, 9, 'N', 'N', 99)", Teste));
            // Header totals of 1000 gross goods with 50 substitution, 20 freight and 100 IPI give
            // the 5%, 2% and 10% rates applied to each unit.
            mdfEntradaItens frm = new mdfEntradaItens
            {
                strQuemChamou = quemChamou,
                blnFormacaoPrecoVenda = formacaoPrecoVenda,
                TotalBrutoMercCapa = 1000,
                TotalSubstituicaoCapa = 50,
                bytDestacaFreteCapa = 1,
                VlrFreteCapa = 20,
                VlrIPICapa = 100
            };
            frm.Show();
            Controle<TextBox>(frm, "txtCodBarra").Text = Teste;
            frm.PesquisaBarra(false);
            // The description label shows the product was found before the editor is handed to the
            // test.
            Assert.Equal("PRODUTO TESTE", Controle<Label>(frm, "lblProduto").Text);
            return frm;
        }

        /// <summary>
        /// 10 caixas de 12 a 60,00 com 10% de desconto; base do ICMS reduzida em 20%, crédito de 12%;
        /// substituição 5%, frete 2% e IPI 10% rateados da capa; margem de 30%.
        /// </summary>
        [Fact]
        public void EditorDeItens_CalculaDoDescontoAoPrecoDeVenda()
        {
            using (mdfEntradaItens frm = AbreEditorComProduto())
            {
                Controle<TextBox>(frm, "txtQtde").Text = "10";
                Controle<TextBox>(frm, "txtVlrUnCaixa").Text = "60";
                Controle<TextBox>(frm, "txtPercDesconto").Text = "10";

                // Ten boxes of 12 give 120 units; 10% of the 600 gross is a discount of 60.
                Assert.Equal(120m, frm.QtdeTotal);
                Assert.Equal(60m, frm.vlrDesc);
                // The base is the 600 gross minus a 20% reduction of 120, giving 480; the credit
                // is 12% of 480, 57.6, which is 0.48 per unit over 120 units.
                Assert.Equal(480m, frm.vlrBaseICMS);
                Assert.Equal(120m, frm.vlrReducao);
                Assert.Equal("PROD TESTE", frm.strDescricaoNF);
                Assert.Equal(57.6m, frm.VlrICMSCredito);
                Assert.Equal(0.48m, frm.VlrICMSCreditoUnitario);
                Assert.Equal(4.05m, frm.vlrLiquido);
                // Substitution 0.2025, freight 0.081 and IPI 0.405 are 5%, 2% and 10% of the 4.05
                // net unit value.
                Assert.Equal(0.2025m, frm.vlrSubstituicao);
                Assert.Equal(0.081m, frm.vlrFrete);
                Assert.Equal(0.405m, frm.VlrIPI);
                Assert.Equal(4.7085m, frm.VlrPrecoCusto);
                // The real price 4.02 is 540 net over 120 units, or 4.5, minus the 0.48 unit
                // credit.
                Assert.Equal(4.02m, frm.VlrPrecoReal);
                // The margin is 30% of the 4.7085 cost, 1.41255, and the sale price is the cost
                // plus that margin, 6.12105.
                Assert.Equal(1.41255m, frm.VlrMargemBruta);
                Assert.Equal(6.12105m, frm.VlrPrecoVenda);
                // The text box shows six decimals with a comma separator.
                Assert.Equal("6,121050", Controle<TextBox>(frm, "txtVlrPrecoVenda").Text);

                // A pesquisa de tributação cancelada deixa a tributação do produto.
                Roteiro r = new Roteiro().Na<Draberix.Forms.AdvancedQuery>(q => q.DialogResult = DialogResult.Cancel);
                // The search is cancelled by the scripted step, so the field must keep the
                // product's tax rule.
                Controle<Button>(frm, "btnPesqTributacao").PerformClick();
                r.Terminou();
                // "9" is the CODTRIB of the inserted product.
                Assert.Equal("9", Controle<TextBox>(frm, "txtCodTributacao").Text);
            }
        }

        /// <summary>
        /// Com a formação do preço de venda, o primeiro valor zerado é recusado e nomeado; no pedido
        /// sem ela, só o valor da caixa é exigido; nos demais casos o item é confirmado.
        /// </summary>
        [Theory]
        [InlineData("NF", true, "10", "0", "Valor Unitário da Embalagem")]
        [InlineData("NF", true, "0", "60", "Preço de Venda")]
        [InlineData("PedCmp", false, "10", "0", "O valor da caixa não foi preenchido")]
        [InlineData("NF", false, "0", "0", null)]
        public void EditorDeItens_ConfirmarComValorZerado(string quemChamou, bool formacaoPrecoVenda, string qtde, string vlrCaixa, string recusa)
        {
            using (mdfEntradaItens frm = AbreEditorComProduto(quemChamou, formacaoPrecoVenda))
            {
                Controle<TextBox>(frm, "txtQtde").Text = qtde;
                Controle<TextBox>(frm, "txtVlrUnCaixa").Text = vlrCaixa;
                Roteiro r = new Roteiro();
                Controle<Button>(frm, "btnConfirmar").PerformClick();
                r.Terminou();

                // Only an accepted item sets blnConfirmouItem and closes the editor.
                Assert.Equal(recusa == null, frm.blnConfirmouItem);
                Assert.Equal(recusa == null, frm.IsDisposed);
                // With no refusal the search text is empty, which every message contains, so a
                // count of 0 means no message was shown at all.
                Assert.Equal(recusa == null ? 0 : 1, r.Mensagens.Count(m => m.Contains(recusa ?? "")));
            }
        }
    }
}
