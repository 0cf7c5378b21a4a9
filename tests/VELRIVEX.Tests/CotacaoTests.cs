/*
 * Drives the quotation screens end to end on a freshly rebuilt test database and then checks what
 * landed in CDCOTACAO and CDCOTACAOITEM. Each test first builds a Roteiro of steps, then opens the
 * screen whose modal chain runs those steps, and finally calls Terminou. A step runs only when a
 * window of its type is on top, so the order of steps must follow the order in which the windows
 * open. Item rows are read back by Itens and passed through Normaliza, so that they can be
 * compared position by position with decimal literals.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Controls;
using Draberix.Forms;
using Xunit;
using static VELRIVEX.Tests.Tela;

namespace VELRIVEX.Tests
{
    /// <summary>
    /// Cadastro de cotações (CadCotacao → frmCotacao → frmCotacaoItem / frmSugestao) sobre o banco de teste.
    /// As janelas modais são conduzidas por um Roteiro: cada passo age na janela do alto quando ela é do tipo esperado.
    /// </summary>
    public class CotacaoTests
    {
        /// <summary>
        /// Itens sorts by CODBARRA, and these barcodes sort in the order Arroz, Feijao, Cafe, so
        /// the rows come back as 0, 1 and 2 in that order.
        /// </summary>
        const string Arroz = "7891000100103", Feijao = "7891000200209", Cafe = "7891000300305";

        /// <summary>
        /// Inclusão e alteração como os eventos do cadastro (CadCotacao) as fazem.
        /// </summary>
        static int Inclui(Roteiro r)
        {
            // Global.Run returns the code of the saved quotation; the tests that cancel without
            // saving expect 0 here.
            int codigo = Global.Run(new frmCotacao());
            // Terminou is called only after the modal chain has returned, because the steps run
            // while Global.Run is blocked.
            r.Terminou();
            return codigo;
        }

        static void Altera(Roteiro r, int codigo)
        {
            // TelaDadosUpdt takes the code by ref and opens frmCotacao on that record, the same
            // way the register's alter action does.
            Global.TelaDadosUpdt(ref codigo, "Primeiro selecione um registro para alterar", new frmCotacao());
            r.Terminou();
        }

        /// <summary>
        /// Passos de "Adicionar F9": pesquisa o produto, informa as caixas e confirma o item.
        /// </summary>
        static Roteiro AdicionaItem(Roteiro r, string codBarra, decimal caixas)
        {
            // The four steps follow the order the windows stack: the menu item opens
            // frmCotacaoItem, btnPesquisa opens AdvancedQuery, and setting ID with DialogResult OK
            // closes the query and hands the barcode back. The last step sets the box count and
            // confirms. Na returns the same Roteiro, so callers may ignore the return value and
            // keep using r.
            return r.Na<frmCotacao>(f => Clica(f, "adicionarF9ToolStripMenuItem"))
                .Na<frmCotacaoItem>(f => Clica(f, "btnPesquisa"))
                .Na<AdvancedQuery>(q => { q.ID = new ConvertValue(codBarra); q.DialogResult = DialogResult.OK; })
                .Na<frmCotacaoItem>(f => { Campo<kcmTextBox>(f, "txtQtdeCaixa").AsDecimal = caixas; Clica(f, "btnConfirmar"); });
        }

        static System.Data.DataTable Itens(int codigo)
        {
            // The column order matters, because the tests compare ItemArray positionally against
            // arrays laid out as barcode, description, QTDE, QTDEEMBAL, QTDETOTAL, UNDCOMPRA,
            // UNIDADE.
            return Global.Dados.db.AsDataset("SELECT CODBARRA, DESCRNF, QTDE, QTDEEMBAL, QTDETOTAL, UNDCOMPRA, UNIDADE FROM CDCOTACAOITEM WHERE CODCOTACAO = "
                + codigo + " ORDER BY CODBARRA").Tables[0];
        }

        [Fact]
        public void Cotacao_IncluiComDoisItens_ReabreEAltera()
        {
            // BancoTeste.Novo rebuilds the database, so counts such as Single below only see rows
            // this test creates.
            BancoTeste.Novo();
            // The register stays open and no step runs yet. The steps are queued first and only
            // run once F2 opens frmCotacao modally.
            CadCotacao.Cadastrar();
            Register rg = Application.OpenForms.OfType<Register>().Last();
            Roteiro r = new Roteiro();
            AdicionaItem(r, Arroz, 3);
            AdicionaItem(r, Feijao, 2);
            AdicionaItem(r, Cafe, 1);
            r.Na<frmCotacao>(f => { Campo<kcmTextBox>(f, "txtObs").Text = "Compra do mês"; Clica(f, "btnConfirmar"); });
            // F2 on the register starts an inclusion, and the queued AdicionaItem steps and the
            // confirm step run inside it.
            Tecla(rg, Keys.F2);
            r.Terminou();

            var grade = (System.Data.DataTable)Campo<DataGrid>(rg, "GridDados").DataSource;
            // Single fails if the grid holds anything other than exactly the one new quotation.
            Assert.Equal("Compra do mês", grade.Rows.Cast<System.Data.DataRow>().Single()["OBS"]);
            int codigo = Convert.ToInt32(grade.Rows[0]["CODCOTACAO"]);
            // A newly included quotation is stored with STATUS "AB", the status that later allows
            // alteration.
            Assert.Equal("AB", Global.Dados.db.SQL("SELECT STATUS FROM CDCOTACAO WHERE CODCOTACAO = " + codigo).ToString());
            var itens = Itens(codigo);
            Assert.Equal(3, itens.Rows.Count);
            // QTDETOTAL is the box count times the package size: 3 × 6 = 18 for Arroz. The Cafe
            // row is not checked here.
            Assert.Equal(new object[] { Arroz, "ARROZ T1 5KG", 3m, 6m, 18m, "FD", "UN" }, itens.Rows[0].ItemArray.Select(Normaliza));
            Assert.Equal(new object[] { Feijao, "FEIJAO CARIOCA 1KG", 2m, 10m, 20m, "FD", "UN" }, itens.Rows[1].ItemArray.Select(Normaliza));

            // Reabre: muda a observação e a quantidade do feijão, remove o café; o arroz fica como estava.
            r = new Roteiro();
            // A new Roteiro is used for the alteration, because the first one has already been run
            // through by Terminou.
            r.Na<frmCotacao>(f =>
            {
                Assert.Equal(3, Campo<kcmListview>(f, "listRelacaoItens").Items.Count);
                Campo<kcmTextBox>(f, "txtObs").Text = "Compra revista";
                // A data digitada fica ao sair da caixa.
                Campo<kcmTextBox>(f, "txtData").Text = "10/12/2026";
                // Setting Text does not raise Leave, so the handler is invoked by reflection to
                // make the form store the typed date.
                Tela.Chama(f, "txtData_Leave", f, EventArgs.Empty);
                // Index 1 is Feijao, in the same order as the inclusion; the statistics label and
                // the final database check both confirm this row.
                Seleciona(f, 1);
            })
            .Na<frmCotacao>(f => Chama(f, "listRelacaoItens_DoubleClick"))
            .Na<frmCotacaoItem>(f => { Campo<kcmTextBox>(f, "txtQtdeCaixa").AsDecimal = 5; Clica(f, "btnConfirmar"); })
            .Na<frmCotacao>(f => Seleciona(f, 2))
            .Na<frmCotacao>(f => Clica(f, "removerF10ToolStripMenuItem"))
            .Responde(DialogResult.Yes)
            .Na<frmCotacao>(f => Seleciona(f, 1))
            .Na<frmCotacao>(f => Tecla(f, Keys.F6))
            .Na<Draberix.Solus.frmEstatisticas>(f =>
            {
                Assert.Contains("FEIJAO CARIOCA 1KG", Campo<Label>(f, "lblProduto").Text);
                // The first history row of the product's statistics is the quotation being edited,
                // since it is the only one that holds Feijao.
                Assert.Equal(codigo.ToString(), Campo<kcmListview>(f, "listHistorico").Items[0].Text);
                Clica(f, "btnCancelar");
            })
            .Na<frmCotacao>(f => Clica(f, "btnConfirmar"));
            // F6 on the register alters the selected grid row, which is the only quotation, and
            // the queued steps run inside that dialog.
            Tecla(rg, Keys.F6);
            r.Terminou();
            rg.Close();

            Assert.Equal("Compra revista", Global.Dados.db.SQL("SELECT OBS FROM CDCOTACAO WHERE CODCOTACAO = " + codigo).ToString());
            // The typed "10/12/2026" is read day first, so it is stored as 10 December 2026.
            Assert.Equal(new DateTime(2026, 12, 10), Global.Dados.db.SQL("SELECT DTCOTACAO FROM CDCOTACAO WHERE CODCOTACAO = " + codigo).ToDateTime());
            itens = Itens(codigo);
            Assert.Equal(2, itens.Rows.Count);
            Assert.Equal(new object[] { Arroz, "ARROZ T1 5KG", 3m, 6m, 18m, "FD", "UN" }, itens.Rows[0].ItemArray.Select(Normaliza));
            // Arroz keeps 3 × 6 = 18, while Feijao's new count gives 5 × 10 = 50. Cafe is gone,
            // leaving two rows.
            Assert.Equal(new object[] { Feijao, "FEIJAO CARIOCA 1KG", 5m, 10m, 50m, "FD", "UN" }, itens.Rows[1].ItemArray.Select(Normaliza));
        }

        /// <summary>
        /// The list is focused before the row is selected, so the later F10, F6 and double-click
        /// steps act on a focused list that has a selected row.
        /// </summary>
        static void Seleciona(Form f, int linha)
        {
            var lista = Campo<kcmListview>(f, "listRelacaoItens");
            lista.Focus();
            lista.Items[linha].Selected = true;
        }

        /// <summary>
        /// Without items the form answers "Nenhum item adiconado."; with an item but a blank date
        /// it lists the missing date field. In both cases confirm leaves the form open.
        /// </summary>
        [Theory]
        [InlineData(false, "Nenhum item adiconado.")]
        [InlineData(true, "Falta Preencher : \n- Data \n")]
        public void Confirmar_SemItensOuSemData_NaoGrava(bool comItem, string aviso)
        {
            BancoTeste.Novo();
            Roteiro r = new Roteiro();
            if (comItem)
                AdicionaItem(r, Arroz, 1);
            else
                r.Na<frmCotacao>(f => Clica(f, "button2")).Na<frmSugestao>(f => Clica(f, "btnCancelar"));
            // The date is blanked only when an item exists, so each case meets a single validation
            // message. Because the refused confirm keeps the form open, the next step has to
            // cancel it.
            r.Na<frmCotacao>(f => { Campo<kcmTextBox>(f, "txtData").Text = comItem ? "" : Campo<kcmTextBox>(f, "txtData").Text; Clica(f, "btnConfirmar"); })
                .Na<frmCotacao>(f => Clica(f, "btnCancelar"));

            // Cancelling makes Inclui return 0, and no header row is written.
            Assert.Equal(0, Inclui(r));
            Assert.Equal(new[] { aviso }, r.Mensagens);
            Assert.Equal(0, Global.Dados.db.SQL("SELECT COUNT(*) FROM CDCOTACAO").ToInt());
        }

        /// <summary>
        /// A sugestão traz os produtos com quantidade zero; gravar pergunta antes, e os itens zerados não são gravados.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Sugestao_ItensSemQuantidade_PerguntaAntesDeGravar(bool continua)
        {
            BancoTeste.Novo();
            Roteiro r = new Roteiro();
            // Checking ckbEstoIgualZero brings Cafe (stock 0) into the quotation with no quantity.
            r.Na<frmCotacao>(f => Clica(f, "button2"))
                .Na<frmSugestao>(f => { Campo<CheckBox>(f, "ckbEstoIgualZero").Checked = true; Clica(f, "btnConfirmar"); })
                .Na<frmCotacao>(f =>
                {
                    // The extra predicate makes this step wait until the suggestion has filled the
                    // list, so reading Items[0] cannot hit an empty list.
                    Assert.Equal("7891000300305", Campo<kcmListview>(f, "listRelacaoItens").Items[0].Text);
                    Clica(f, "btnConfirmar");
                }, f => Campo<kcmListview>(f, "listRelacaoItens").Items.Count > 0)
                .Responde(continua ? DialogResult.Yes : DialogResult.No);
            // Answering No keeps frmCotacao open, so it must be cancelled for Global.Run to
            // return.
            if (!continua)
                r.Na<frmCotacao>(f => Clica(f, "btnCancelar"));
            int codigo = Inclui(r);

            // The zero-quantity question is asked exactly once, whichever answer is given.
            Assert.StartsWith("Existem um ou mais itens com quantidade não especificada", r.Mensagens.Single());
            Assert.Equal(continua ? 1 : 0, Global.Dados.db.SQL("SELECT COUNT(*) FROM CDCOTACAO").ToInt());
            Assert.Equal(continua, codigo != 0);
            // Even when the header is saved, the zero-quantity item is not saved, so CDCOTACAOITEM
            // stays empty in both cases.
            Assert.Equal(0, Global.Dados.db.SQL("SELECT COUNT(*) FROM CDCOTACAOITEM").ToInt());
        }

        [Fact]
        public void CotacaoNaoAberta_AbreSemPermitirAlterar()
        {
            BancoTeste.Novo();
            // STATUS 'BT' is anything but "AB", so the form opens read-only and shows the status
            // message once.
            Global.Dados.db.ToModify("INSERT INTO CDCOTACAO (CODCOTACAO, DTCOTACAO, OBS, STATUS) VALUES (7, @p0, 'avaliada', 'BT')", DateTime.Today);
            Global.Dados.db.ToModify("INSERT INTO CDCOTACAOITEM (CODCOTACAO, CODBARRA, DESCRNF, QTDE, QTDEEMBAL, QTDETOTAL) VALUES (7, @p0, 'ARROZ T1 5KG', 2, 6, 12)", Arroz);

            Roteiro r = new Roteiro();
            r.Na<frmCotacao>(f =>
            {
                Assert.False(Campo<Button>(f, "btnConfirmar").Enabled);
                Assert.False(Campo<kcmTextBox>(f, "txtData").Enabled);
                Assert.False(Campo<Button>(f, "button2").Enabled);
                Seleciona(f, 0);
            })
                .Na<frmCotacao>(f => Chama(f, "listRelacaoItens_DoubleClick"))
                .Na<frmCotacaoItem>(f =>
                {
                    Assert.False(Campo<Button>(f, "btnConfirmar").Enabled);
                    Assert.False(Campo<kcmTextBox>(f, "txtQtdeCaixa").Enabled);
                    Clica(f, "btnCancelar");
                })
                .Na<frmCotacao>(f => Seleciona(f, 0))
                .Na<frmCotacao>(f =>
                {
                    // Nem o menu da lista nem F10/F3 alteram a cotação travada.
                    Assert.Null(Campo<kcmListview>(f, "listRelacaoItens").ContextMenuStrip);
                    // F10 and F3 are pressed on the locked quotation, and the count check at the
                    // end shows its single item survives.
                    Tecla(f, Keys.F10);
                    Tecla(f, Keys.F3);
                    Clica(f, "btnCancelar");
                });
            Altera(r, 7);

            // The only message collected is the status warning. The F10 and F3 presses produce no
            // confirmation here.
            Assert.Equal(new[] { "Cotação com Status Diferente de Aberto não permitirá alteração" }, r.Mensagens);
            Assert.Equal(1, Global.Dados.db.SQL("SELECT COUNT(*) FROM CDCOTACAOITEM").ToInt());
        }

        /// <summary>
        /// Um produto já em pedido e em cotação abertos: o item oferece o resumo deles; o mesmo produto duas
        /// vezes na cotação é recusado.
        /// </summary>
        [Fact]
        public void CotacaoItem_MostraPedidosECotacoesAbertas_RecusaProdutoRepetido()
        {
            BancoTeste.Novo();
            // An open quotation (7) and an open purchase order (9) both contain Arroz. That is
            // what triggers the question when Arroz is picked again.
            Global.Dados.db.ToModify("INSERT INTO CDCOTACAO (CODCOTACAO, DTCOTACAO, OBS, STATUS) VALUES (7, @p0, 'semanal', 'AB')", DateTime.Today);
            Global.Dados.db.ToModify("INSERT INTO CDCOTACAOITEM (CODCOTACAO, CODBARRA, QTDE, QTDEEMBAL, QTDETOTAL) VALUES (7, @p0, 1, 6, 6)", Arroz);
            Global.Dados.db.ToModify("INSERT INTO CDPEDCOMPRA (CODPEDCOMPRA, DTEMISSAO, STATUS, CODFORN) VALUES (9, @p0, 'AB', 1)", DateTime.Today);
            Global.Dados.db.ToModify("INSERT INTO CDPEDCOMPRAITEM (CODPEDCOMPRA, CODBARRA) VALUES (9, @p0)", Arroz);

            Roteiro r = new Roteiro();
            r.Na<frmCotacao>(f => Clica(f, "adicionarF9ToolStripMenuItem"))
                .Na<frmCotacaoItem>(f => Clica(f, "btnPesquisa"))
                .Na<AdvancedQuery>(q => { q.ID = new ConvertValue(Arroz); q.DialogResult = DialogResult.OK; })
                .Responde(DialogResult.Yes)
                .Na<frmResumoPedCot>(f =>
                {
                    var lista = Campo<kcmListview>(f, "listPedCotAB");
                    Assert.Equal(new[] { "9", "7" }, lista.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Equal("Cotações Abertas com este item", lista.Items[1].Group.Header);
                    Clica(f, "btnCancelar");
                })
                .Na<frmCotacaoItem>(f => { Campo<kcmTextBox>(f, "txtQtdeCaixa").AsDecimal = 2; Clica(f, "btnConfirmar"); });
            // Adding Arroz a second time asks the same question and then refuses with "Produto já
            // inserido". The item form stays open and has to be cancelled, leaving one item in the
            // list.
            r.Na<frmCotacao>(f => Clica(f, "adicionarF9ToolStripMenuItem"))
                .Na<frmCotacaoItem>(f => Clica(f, "btnPesquisa"))
                .Na<AdvancedQuery>(q => { q.ID = new ConvertValue(Arroz); q.DialogResult = DialogResult.OK; })
                .Na<frmCotacaoItem>(f => Clica(f, "btnCancelar"))
                .Na<frmCotacao>(f =>
                {
                    Assert.Equal(1, Campo<kcmListview>(f, "listRelacaoItens").Items.Count);
                    Clica(f, "btnCancelar");
                });
            // The result is ignored, because the quotation is cancelled and only the collected
            // messages are checked.
            Inclui(r);

            const string aviso = "Existem Pedidos / Cotações Abertas com esse item. Deseja Visualizá-las?";
            Assert.Equal(new[] { aviso, aviso, "Produto já inserido" }, r.Mensagens);
        }

        [Fact]
        public void CotacaoItem_ProdutoNovo_EntraNaCotacao()
        {
            BancoTeste.Novo();
            Roteiro r = new Roteiro();
            r.Na<frmCotacao>(f => Clica(f, "adicionarF9ToolStripMenuItem"))
                .Na<frmCotacaoItem>(f =>
                {
                    Assert.True(Campo<kcmTextBox>(f, "txtCodBar").Enabled);
                    Clica(f, "btnAddProd");
                })
                .Na<Form>(f =>
                {
                    Campo<kcmTextBox>(f, "txtCodBarra").Text = "7890000000017";
                    Campo<kcmTextBox>(f, "txtDescricao").Text = "LEITE INTEGRAL 1L";
                    Campo<kcmTextBox>(f, "txtQtdEmbal").AsDecimal = 12;
                    Clica(f, "btnConfirmar");
                }, f => f.Name == "frmProduto")
                .Na<frmCotacaoItem>(f =>
                {
                    Assert.Equal("LEITE INTEGRAL 1L", Campo<kcmTextBox>(f, "txtDescr").Text);
                    Campo<kcmTextBox>(f, "txtQtdeCaixa").AsDecimal = 2;
                    Clica(f, "btnConfirmar");
                })
                .Na<frmCotacao>(f => Clica(f, "btnConfirmar"));
            // The new product's package size of 12 gives a QTDETOTAL of 2 × 12 = 24, and both unit
            // columns are "CX".
            int codigo = Inclui(r);

            Assert.Equal(new object[] { "7890000000017", "LEITE INTEGRAL 1L", 2m, 12m, 24m, "CX", "CX" }, Itens(codigo).Rows[0].ItemArray.Select(Normaliza));
        }

        /// <summary>
        /// Cada filtro marcado soma (OR) seus produtos; mínimo e ideal mudam o tipo da sugestão.
        /// Estoques do banco inicial: arroz 4 (mín. 12), feijão 25 (20), café 0 (10), açúcar -2 (15),
        /// refrigerante 30 (24), água 5 (24), detergente 10 (48), queijo 2,5 (5); todos abaixo do ideal.
        /// </summary>
        [Theory]
        [InlineData("ckbEstoMenorZero", frmSugestao.enmTipoSugestao.Unidade, "7891000400401")]
        [InlineData("ckbEstoMenorZero,ckbEstoIgualZero", frmSugestao.enmTipoSugestao.Unidade, "7891000300305,7891000400401")]
        [InlineData("ckbEstoMenorMinimo", frmSugestao.enmTipoSugestao.Minimo, "7891000100103,7891000300305,7891000400401,7891000600605,7891000700701,7891000800807")]
        [InlineData("ckbEstoMenorMinimo,ckbEstoMenorIdeal", frmSugestao.enmTipoSugestao.Ideal, "7891000100103,7891000200209,7891000300305,7891000400401,7891000600605,7891000700701,7891000800807,7894900011517")]
        public void Sugestao_Filtros(string marcados, frmSugestao.enmTipoSugestao tipo, string produtos)
        {
            // Filtros is called directly on an unshown form. The barcodes are sorted before
            // joining, so the row order DSFILTRO returns does not matter.
            BancoTeste.Novo();
            using (frmSugestao f = new frmSugestao())
            {
                // Every box named in the case is checked, and their products add up. For example,
                // stock below zero gives only 7891000400401 (-2), while adding equal to zero also
                // brings Cafe.
                foreach (string c in marcados.Split(','))
                    Campo<CheckBox>(f, c).Checked = true;
                f.Filtros();

                // Below-minimum gives six products: the two whose stock is above the minimum,
                // Feijao (25 over 20) and 7894900011517 (30 over 24), are left out. Adding the
                // ideal filter brings in all eight and switches the type to Ideal.
                Assert.Equal(tipo, f.TipoSugestao);
                Assert.Equal(produtos, string.Join(",", f.DSFILTRO.Tables[0].Rows.Cast<System.Data.DataRow>().Select(l => (string)l["CODBARRA"]).OrderBy(c => c)));
            }
        }

        static void Chama(Form f, string metodo)
        {
            // The handler is invoked as an event would be, with the form as sender and
            // EventArgs.Empty. GetMethod returns null for an unknown name, and the Invoke that
            // follows then throws.
            f.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, EventArgs.Empty });
        }

        static object Normaliza(object v)
        {
            // Numeric columns can come back as double, long or decimal, so they are all turned
            // into decimal to equal literals such as 18m. Strings and nulls pass through
            // unchanged.
            return v is double || v is long || v is decimal ? (object)Convert.ToDecimal(v) : v;
        }
    }
}
