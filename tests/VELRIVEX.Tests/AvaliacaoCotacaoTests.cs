/*
 * Drives the quotation evaluation form against a freshly built test database. NovaCotacao creates
 * an open quotation for three products, and Responde stores two supplier answers covering only two
 * of them, so the third product has no offer. Tests type the three weights, call the form's event
 * handlers by name through Chama, and read the winners from the result list LV and the ranking
 * from lstAv. The full-flow test scripts the nested dialogs with a Roteiro before ShowDialog
 * blocks. Afterwards it checks the purchase orders, the closed quotation and the follow-up
 * quotation for the product nobody quoted.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Draberix.Controls;
using Draberix.Sql_Assistant;
using VELRIVEX.Cotacao;
using VELRIVEX.CRUD;
using Xunit;
using static VELRIVEX.Tests.Tela;

namespace VELRIVEX.Tests
{
    /// <summary>
    /// Avaliação da cotação: cotação de arroz, feijão e café; Alvorada (à vista, 2 dias) e Serra Azul
    /// (30/60/90, 5 dias) respondem arroz e feijão, a Alvorada mais barata nos dois; o café fica sem oferta.
    /// </summary>
    public class AvaliacaoCotacaoTests
    {
        /// <summary>
        /// Barcodes that must already exist in CDPRODUTOS of the test database, since NovaCotacao
        /// reads each item's description from there.
        /// </summary>
        const string Arroz = "7891000100103", Feijao = "7891000200209", Cafe = "7891000300305";
        const string Alvorada = "DISTRIBUIDORA ALVORADA LTDA", SerraAzul = "ATACADO SERRA AZUL S/A";

        /// <summary>
        /// Rebuilds the database on every call, so each test starts from the same data; returns the
        /// quotation code assigned on save.
        /// </summary>
        static int NovaCotacao()
        {
            BancoTeste.Novo();
            bsCDCOTACAO cot = new bsCDCOTACAO(Global.Dados.db, Global.Dados.sa);
            cot.Tab.DTCOTACAO = DateTime.Today;
            cot.Tab.OBS = "Compra semanal";
            // AB is the status a quotation must have to be evaluated; the theory below sets BT to
            // make evaluation refuse it.
            cot.Tab.STATUS = "AB";
            foreach (string cod in new[] { Arroz, Feijao, Cafe })
            {
                bsCDCOTACAOITEM item = new bsCDCOTACAOITEM(Global.Dados.db, Global.Dados.sa);
                item.Tab.CODBARRA = cod;
                item.Tab.DESCRNF = Global.Dados.db.SQL("SELECT DESCRNF FROM CDPRODUTOS WHERE CODBARRA = @p0", cod).ToString();
                item.Tab.UNDCOMPRA = "FD";
                item.Tab.UNIDADE = "UN";
                // Two boxes of six; the follow-up quotation later holds the unquoted product with
                // a total of 12, which matches these values.
                item.Tab.QTDE = 2;
                item.Tab.QTDEEMBAL = 6;
                item.CalculaQtdeTotal();
                cot.Itens.Add(item);
            }
            // Saving must come first because the supplier answers below use the CODCOTACAO
            // assigned here.
            cot.Save(enmCrud.Inserir);
            // Supplier 1 answers with condition 1, two-day delivery, 20 for rice and 6.5 for
            // beans; supplier 2 with condition 3, five days, 21 and 7. Supplier 1 is cheaper and
            // faster on both products, so supplier 2 can win only on the condition weight or by
            // preference.
            Responde(cot.Tab.CODCOTACAO, 1, 1, 2, 20m, 6.5m);
            Responde(cot.Tab.CODCOTACAO, 2, 3, 5, 21m, 7m);
            return cot.Tab.CODCOTACAO;
        }

        static void Responde(int codCotacao, int codForn, int codCond, int prazo, decimal arroz, decimal feijao)
        {
            bsCDCOTFORN forn = new bsCDCOTFORN(Global.Dados.db, Global.Dados.sa);
            forn.Tab.CODCOTACAO = codCotacao;
            forn.Tab.CODFORN = codForn;
            forn.Tab.CODCOND = codCond;
            forn.Tab.PRAZOENTR = prazo;
            // Only rice and beans get offers, leaving the coffee unquoted in every test.
            foreach (var oferta in new[] { Tuple.Create(Arroz, arroz), Tuple.Create(Feijao, feijao) })
            {
                bsCDCOTFORNITEM item = new bsCDCOTFORNITEM(Global.Dados.db, Global.Dados.sa);
                item.Tab.CODBARRA = oferta.Item1;
                item.Tab.DESCRNF = oferta.Item1 == Arroz ? "ARROZ T1 5KG" : "FEIJAO CARIOCA 1KG";
                item.Tab.UNDCOMPRA = "FD";
                item.Tab.UNIDADE = "UN";
                item.Tab.QTDEEMBAL = 6;
                // Twelve units in boxes of six; the box price is the unit price times 6, for
                // example 6.5 gives 39, and Calcula derives the remaining values from it.
                item.Tab.QTDETOTAL = 12;
                item.Tab.VLRUNCAIXA = oferta.Item2 * 6;
                item.Calcula();
                forn.Itens.Add(item);
            }
            forn.Save(enmCrud.Insert);
        }

        /// <summary>
        /// The default weights put price highest (3), delivery time next (2) and payment condition
        /// last (1).
        /// </summary>
        static void Avalia(AvaliacaoCotacao f, int cot, string preco = "3", string prazo = "2", string condicao = "1")
        {
            Campo<kcmTextBox>(f, "txtCodCotacao").Text = cot.ToString();
            Campo<kcmTextBox>(f, "txtPreco").Text = preco;
            Campo<kcmTextBox>(f, "txtPrazo").Text = prazo;
            Campo<kcmTextBox>(f, "txtCondicao").Text = condicao;
            Chama(f, "btnAvaliar_Click", f, EventArgs.Empty);
        }

        /// <summary>Aba Resultado: "produto → fornecedor" de cada produto vencedor.</summary>
        static string Vencedores(AvaliacaoCotacao f)
        {
            // Joins each LV row as product text, arrow, supplier from the second column, so one
            // string shows every winner in list order.
            return string.Join("; ", Campo<ListView>(f, "LV").Items.Cast<ListViewItem>().Select(i => i.Text + " → " + i.SubItems[1].Text));
        }

        /// <summary>
        /// Finds the lstAv row for a product and supplier pair, or -1 when there is none; callers
        /// index Items with the result directly.
        /// </summary>
        static int Linha(kcmListview lista, string codBarra, string fornecedor)
        {
            for (int i = 0; i < lista.Items.Count; i++)
                if (lista.getField("CODBARRA", i).ToString() == codBarra && lista.getField("RAZAOSOCIAL", i).ToString() == fornecedor)
                    return i;
            return -1;
        }

        [Fact]
        public void Avaliacao_OfertaPreferencialVence_GeraUmPedidoPorFornecedorECotacaoDoNaoCotado()
        {
            int cot = NovaCotacao();
            Roteiro r = new Roteiro();
            // The second argument of the AdvancedQuery step is a condition on the grid having a
            // current row, so confirming returns a selected quotation to the form.
            r.Na<AvaliacaoCotacao>(f => Campo<Button>(f, "btnPesqCotacao").PerformClick())
            .Na<Draberix.Forms.AdvancedQuery>(q => Campo<Button>(q, "btnConfirmar").PerformClick(), q => Campo<DataGrid>(q, "GridDados").CurrentRowIndex >= 0)
            .Na<AvaliacaoCotacao>(f =>
            {
                // Confirming the search must fill the quotation code and the observation label,
                // which ends with the observation saved by NovaCotacao.
                Assert.Equal(cot.ToString(), Campo<kcmTextBox>(f, "txtCodCotacao").Text);
                Assert.EndsWith(" . Compra semanal", Campo<Label>(f, "lblObservacao").Text);
                Avalia(f, cot);
                Assert.Equal("ARROZ T1 5KG → " + Alvorada + "; FEIJAO CARIOCA 1KG → " + Alvorada, Vencedores(f));
                var lista = Campo<kcmListview>(f, "lstAv");
                // Four rankings: two suppliers for each of the two offered products; the coffee
                // has no row because nobody quoted it.
                Assert.Equal(4, lista.Items.Count);
                // The ranking list is on the second tab, which is selected and focused before a
                // row is picked.
                Campo<TabControl>(f, "tabControl1").SelectedTab = Campo<TabPage>(f, "tabPage2");
                lista.Focus();
                lista.Items[Linha(lista, Arroz, SerraAzul)].Selected = true;
            })
            // O arroz da Serra Azul é confirmado sem preferência: continua concorrendo só pelos pesos.
            .Na<AvaliacaoCotacao>(f => Chama(f, "lstAv_KeyPress", f, new KeyPressEventArgs((char)13)))
            .Na<frmCotPreferencia>(f => Campo<Button>(f, "btnConfirmar").PerformClick())
            .Na<AvaliacaoCotacao>(f =>
            {
                var lista = Campo<kcmListview>(f, "lstAv");
                // The selection is cleared so that only supplier 2's beans row is selected when
                // Enter is pressed.
                lista.SelectedItems.Clear();
                lista.Items[Linha(lista, Feijao, SerraAzul)].Selected = true;
                Chama(f, "lstAv_KeyPress", f, new KeyPressEventArgs((char)13));
            })
            .Na<frmCotPreferencia>(f =>
            {
                Assert.Equal(SerraAzul, Campo<kcmTextBox>(f, "txtFornecedor").Text);
                // The preference dialog shows supplier 2's unit price of 7, formatted with a comma
                // and four decimals.
                Assert.Equal("7,0000", Campo<kcmTextBox>(f, "txtPreco").Text);
                // Marking the offer as preferred is what lets supplier 2 win the beans at 7
                // against supplier 1's 6.5.
                Campo<CheckBox>(f, "ckbPreferencial").Checked = true;
                Campo<Button>(f, "btnConfirmar").PerformClick();
            })
            .Na<AvaliacaoCotacao>(f =>
            {
                // Evaluating again is needed for the preference to reach the winners list.
                Chama(f, "btnAvaliar_Click", f, EventArgs.Empty);
                Assert.Equal("ARROZ T1 5KG → " + Alvorada + "; FEIJAO CARIOCA 1KG → " + SerraAzul, Vencedores(f));
                // Confirming raises the messages answered by the two Responde steps that follow;
                // the first message lists the orders and the last reports the new quotation.
                Campo<Button>(f, "btnConfirmar").PerformClick();
            })
            .Responde(DialogResult.OK)
            .Responde(DialogResult.Yes);
            // ShowDialog blocks until the scripted steps close the form, so every step has to be
            // registered beforehand.
            DialogResult fim;
            using (AvaliacaoCotacao av = new AvaliacaoCotacao())
                fim = av.ShowDialog();
            // Terminou is called only after the dialog has returned, once the scripted steps and
            // answers have run.
            r.Terminou();
            Assert.Equal(DialogResult.OK, fim);

            // Orders are joined with their items and sorted by supplier code, so supplier 1's
            // order comes first.
            var pedidos = Global.Dados.db.AsDataset("SELECT P.CODPEDCOMPRA, P.CODFORN, P.CODCOND, P.STATUS, P.OBS, I.CODBARRA, I.QTDETOTAL, I.PRECOVENDA, I.PERICMSDEB"
                + " FROM CDPEDCOMPRA P INNER JOIN CDPEDCOMPRAITEM I ON I.CODPEDCOMPRA = P.CODPEDCOMPRA ORDER BY P.CODFORN").Tables[0].Rows;
            // Two rows: one order per winning supplier, each with one item.
            Assert.Equal(2, pedidos.Count);
            // Skip(1) drops the generated order code; supplier 1 gets the rice under its condition
            // 1, 12 units at 20.
            Assert.Equal(new object[] { 1m, 1m, "AB", "Ref Cotação " + cot, Arroz, 12m, 20m, 18m }, pedidos[0].ItemArray.Skip(1).Select(Normaliza));
            // Supplier 2 gets the beans under condition 3 at its preferred price of 7, not the
            // cheaper 6.5.
            Assert.Equal(new object[] { 2m, 3m, "AB", "Ref Cotação " + cot, Feijao, 12m, 7m, 7m }, pedidos[1].ItemArray.Skip(1).Select(Normaliza));
            // Only supplier 2's beans offer has a final value of 7, so this reads the flag the
            // preference dialog saved.
            Assert.Equal("S", Global.Dados.db.SQL("SELECT PREFERENCIAL FROM CDCOTFORNITEM WHERE VLRFINAL = 7").ToString());
            // The first message names both order codes in supplier order.
            Assert.Equal("Nr. pedidos gerados (" + pedidos[0]["CODPEDCOMPRA"] + "," + pedidos[1]["CODPEDCOMPRA"] + ")", r.Mensagens[0]);

            // After confirming, the evaluated quotation is closed with status BT.
            Assert.Equal("BT", Global.Dados.db.SQL("SELECT STATUS FROM CDCOTACAO WHERE CODCOTACAO = " + cot).ToString());
            // With the original now BT, the single open quotation left is the one generated for
            // the unquoted product.
            int nova = Global.Dados.db.SQL("SELECT CODCOTACAO FROM CDCOTACAO WHERE STATUS = 'AB'").ToInt();
            Assert.Equal("Gerado a cotação nr. " + nova, r.Mensagens.Last());
            Assert.Equal("Produtos não Cotados na Cotação " + cot, Global.Dados.db.SQL("SELECT OBS FROM CDCOTACAO WHERE CODCOTACAO = " + nova).ToString());
            // The new quotation holds only the coffee, with the same total of 12 and the FD
            // purchase unit.
            Assert.Equal(new object[] { Cafe, 12m, "FD" }, Global.Dados.db.AsDataset("SELECT CODBARRA, QTDETOTAL, UNDCOMPRA FROM CDCOTACAOITEM WHERE CODCOTACAO = " + nova)
                .Tables[0].Rows.Cast<System.Data.DataRow>().Single().ItemArray.Select(Normaliza));
        }

        /// <summary>
        /// O maior peso decide: preço, ou prazo de entrega (2 dias contra 5), dá tudo à Alvorada; condição de
        /// pagamento, à Serra Azul (30/60/90).
        /// </summary>
        [Theory]
        [InlineData("3", "2", "1", Alvorada)]
        [InlineData("2", "3", "1", Alvorada)]
        [InlineData("2", "1", "3", SerraAzul)]
        public void Avaliar_OrdenaPelosPesos(string preco, string prazo, string condicao, string vencedor)
        {
            // In the third row the payment condition weighs most, so supplier 2's condition 3 wins
            // both products despite its higher prices.
            int cot = NovaCotacao();
            using (AvaliacaoCotacao f = new AvaliacaoCotacao())
            {
                Avalia(f, cot, preco, prazo, condicao);
                Assert.Equal("ARROZ T1 5KG → " + vencedor + "; FEIJAO CARIOCA 1KG → " + vencedor, Vencedores(f));
            }
        }

        /// <summary>O fornecedor marcado para eliminação sai da classificação até a lista ser limpa.</summary>
        [Fact]
        public void Avaliar_FornecedorEliminadoSaiDaClassificacao_LimparVolta()
        {
            int cot = NovaCotacao();
            using (AvaliacaoCotacao f = new AvaliacaoCotacao())
            {
                Avalia(f, cot);
                var eliminar = Campo<kcmListview>(f, "lstEliminar");
                // Single finds the one lstEliminar row for supplier 1 and fails if there is not
                // exactly one.
                eliminar.Items[Enumerable.Range(0, eliminar.Items.Count).Single(i => eliminar.getField("CODFORN", i).ToInt() == 1)].Checked = true;

                // Elimination takes effect only on the next evaluation.
                Chama(f, "btnAvaliar_Click", f, EventArgs.Empty);
                Assert.Equal("ARROZ T1 5KG → " + SerraAzul + "; FEIJAO CARIOCA 1KG → " + SerraAzul, Vencedores(f));
                // Only supplier 2's two rankings remain once supplier 1 is removed.
                Assert.Equal(2, Campo<kcmListview>(f, "lstAv").Items.Count);
                Assert.Equal(Alvorada, Campo<ListBox>(f, "lstFornEliminado").Items.Cast<object>().Single().ToString());

                // Clearing the eliminated list and evaluating again brings back the result of the
                // default weights.
                Chama(f, "btnLimparEliminados_Click", f, EventArgs.Empty);
                Assert.Equal("ARROZ T1 5KG → " + Alvorada + "; FEIJAO CARIOCA 1KG → " + Alvorada, Vencedores(f));
            }
        }

        /// <summary>Pesos repetidos ou em branco, ou cotação já avaliada: nada é avaliado.</summary>
        [Theory]
        [InlineData("3", "3", "1", false, " - Os pesos não poderão ter valores repetidos !")]
        [InlineData("3", "", "1", false, " - Informe um peso para o prazo de entrega !")]
        [InlineData("3", "2", "1", true, "Selecione uma cotação válida para ser avaliada!")]
        public void Avaliar_PesosInvalidosOuCotacaoFechada_Avisa(string preco, string prazo, string condicao, bool fechada, string aviso)
        {
            int cot = NovaCotacao();
            // Closing every quotation makes the one just created invalid for evaluation.
            if (fechada)
                Global.Dados.db.ToModify("UPDATE CDCOTACAO SET STATUS = 'BT'");
            Roteiro r = new Roteiro();
            using (AvaliacaoCotacao f = new AvaliacaoCotacao())
            {
                Avalia(f, cot, preco, prazo, condicao);
                // Nothing reaches the winners list when a weight or the quotation is refused.
                Assert.Empty(Campo<ListView>(f, "LV").Items);
            }
            r.Terminou();
            // Exactly one message is expected, so only the first problem found is reported.
            Assert.Equal(new[] { aviso }, r.Mensagens);
        }

        /// <summary>Os pesos só aceitam 1, 2, 3, Backspace e Enter.</summary>
        [Theory]
        [InlineData('1', false)]
        [InlineData('3', false)]
        [InlineData('\b', false)]
        [InlineData('0', true)]
        [InlineData('4', true)]
        public void Pesos_SoDeUmATres(char tecla, bool recusada)
        {
            using (AvaliacaoCotacao f = new AvaliacaoCotacao())
            {
                KeyPressEventArgs e = new KeyPressEventArgs(tecla);
                // The handler marks a key as handled to discard it, so Handled true means the key
                // was refused.
                Chama(f, "KeyPress123", f, e);
                Assert.Equal(recusada, e.Handled);
            }
        }

        /// <summary>
        /// Database numbers may come back as double, long or decimal; converting them to decimal
        /// lets the rows be compared with decimal literals.
        /// </summary>
        static object Normaliza(object v)
        {
            return v is double || v is long || v is decimal ? (object)Convert.ToDecimal(v) : v;
        }
    }
}
