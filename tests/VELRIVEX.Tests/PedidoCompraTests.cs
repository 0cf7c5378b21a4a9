/*
 * Drives purchase orders end to end on a fresh test database. CadPedCompra's insert, update and
 * print entry points open frmPedCompra, and Roteiro steps queued before each call answer its item,
 * supplier-code and payment-forecast dialogs in order. Helpers pick a code in AdvancedQuery,
 * select a list line and add an item, and Linhas reads query results with numbers turned into
 * decimal. Results are then checked directly in CDPEDCOMPRA, CDPEDCOMPRAITEM, LANC_FIN,
 * LANC_FIN_RATEIOS, LANC_PREVISOES and PRODFORN. Business objects and the item calculation are
 * also tested without any form.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Controls;
using Draberix.Forms;
using Draberix.Solus.Financeiro.UI;
using Draberix.Sql_Assistant;
using VELRIVEX.CRUD;
using Xunit;
using static VELRIVEX.Tests.Tela;

namespace VELRIVEX.Tests
{
    /// <summary>
    /// Pedidos de compra (CadPedCompra → frmPedCompra → frmPedCompraItem / frmPrevCompra) e frmCodForn,
    /// sobre o banco de teste; as janelas modais são conduzidas pelo Roteiro.
    /// </summary>
    public class PedidoCompraTests
    {
        const string Arroz = "7891000100103", Feijao = "7891000200209";

        /// <summary>
        /// Closes an AdvancedQuery as if the user had picked the row with this code: ID carries the
        /// value and DialogResult OK ends the modal dialog.
        /// </summary>
        static void Escolhe(AdvancedQuery q, object codigo)
        {
            q.ID = new ConvertValue(codigo);
            q.DialogResult = DialogResult.OK;
        }

        static void SelecionaItem(frmPedCompra f, int linha)
        {
            // Focus, a cleared selection, FocusedItem and Selected are all set so that menu
            // commands such as alter or delete act on exactly this line.
            f.listItens.Focus();
            f.listItens.SelectedItems.Clear();
            f.listItens.FocusedItem = f.listItens.Items[linha];
            f.listItens.Items[linha].Selected = true;
        }

        /// <summary>
        /// Queues the four steps that add one item: F9 opens frmPedCompraItem, the search picks the
        /// barcode, then the boxes and box price are typed and confirmed. Returns the same Roteiro
        /// so more steps can chain after it.
        /// </summary>
        static Roteiro Item(Roteiro r, string codBarra, decimal caixas, decimal vlrCaixa)
        {
            return r.Na<frmPedCompra>(f => Clica(f, "incluirF9ToolStripMenuItem"))
                .Na<frmPedCompraItem>(i => Clica(i, "btnPesquisa"))
                .Na<AdvancedQuery>(q => Escolhe(q, codBarra))
                .Na<frmPedCompraItem>(i =>
                {
                    Campo<kcmTextBox>(i, "txtQtdeCaixa").AsDecimal = caixas;
                    Campo<kcmTextBox>(i, "txtVlrCaixa").AsDecimal = vlrCaixa;
                    Clica(i, "btnConfirmar");
                });
        }

        static object[][] Linhas(string sql)
        {
            // Doubles, longs and decimals from the provider all become decimal so rows compare
            // equal to decimal literals; other values are left as they are.
            return Global.Dados.db.AsDataset(sql).Tables[0].Rows.Cast<DataRow>()
                .Select(l => l.ItemArray.Select(v => v is double || v is long || v is decimal ? (object)Convert.ToDecimal(v) : v).ToArray()).ToArray();
        }

        static int Inclui(Roteiro r)
        {
            int codigo;
            // Calls the register's insert handler directly, so the queued dialogs run inside it.
            // The code comes back as 0 when the order was cancelled.
            CadPedCompra.Rg_OnInsert(out codigo);
            r.Terminou();
            return codigo;
        }

        static void Altera(Roteiro r, int codigo)
        {
            CadPedCompra.Rg_OnUpdate(ref codigo);
            r.Terminou();
        }

        [Fact]
        public void Pedido_IncluiComDoisItensETresParcelas_GravaPrevisoes_ReabreEAltera()
        {
            BancoTeste.Novo();
            // The expected due dates are based on the database server's date, not the local clock.
            DateTime emissao = Global.Dados.db.DateTimeServer().Date;
            Roteiro r = new Roteiro();
            r.Na<frmPedCompra>(f => { Campo<kcmTextBox>(f, "txtdtentrega").AsDateTime = emissao.AddDays(7); Clica(f, "btnForn"); })
                .Na<AdvancedQuery>(q => Escolhe(q, 1))
                .Na<frmPedCompra>(f => Clica(f, "btnCond"))
                .Na<AdvancedQuery>(q => Escolhe(q, 3))
                .Na<frmPedCompra>(f => Clica(f, "btnFormPgto"))
                .Na<AdvancedQuery>(q => Escolhe(q, 1));
            // Arroz: 3 boxes × 100 = 300; feijão: 2 × 50 = 100; order total 400.
            Item(r, Arroz, 3, 100);
            Item(r, Feijao, 2, 50);
            // Confirming the order opens frmPrevCompra. There the first cost centre and the first
            // plan account are chosen before the forecast is saved.
            r.Na<frmPedCompra>(f => Clica(f, "btnConfirmar"))
                .Na<frmPrevCompra>(p => { Campo<ComboBox>(p, "cmbCentroCusto").SelectedIndex = 0; Clica(p, "btnPlanoContas"); })
                .Na<frmRetPlanoContas>(pc => { Campo<ListView>(pc, "lstContas").Items[0].Selected = true; Clica(pc, "btnOk"); })
                .Na<frmPrevCompra>(p => Clica(p, "btnConfirmar"));
            int codigo = Inclui(r);

            Assert.NotEqual(0, codigo);
            Assert.Equal(new object[] { 1m, 3m, 1m, "AB", 400m },
                Linhas("SELECT CODFORN, CODCOND, CODFORMA, STATUS, VLRTOTAL FROM CDPEDCOMPRA WHERE CODPEDCOMPRA = " + codigo)[0]);
            // QTDETOTAL is boxes times units per box: 3 × 6 = 18 and 2 × 10 = 20.
            Assert.Equal(new[]
            {
                new object[] { Arroz, "ARROZ TIPO 1 5KG", 3m, 6m, 18m, 100m, 300m },
                new object[] { Feijao, "FEIJAO CARIOCA 1KG", 2m, 10m, 20m, 50m, 100m }
            }, Linhas("SELECT CODBARRA, DESCRICAO, QTDE, QTDEEMBAL, QTDETOTAL, VLRUNCAIXA, VLRTOTAL FROM CDPEDCOMPRAITEM WHERE CODPEDCOMPRA = " + codigo + " ORDER BY CODBARRA"));
            // Três parcelas de 30/60/90 dias; a última absorve o arredondamento.
            var parcelas = Linhas("SELECT NRSEQPARC, DTVENC, VLRTITULO, STATUS, TIPOTRANS, CODFORN FROM LANC_FIN WHERE IDLANCTELAS = 'M' AND IDREF = " + codigo + " ORDER BY NRSEQPARC");
            // 400 / 3 = 133.333… rounds to 133.33 twice, and the third parcel gets 400 − 266.66 =
            // 133.34.
            Assert.Equal(new object[] { 133.33m, 133.33m, 133.34m }, parcelas.Select(p => p[2]));
            Assert.Equal(new[] { emissao.AddDays(30), emissao.AddDays(60), emissao.AddDays(90) }, parcelas.Select(p => ConvertValue.ToDateTime(p[1])));
            Assert.All(parcelas, p => Assert.Equal(new object[] { "AB", "D", 1m }, p.Skip(3)));
            // The title number is M, the order code padded to ten digits, a slash and the parcel
            // number; order 7 would give M0000000007/3.
            Assert.Equal("M" + codigo.ToString().PadLeft(10, '0') + "/3", Global.Dados.db.SQL("SELECT NRTITULO FROM LANC_FIN WHERE IDREF = @p0 AND NRSEQPARC = 3", codigo).ToString());
            // There is one apportionment row per parcel. Cost centre index 0 is code 1, the first
            // plan account is code 2, and the three amounts sum to the order's 400.
            Assert.Equal(new object[] { 3m, 1m, 2m, 400m }, Linhas("SELECT COUNT(*), MIN(R.IDCUSTO), MAX(R.IDPLANOCONTAS), SUM(R.VLRRATEIO) FROM LANC_FIN_RATEIOS R "
                + "INNER JOIN LANC_FIN F ON F.IDLANCFIN = R.IDLANCFIN WHERE F.IDREF = " + codigo)[0]);
            Assert.Equal(1, Global.Dados.db.SQL("SELECT COUNT(*) FROM LANC_PREVISOES").ToInt());

            // Reabre: o item alterado mostra o fornecedor do pedido e o código do feijão nele, que frmCodForn
            // abre e, confirmado sem mudar, mantém; quatro caixas de feijão; as previsões são refeitas sobre o novo total.
            r = new Roteiro();
            // Index 1 in listItens is the feijão, the second item added.
            r.Na<frmPedCompra>(f => SelecionaItem(f, 1))
                .Na<frmPedCompra>(f => Clica(f, "alterarF11ToolStripMenuItem"))
                .Na<frmPedCompraItem>(i =>
                {
                    Assert.StartsWith("1 - ", Campo<Label>(i, "lblForn").Text);
                    Assert.Equal("F1-002", Campo<kcmTextBox>(i, "txtCodProdForn").Text);
                    Clica(i, "btnCodForn");
                })
                .Na<frmCodForn>(c => { Assert.Equal("F1-002", Campo<kcmTextBox>(c, "txtCodForn").Text); Clica(c, "btnConfirmar"); })
                .Na<frmPedCompraItem>(i => { Campo<kcmTextBox>(i, "txtQtdeCaixa").AsDecimal = 4; Clica(i, "btnConfirmar"); })
                .Na<frmPedCompra>(f => Clica(f, "btnConfirmar"))
                .Na<frmPrevCompra>(p =>
                {
                    // Cost centre index 1 and plan account 2.02 are expected to become codes 2 and
                    // 3 in the apportionments checked below.
                    Campo<ComboBox>(p, "cmbCentroCusto").SelectedIndex = 1;
                    Campo<kcmTextBox>(p, "txtCodPlanoContas").Text = "2.02";
                    // The private lookup is called with the typed code so the form resolves the
                    // account before confirming.
                    p.GetType().GetMethod("BuscaPlanoContaPorCod", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p, new object[] { "2.02" });
                    Clica(p, "btnConfirmar");
                });
            Altera(r, codigo);

            // 4 boxes × 50 = 200 for the feijão plus 300 for the arroz gives 500.
            Assert.Equal(500m, Linhas("SELECT VLRTOTAL FROM CDPEDCOMPRA WHERE CODPEDCOMPRA = " + codigo)[0][0]);
            Assert.Equal(new object[] { Feijao, 4m, 40m, 200m }, Linhas("SELECT CODBARRA, QTDE, QTDETOTAL, VLRTOTAL FROM CDPEDCOMPRAITEM WHERE CODPEDCOMPRA = " + codigo + " ORDER BY CODBARRA")[1]);
            // 500 / 3 rounds to 166.67 twice; the third parcel gets 500 − 333.34 = 166.66.
            Assert.Equal(new object[] { 166.67m, 166.67m, 166.66m }, Linhas("SELECT VLRTITULO FROM LANC_FIN WHERE IDREF = " + codigo + " ORDER BY NRSEQPARC").Select(p => p[0]));
            // Altering rebuilds the forecast. There is still one forecast row and there are three
            // apportionments, all now on cost centre 2 and account 3.
            Assert.Equal(1, Global.Dados.db.SQL("SELECT COUNT(*) FROM LANC_PREVISOES").ToInt());
            Assert.Equal(3, Global.Dados.db.SQL("SELECT COUNT(*) FROM LANC_FIN_RATEIOS WHERE IDCUSTO = 2 AND IDPLANOCONTAS = 3").ToInt());
            Assert.Equal(3, Global.Dados.db.SQL("SELECT COUNT(*) FROM LANC_FIN_RATEIOS").ToInt());
            // Confirming frmCodForn without changes left the supplier's code for the feijão as it
            // was.
            Assert.Equal("F1-002", Global.Dados.db.SQL("SELECT CODPRODFORN FROM PRODFORN WHERE CODFORN = 1 AND CODBARRA = @p0", Feijao).ToString());
        }

        [Fact]
        public void Pedido_CamposObrigatorios_ApontaOPrimeiroQueFaltaNaOrdemDaTela()
        {
            BancoTeste.Novo();
            Roteiro r = new Roteiro();
            // Each confirm is refused with one message naming the first empty field in screen
            // order. Every step fills that field and confirms again, and the last step cancels.
            r.Na<frmPedCompra>(f => { Campo<kcmTextBox>(f, "txtdtemissao").Text = ""; Clica(f, "btnConfirmar"); })
                .Na<frmPedCompra>(f => { Campo<kcmTextBox>(f, "txtdtemissao").AsDateTime = DateTime.Today; Clica(f, "btnConfirmar"); })
                .Na<frmPedCompra>(f => { Campo<kcmTextBox>(f, "txtdtentrega").AsDateTime = DateTime.Today; Clica(f, "btnConfirmar"); })
                .Na<frmPedCompra>(f => { Campo<kcmTextBox>(f, "txtCodCond").AsInt = 3; Clica(f, "btnConfirmar"); })
                .Na<frmPedCompra>(f => { Campo<kcmTextBox>(f, "txtCodForma").AsInt = 1; Clica(f, "btnConfirmar"); })
                .Na<frmPedCompra>(f => Clica(f, "btnCancelar"));

            // Cancelling makes the insert return 0, and no order is written.
            Assert.Equal(0, Inclui(r));
            // The fixed prefix and line ending are stripped from each message so only the field
            // names are compared.
            Assert.Equal(new[] { "Data de emissão", "Data de Entrega", "Condição de Pagamento", "Forma de Pagamento", "Fornecedor" },
                r.Mensagens.Select(m => m.Replace("Falta preencher : \n - ", "").Replace(" \n", "")));
            Assert.Equal(0, Global.Dados.db.SQL("SELECT COUNT(*) FROM CDPEDCOMPRA").ToInt());
        }

        static int GravaPedido(string status)
        {
            // Writes an order with one arroz item straight through the business objects, with no
            // form. Save with enmCrud.New fills CODPEDCOMPRA, which is returned.
            var p = new bsCDPEDCOMPRA(Global.Dados.db, Global.Dados.sa);
            p.Tab.CODFORN = 1;
            p.Tab.CODCOND = 1;
            p.Tab.CODFORMA = 1;
            p.Tab.STATUS = status;
            var item = new bsCDPEDCOMPRAITEM(Global.Dados.db, Global.Dados.sa);
            item.Tab.CODBARRA = Arroz;
            item.Tab.QTDE = 1;
            item.Tab.QTDEEMBAL = 6;
            p.Itens.Add(item);
            Assert.True(p.Save(enmCrud.New));
            return p.Tab.CODPEDCOMPRA;
        }

        [Fact]
        public void Pedido_NaoAberto_AbreTravado()
        {
            BancoTeste.Novo();
            int codigo = GravaPedido("BT");
            bool itemTravado = false;
            Roteiro r = new Roteiro();
            // The OK answers the warning shown when opening an order whose status isn't AB. The
            // steps below then check that nothing can change the order.
            r.Responde(DialogResult.OK)
                .Na<frmPedCompra>(f =>
                {
                    Assert.False(Campo<Button>(f, "btnConfirmar").Enabled);
                    // F9 and F10 are expected to have no effect: no item dialog is queued for F9,
                    // and the item count is still 1 afterwards. F11 still opens the item,
                    // read-only.
                    Clica(f, "incluirF9ToolStripMenuItem");
                    SelecionaItem(f, 0);
                    Clica(f, "excluirF10ToolStripMenuItem");
                    Clica(f, "alterarF11ToolStripMenuItem");
                })
                .Na<frmPedCompraItem>(i => { itemTravado = !Campo<Button>(i, "btnConfirmar").Enabled && !Campo<kcmTextBox>(i, "txtQtdeCaixa").Enabled; Clica(i, "btnCancelar"); })
                .Na<frmPedCompra>(f => { Assert.Equal(1, f.listItens.Items.Count); Clica(f, "btnCancelar"); });
            Altera(r, codigo);

            Assert.Equal("Pedido com Status Diferente de Aberto não permitirá alteração", r.Mensagens.Single());
            // itemTravado was captured inside the dialog step and is checked only after the update
            // call has returned.
            Assert.True(itemTravado);
            Assert.Equal(1, Global.Dados.db.SQL("SELECT COUNT(*) FROM CDPEDCOMPRAITEM WHERE CODPEDCOMPRA = " + codigo).ToInt());
        }

        [Fact]
        public void Cadastro_FiltraAbertosBaixadosETodos_ELembraAEscolha()
        {
            BancoTeste.Novo();
            // A temporary file receives the configuration, so the remembered filter choice is
            // written there.
            Global.Config.Arquivo = System.IO.Path.GetTempFileName();
            int ab = GravaPedido("AB"), bt = GravaPedido("BT"), ca = GravaPedido("CA");
            Global.Dados.db.ToModify("UPDATE CDPEDCOMPRA SET CODFORN = 99 WHERE CODPEDCOMPRA = " + GravaPedido("AB"));

            CadPedCompra.Cadastrar();
            BasePedCompra cad = Application.OpenForms.OfType<BasePedCompra>().Single();
            // Checks a filter radio button and returns the codes now in the grid's view. They are
            // sorted so the order of the rows doesn't matter.
            Func<string, int[]> mostra = rb =>
            {
                Campo<RadioButton>(cad, rb).Checked = true;
                var linhas = ((DataTable)Campo<DataGrid>(cad, "GridDados").DataSource).DefaultView;
                return linhas.Cast<DataRowView>().Select(l => ConvertValue.ToInt(l["CODPEDCOMPRA"])).OrderBy(c => c).ToArray();
            };
            Assert.Equal(new[] { ab }, mostra("rbAbertos"));
            Assert.Equal(new[] { bt }, mostra("rbBaixados"));
            Assert.Equal(new[] { ab, bt, ca }, mostra("rbTodos"));
            mostra("rbAbertos");
            cad.Close();

            Assert.True(Global.Config.Key("PedCompra.Show.Aberto").ToBool());
            Assert.False(Global.Config.Key("PedCompra.Show.Todos").ToBool());
        }

        /// <summary>
        /// Imprimir do cadastro (Rg_OnToPrint → PedidoCompra.dll): cada item sai com seu total menos o desconto,
        /// também depois de um primeiro item de total inteiro.
        /// </summary>
        [Fact]
        public void Pedido_Imprime_TotalDosItensMenosDesconto()
        {
            BancoTeste.Novo();
            // VLRTOTAL 389.99 is 300 + 100 − 10.01.
            Global.Dados.db.ToModify("INSERT INTO CDPEDCOMPRA (CODPEDCOMPRA, CODFORN, DTEMISSAO, DTENTREGA, STATUS, VLRTOTAL) VALUES (1, 1, @p0, @p0, 'AB', 389.99)", DateTime.Today);
            foreach (object[] item in new[] { new object[] { 1, Arroz, 3, 100, 300, 0 }, new object[] { 2, Feijao, 2, 50, 100, 10.01m } })
                Global.Dados.db.ToModify("INSERT INTO CDPEDCOMPRAITEM (CODITEM, CODPEDCOMPRA, CODBARRA, QTDE, VLRUNCAIXA, VLRTOTAL, VLRDESC) VALUES (@p0, 1, @p1, @p2, @p3, @p4, @p5)", item);
            string impresso = null;
            // The print preview is found by its title. The report text is read from the
            // AccessibleDescription of its inner control, and the form is closed so the print call
            // can return.
            Roteiro r = new Roteiro().Na<Form>(f =>
            {
                impresso = f.Controls[0].Controls[0].AccessibleDescription;
                f.Close();
            }, f => f.Text.StartsWith("Pedidos de Compra"));
            int codigo = 1;
            CadPedCompra.Rg_OnToPrint(ref codigo);
            r.Terminou();

            // Item lines start with four spaces and the barcode prefix, and the last word is the
            // printed value: 300 − 0 = 300,00 and 100 − 10.01 = 89,99, with a decimal comma.
            Assert.Equal(new[] { "300,00", "89,99" }, impresso.Split('\n').Where(l => l.StartsWith("    789")).Select(l => l.Split(' ').Last()));
        }

        [Theory]
        [InlineData(10, 12, 120, 60, 120, 1200, 1140, 10, 9.5, 9.09, 5)]
        [InlineData(0, 12, 120, 0, 0, 0, 0, 0, 0, 1.30, 0)]
        public void ItemPedido_Calculos_TotaisPrecosEPercentuais(decimal caixas, decimal embal, decimal vlrCaixa, decimal desconto,
            decimal qtdeTotal, decimal vlrTotal, decimal totalCaixa, decimal vlrUnEmbal, decimal precoEfetivo, decimal precoCusto, decimal percDesc)
        {
            // Built with no database, so Calculos works only on the fields set here. PercReducao
            // 20 leaves 80% of the box total as the ICMS base.
            var item = new bsCDPEDCOMPRAITEM(null, null) { PercReducao = 20 };
            item.Tab.QTDE = caixas;
            item.Tab.QTDEEMBAL = embal;
            item.Tab.VLRUNCAIXA = vlrCaixa;
            item.Tab.VLRDESC = desconto;
            item.Tab.ALIQICMS = 18;
            // 205.2 is 18% of the 1140 net total; with zero boxes the credit is zero too.
            item.Tab.VLRICMSCR = caixas == 0 ? 0 : 205.2m;
            item.Tab.VLRFRETE = 0.80m;
            // Substituição de 0,50 por unidade; VLRTOTSUBS é a da linha.
            item.Tab.VLRSUBS = 0.50m;
            item.Tab.VLRTOTSUBS = qtdeTotal * 0.50m;
            // First row: 10 × 12 = 120 units, 10 × 120 = 1200, less 60 = 1140; 120 / 12 = 10 per
            // unit, 1140 / 120 = 9.5 effective, and 60 / 1200 = 5%. The cost is 9.5 + 0.80 freight
            // + 0.50 substitution − 1.71 credit (205.2 / 120) = 9.09. Second row: with no quantity
            // only 0.80 + 0.50 = 1.30 remains.
            item.Calculos();

            Assert.Equal(new[] { qtdeTotal, vlrTotal, totalCaixa, vlrUnEmbal, precoEfetivo, precoCusto, percDesc },
                new[] { item.Tab.QTDETOTAL, item.Tab.VLRTOTAL, item.TotalCaixa, item.Tab.VLRUNEMBAL, item.Tab.PRECOEFETIVO, item.Tab.PRECOCUSTO, item.Tab.PERCDESC });
            // For the first row the base is 1140 × 0.8 = 912, and the ICMS is 912 × 0.18 = 164.16.
            Assert.Equal(totalCaixa * 0.8m, item.BaseICMS);
            Assert.Equal(totalCaixa * 0.8m * 0.18m, item.Tab.VLRTOTICMS);
        }

        [Theory]
        [InlineData("ALV-77", "ALV-77")]
        [InlineData("", null)]
        public void CodForn_GravaOCodigoDoFornecedor_VazioGravaNulo(string digitado, string gravado)
        {
            BancoTeste.Novo();
            Roteiro r = new Roteiro();
            // An empty text is expected to be stored as NULL, not as an empty string.
            r.Na<frmCodForn>(c => { Campo<kcmTextBox>(c, "txtCodForn").Text = digitado; Clica(c, "btnConfirmar"); });
            using (var frm = new frmCodForn { CodFornecedor = 1, CodBar = Arroz })
            {
                Assert.True(frm.Confirmed());
                r.Terminou();
                // ID gives back the typed text, including an empty one.
                Assert.Equal(digitado, frm.ID.ToString());
            }
            object valor = Global.Dados.db.SQL("SELECT CODPRODFORN FROM PRODFORN WHERE CODFORN = 1 AND CODBARRA = @p0", Arroz).CentralObject;
            Assert.Equal(gravado, valor is DBNull ? null : valor);
            // Supplier 2's code for the same product is untouched, so only the row for
            // CodFornecedor changes.
            Assert.Equal("F2-001", Global.Dados.db.SQL("SELECT CODPRODFORN FROM PRODFORN WHERE CODFORN = 2 AND CODBARRA = @p0", Arroz).ToString());
        }
    }
}
