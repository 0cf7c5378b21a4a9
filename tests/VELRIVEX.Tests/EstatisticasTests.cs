/*
 * Drives the statistics screens over the initial test database: the supplier screen lists that
 * supplier's products with their stock, and the product grid and the framework's product search
 * each open a product's statistics with F6. As with the quotation tests, each Roteiro is queued
 * first and runs while ShowDialog blocks. Stock comes either from CDESTOQUE or from
 * CDPRODUTOS.ESTOATU, depending on the compras stock-type parameter.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Draberix.Models;
using Draberix.Solus;
using CadProdutos = VELRIVEX.Estatisticas.Produto.CadProdutos;
using Draberix.Solus.FindProd;
using VELRIVEX.Estatisticas.Fornecedor;
using Xunit;
using static VELRIVEX.Tests.Tela;

namespace VELRIVEX.Tests
{
    /// <summary>
    /// Estatística por fornecedor (mdfEstatisticaFornecedor), por produto na grade do programa (CadProdutos)
    /// e na grade do framework (EstatisticaProd.Pesquisar), sobre o banco inicial.
    /// </summary>
    public class EstatisticasTests
    {
        const string Refrigerante = "7894900011517", Agua = "7891000600605", Arroz = "7891000100103";

        /// <summary>Informa o código do fornecedor e sai da caixa, como o usuário.</summary>
        static void InformaFornecedor(mdfEstatisticaFornecedor f, string codigo)
        {
            Campo<TextBox>(f, "txtCodFornecedor").Text = codigo;
            // Setting Text does not raise Leave, so the handler is invoked to load the supplier
            // and its items.
            Chama(f, "txtCodFornecedor_Leave", f, EventArgs.Empty);
        }

        static string[][] Linhas(mdfEstatisticaFornecedor f)
        {
            // Takes sub-items 1 and 4 (barcode and stock text) and sorts them by barcode, so the
            // list's order does not matter.
            return Campo<ListView>(f, "lstItens").Items.Cast<ListViewItem>()
                .Select(i => new[] { i.SubItems[1].Text, i.SubItems[4].Text }).OrderBy(l => l[0]).ToArray();
        }

        [Fact]
        public void Fornecedor_ListaSeusProdutosComEstoque_F6Estatistica_F7Cadastro()
        {
            BancoTeste.Novo();
            string produto = null;
            Roteiro r = new Roteiro();
            r.Na<mdfEstatisticaFornecedor>(f =>
            {
                InformaFornecedor(f, "3");
                Assert.Equal("SITIO BOA VISTA", Campo<Label>(f, "lblDescrFornecedor").Text);
                // Stock texts use a comma decimal and three places, as in "5,000".
                Assert.Equal(new[] { new[] { Agua, "5,000" }, new[] { Refrigerante, "30,000" } }, Linhas(f));
                // Um clique na área vazia da lista: ela fica com o foco e sem linha escolhida.
                ListView lista = Campo<ListView>(f, "lstItens");
                lista.Focus();
                lista.SelectedItems.Clear();
                // F6 runs with no row chosen, yet a row ends up selected. The frmEstatisticas step
                // runs while Tecla is still blocked on that modal, so produto is set before the
                // assertion below reads it.
                Tecla(f, Keys.F6);
                Assert.StartsWith(lista.SelectedItems[0].SubItems[1].Text + " - ", produto);
            })
            .Na<frmEstatisticas>(f =>
            {
                produto = Campo<Label>(f, "lblProduto").Text;
                f.Close();
            })
            .Na<mdfEstatisticaFornecedor>(f => Tecla(f, Keys.F7))
            .Na<mdlBaseEdit>(f =>
            {
                // F7 opens the supplier record read-only, with confirm disabled.
                Assert.Equal("JOAO CARLOS PEREIRA", Campo<TabPage>(f, "tbGeneral").Controls["RAZAOSOCIAL"].Text);
                Assert.False(Campo<Button>(f, "btnConfirmar").Enabled);
                f.Close();
            })
            .Na<mdfEstatisticaFornecedor>(f => Tecla(f, Keys.F4));
            // ShowDialog returns only after the last step presses F4, and Terminou follows.
            using (mdfEstatisticaFornecedor f = new mdfEstatisticaFornecedor())
                f.ShowDialog();
            r.Terminou();
        }

        [Fact]
        public void Fornecedor_Inexistente_AvisaELimpa()
        {
            BancoTeste.Novo();
            Roteiro r = new Roteiro();
            r.Na<mdfEstatisticaFornecedor>(f => InformaFornecedor(f, "99"))
                .Responde(DialogResult.OK)
                .Na<mdfEstatisticaFornecedor>(f =>
                {
                    // An unknown code is answered OK, after which the box is cleared and the list
                    // emptied.
                    Assert.Equal("", Campo<TextBox>(f, "txtCodFornecedor").Text);
                    Assert.Empty(Linhas(f));
                    f.Close();
                });
            using (mdfEstatisticaFornecedor f = new mdfEstatisticaFornecedor())
                f.ShowDialog();
            r.Terminou();
            Assert.Equal(new[] { "Fornecedor inexistente!" }, r.Mensagens);
        }

        /// <summary>
        /// A tela abre com o foco na grade ainda sem dados; o usuário vai à caixa do critério, pesquisa pelo campo
        /// escolhido (0 = descrição, 1 = código de barras) com F7, e F6 abre a estatística da linha achada.
        /// </summary>
        [Theory]
        [InlineData(0, "FEIJAO")]
        [InlineData(1, "7891000200209")]
        public void CadProdutos_PesquisaAchaOProduto_F6Estatistica(int campo, string criterio)
        {
            BancoTeste.Novo();
            Roteiro r = new Roteiro();
            r.Na<CadProdutos>(f =>
            {
                // The grid still has the focus when the window opens, and moving it to the
                // criterion box must succeed before searching.
                Assert.True(Campo<DataGrid>(f, "GridDados").Focused);
                Assert.True(Campo<TextBox>(f, "txtCriterio1").Focus());
                Campo<ComboBox>(f, "cbCampo1").SelectedIndex = campo;
                Campo<TextBox>(f, "txtCriterio1").Text = criterio;
                Tecla(f, Keys.F7);
                // F7 filters the grid down to exactly one visible row, the Feijao product, for
                // either criterion.
                Assert.Single(Visiveis(f).Cast<DataRowView>());
                Tecla(f, Keys.F6);
            })
            .Na<frmEstatisticas>(f =>
            {
                Assert.Equal("7891000200209 - FEIJAO CARIOCA 1KG (UN)", Campo<Label>(f, "lblProduto").Text);
                f.Close();
            })
            .Na<CadProdutos>(f => f.Close());
            using (CadProdutos f = new CadProdutos())
                f.ShowDialog();
            r.Terminou();
        }

        static DataView Visiveis(Form f)
        {
            DataSet ds = (DataSet)Campo<DataGrid>(f, "GridDados").DataSource;
            // The DataView of the grid's CurrencyManager for table "Table" holds only the rows
            // that pass the current filter.
            return (DataView)((CurrencyManager)f.BindingContext[ds, "Table"]).List;
        }

        [Fact]
        public void EstatisticaProd_PesquisaPelaDescricao_F6Estatistica()
        {
            BancoTeste.Novo();
            Roteiro r = new Roteiro();
            r.Na<frmBaseCadProdutos>(f =>
            {
                Campo<TextBox>(f, "txtPesquisa").Text = "ARROZ";
                // F6 is pressed right after typing the search text, and the statistics that open
                // are for the matching Arroz product.
                Tecla(f, Keys.F6);
            })
            .Na<frmEstatisticas>(f =>
            {
                Assert.Equal(Arroz + " - ARROZ TIPO 1 5KG (UN)", Campo<Label>(f, "lblProduto").Text);
                f.Close();
            })
            .Na<frmBaseCadProdutos>(f => Tecla(f, Keys.Escape));
            EstatisticaProd.Pesquisar();
            r.Terminou();
        }

        /// <summary>
        /// Com tipo de estoque o estoque atual vem de CDESTOQUE (arroz: 7), sem ele de CDPRODUTOS.ESTOATU (4),
        /// na lista do fornecedor e na grade de produtos.
        /// </summary>
        [Theory]
        [InlineData(1, 7)]
        [InlineData(0, 4)]
        public void Estoque_DeCdEstoqueComTipo_DeCdProdutosSem(int tipoEstoque, decimal esperado)
        {
            BancoTeste.Novo();
            // CDESTOQUE is set to 7 while ESTOATU stays at 4, so the two sources can be told
            // apart.
            Global.Dados.db.ToModify("UPDATE CDESTOQUE SET QTDE = 7 WHERE CODBARRA = @p0", Arroz);
            // The parameter is changed in memory after BancoTeste.Novo, so both screens read it
            // when they load.
            Global.Dados.Param.Compras.IdCdTipoEstoque = tipoEstoque;
            using (mdfEstatisticaFornecedor f = new mdfEstatisticaFornecedor())
            {
                f.Show();
                InformaFornecedor(f, "1");
                // The expected value is formatted with the current culture, the same way the list
                // shows "5,000".
                Assert.Equal(esperado.ToString("#,##0.000"), Linhas(f).Single(l => l[0] == Arroz)[1]);
            }
            using (CadProdutos f = new CadProdutos())
            {
                f.Show();
                Campo<TextBox>(f, "txtCriterio1").Text = "ARROZ";
                Tecla(f, Keys.F7);
                // The grid's QTDE reads the same source as the supplier list, so one expected
                // value serves both screens.
                Assert.Equal(esperado, Convert.ToDecimal(Visiveis(f)[0]["QTDE"]));
            }
        }
    }
}
