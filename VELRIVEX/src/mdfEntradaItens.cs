/*
 * Runs the item-entry form from barcode to calculated fields. Looking up a barcode loads the
 * product's prices, margins, stock and tax percentages into form state and text boxes, and then
 * resolves its ICMS aliquot and its taxation code. The taxation lookup sets the reduction and
 * substitution fields and then calls CalculaTudo. The three Calcula_ routines each keep a
 * percentage and a value in step, deriving whichever box the user did not edit. All of them share
 * the flags blnCalculaTudo, blnCarregando and blnIncluindo and the caller tag strQuemChamou.
 * PesquisaBarra must switch calculation off while it fills the boxes and switch it back on before
 * the taxation lookup recalculates.
 */
using Draberix.Class;
using Draberix.Dialog;
using Draberix.Solus;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VELRIVEX
{
  public partial class mdfEntradaItens : BaseMdf
  {
    # region Const

    /// <summary>
    /// Holds the taxation code and reduction percentage as a pair of values: the one set when the
    /// product was loaded (Anterior) and the current one (Atual). PesquisaBarra fills both halves
    /// with the same values, and AlteraTributacao later moves only the Atual half.
    /// </summary>
    public struct strctTributacao
    {
      public int CodTributacaoAnterior;
      public int CodTributacaoAtual;
      public decimal PercentualReducaoAnterior;
      public decimal PercentualReducaoAtual;
    };

    # endregion Const

    /// <summary>
    /// Enter on an empty barcode opens the product search. Enter on a filled barcode becomes a Tab,
    /// so focus moves on. Setting Handled stops the normal Enter handling, and Modified is forced
    /// to true even when the text did not change.
    /// </summary>
    private void txtCodBarra_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        e.Handled = true;
        txtCodBarra.Modified = true;
        if (txtCodBarra.Text == "")
          btnPesqProduto_Click(sender, new EventArgs());
        else
          SendKeys.Send("{TAB}");
      }
    }

    /// <summary>
    /// Shows whatever strUnidade holds at the moment of the call. PesquisaBarra calls it after the
    /// product lookup, so the label shows that value and not the UNIDADE column read later from the
    /// query row.
    /// </summary>
    private void CarregaUnidade()
    {
      lblUnidade.Text = this.strUnidade;
    }

    public void PesquisaBarra()
    {
      PesquisaBarra(true);
    }

    /// <summary>
    /// With UsaFocus false, the lookup works silently: it shows no warning and does not move focus.
    /// A blank barcode returns at once and leaves every flag and field as it was.
    /// </summary>
    public void PesquisaBarra(bool UsaFocus)
    {
      string strDescricao = "";
      string sql = "";

      if (txtCodBarra.Text != "")
      {
        strDescricao = "";
        sql = "";
        // Sem cálculo enquanto os valores do produto entram nas caixas, para que nenhum evento
        // recalcule com as caixas ainda do produto anterior.
        bool blnCalcula = blnCalculaTudo;
        // The saved value is restored further down, just before the taxation lookup, so every
        // early assignment below runs with calculation off.
        blnCalculaTudo = false;
        // When the grid is loading an existing item (blnCarregando), the supplier product code
        // already shown is kept.
        if (!blnCarregando)
        {
          txtCodigoFornecedor.Text = "";
          strCodProdForn = "";
        }

        Prod P = new Prod();
        FindProd F = new FindProd(Global.Dados.db, Global.Dados.dbu);
        bool blnEncontrou = F.BuscaProduto(ref P, txtCodBarra.Text.Trim());
        // When the lookup succeeds, the product's own barcode replaces the typed text for the
        // query. For example, a code that BuscaProduto resolves to a different CodBarra is
        // searched by that CodBarra.
        string cod_barra = blnEncontrou ? ((ProdSerialized)P).CodBarra : txtCodBarra.Text.Trim();

        if (blnEncontrou)
        {
          txtCodBarra.Text = ((ProdSerialized)P).CodBarra;
          blnPermiteFracionar = P.Flags.PermiteFracionar;
          this.strUnidade = P.Unidade;
          CarregaUnidade();
        }

        // With a supplier set and the "bring supplier products" box checked, the query also joins
        // PRODFORN, so only products linked to that supplier return a row. Both variants skip
        // inactive products and rows without IDSERVER.
        if (strCodForn != "" && cbTrazerProdutosFornecedor.Checked)
          sql =
					" SELECT P.DESCRICAO, P.DESCRNF, P.MARGBRUT, P.MARGPARAM, P.PRECOVEND, P.PRECOCUSTO, A.PERCENTUAL, A.CODALIQ, P.UNDCOMPRA, P.UNIDADE, P.ESTOATU, P.ESTOIDEAL, P.ESTOMIN, P.ISS, P.PERCICMSCR, P.QTDEMBAL, P.PERCPIS, P.PERCCOFINS " +
					" FROM CDPRODUTOS P, CDALIQUOTA A, PRODFORN F WHERE P.CODALIQ = A.CODALIQ AND P.CODBARRA = F.CODBARRA " +
					" AND P.INATIVO = " + Global.Dados.dbu.QuotedStr("N") +
					" AND P.CODBARRA = " + Global.Dados.dbu.QuotedStr(cod_barra) +
					" AND F.CODFORN = " + Global.Dados.dbu.QuotedStr( strCodForn ) +
					" AND P.IDSERVER IS NOT NULL ";
				else
          sql =
					" SELECT P.DESCRICAO, P.DESCRNF, P.MARGBRUT, P.MARGPARAM, P.PRECOVEND, P.PRECOCUSTO, A.PERCENTUAL, A.CODALIQ, P.UNDCOMPRA, P.UNIDADE, P.ESTOATU, P.ESTOIDEAL, P.ESTOMIN, P.ISS, P.PERCICMSCR, P.QTDEMBAL, P.PERCPIS, P.PERCCOFINS" +
					" FROM CDPRODUTOS P, CDALIQUOTA A WHERE P.CODALIQ = A.CODALIQ " +
					" AND P.INATIVO = " + Global.Dados.dbu.QuotedStr("N") +
					" AND P.CODBARRA = " + Global.Dados.dbu.QuotedStr(cod_barra) +
					" AND P.IDSERVER IS NOT NULL ";

        DataSet Produtos = new DataSet("SGM_CONSULTA");
        Produtos = Global.Dados.db.AsDataset( sql, "CODBARRA" );
        // Only the first row is read. The code assumes AsDataset returns at least one table.
        if (Produtos.Tables[0].Rows.Count > 0)
        {
					// Carrega a Descricao
					strDescricao = Produtos.Tables[0].Rows[0]["DESCRICAO"].ToString();

          // Carrega o Codigo do Produto no Fornecedor
          if (!blnCarregando)
          {
            if (strCodProdForn == "")
            {
              if (strCodForn != "")
              {
                strCodProdForn = Global.Dados.db.SQL("SELECT CODPRODFORN FROM PRODFORN WHERE CODFORN = " + Global.Dados.dbu.QuotedStr(strCodForn) + " AND CODBARRA = " + Global.Dados.dbu.QuotedStr(txtCodBarra.Text)).ToString();
                txtCodigoFornecedor.Text = strCodProdForn;
              }
            }
            else
              txtCodigoFornecedor.Text = strCodProdForn;
          }

          // Descricao NF do Produto
          this.strDescricaoNF = Produtos.Tables[0].Rows[0]["DESCRNF"].ToString();

          // Undidade de Compra
          this.strUndCompra = Produtos.Tables[0].Rows[0]["UNDCOMPRA"].ToString();

          // Undidade
          this.strUnidade = Produtos.Tables[0].Rows[0]["UNIDADE"].ToString();

          // Qdte Embal
          this.QtdeEmbal = ConvertValue.ToDecimal(Produtos.Tables[0].Rows[0]["QTDEMBAL"].ToString());

          // Carrega Valores no Calculo quando nao for correção
          // Atribui valores somente se estiver incluindo para evitrar
          // erros quando grid preencher
          if (!blnCarregando)
          {
            // Percentual de Margem de Venda
            this.PercMargemBruta = ConvertValue.ToDecimal(Produtos.Tables[0].Rows[0]["MARGBRUT"].ToString());
            // A zero margin falls back to a second read of MARGBRUT joined through CODALIQNF. Any
            // exception from that query leaves the margin at 0. When blnCarregando is true, this
            // whole block is skipped and PercMargemBruta keeps its earlier value.
            if (PercMargemBruta == 0)
            {
              try
              {
                PercMargemBruta = Global.Dados.db.SQL("SELECT P.MARGBRUT FROM CDPRODUTOS P INNER JOIN CDALIQUOTA A ON(A.CODALIQ = P.CODALIQNF) WHERE P.INATIVO = " + Global.Dados.dbu.QuotedStr("N") + " AND P.CODBARRA = " + Global.Dados.dbu.QuotedStr(txtCodBarra.Text) + " AND P.IDSERVER IS NOT NULL ").ToDecimal();
              }
              catch
              {
                PercMargemBruta = 0;
              }
            }
          }

          // Preco de Venda
          this.VlrPrecoVenda = ConvertValue.ToDecimal(Produtos.Tables[0].Rows[0]["PRECOVEND"].ToString());

          // Codigo ICMS de Debito
          if (blnIncluindo)
          {
            // Only a new item takes the product's debit aliquot. When an existing item is edited,
            // IcmsDebito keeps its stored code, and the next two lines still push that code back
            // through PesquisaAliquota.
            IcmsDebito.CodAliq = Draberix.Class.ConvertValue.ToInt(Produtos.Tables[0].Rows[0]["CODALIQ"].ToString());
            IcmsDebito.Percentual = Draberix.Class.ConvertValue.ToDecimal(Produtos.Tables[0].Rows[0]["PERCENTUAL"].ToString());
          }

          txtCodAliquota.Text = IcmsDebito.CodAliq.ToString();
          // Refreshes the debit percentage box and the aliquot description from CDALIQUOTA for the
          // code just placed in txtCodAliquota.
          PesquisaAliquota(false);

          // PercICMS Credito
          if (blnIncluindo)
          {
            try
            {
              // The credit percentage comes from the aliquot linked by the product's CODALIQNF
              // column, not CODALIQ. A failed query gives 0.
              PercICMSCredito = Global.Dados.db.SQL("SELECT A.PERCENTUAL FROM CDALIQUOTA A INNER JOIN CDPRODUTOS P ON(P.CODALIQNF = A.CODALIQ) WHERE P.INATIVO = " + Global.Dados.dbu.QuotedStr("N") + " AND P.CODBARRA = " + Global.Dados.dbu.QuotedStr(txtCodBarra.Text) + " AND P.IDSERVER IS NOT NULL ").ToDecimal();
            }
            catch
            {
              PercICMSCredito = 0;
            }

          }

          //Percentual ICMS Debito
          PercAliqICMS = ConvertValue.ToDecimal(Produtos.Tables[0].Rows[0]["PERCENTUAL"].ToString());

          // PIS e COFINS das configurações do Produto
          if (blnIncluindo)
          {
            // PIS and COFINS are taken from the product only for new items, and only when each tax
            // is switched on. Otherwise the current values stay.
            if (blnAplicaCofins)
            {
              PercCofins = Draberix.Class.ConvertValue.ToDecimal(Produtos.Tables[0].Rows[0]["PERCCOFINS"]);
            }
          }

          if (blnIncluindo)
          {
            if (blnAplicaPis)
            {
              PercPIS = Draberix.Class.ConvertValue.ToDecimal(Produtos.Tables[0].Rows[0]["PERCPIS"]);
            }
          }

          // Percentual de Despesas Fixas
          PercDespFixas = Global.Dados.Param.Geral.PercentualDespesasFixas;
          // Fixed and variable expense percentages always come from the general parameters,
          // whatever the product.
          PercDespVariaveis = Global.Dados.Param.Geral.PercentualDespesasVariaveis;

          // Margem Atual de Venda
          VlrMargemAtual = PercMargemBruta;
          // Margem de Venda
          VlrMargemParam = ConvertValue.ToDecimal(Produtos.Tables[0].Rows[0]["MARGPARAM"].ToString());
          // Same fallback as the gross margin: a zero MARGPARAM is re-read through the CODALIQNF
          // join, and any error gives 0.
          if (VlrMargemParam == 0)
          {
            try
            {
              VlrMargemParam = Global.Dados.db.SQL("SELECT P.MARGPARAM FROM CDPRODUTOS P INNER JOIN CDALIQUOTA A ON(P.CODALIQNF = A.CODALIQ) WHERE P.INATIVO = " + Global.Dados.dbu.QuotedStr("N") + " AND P.CODBARRA = " + Global.Dados.dbu.QuotedStr(txtCodBarra.Text) + " AND P.IDSERVER IS NOT NULL ").ToDecimal();
            }
            catch
            {
              VlrMargemParam = 0;
            }
          }

          // Verifica se Produto é Servico
          this.blnProdServico = Draberix.Class.ConvertValue.ToBool(Produtos.Tables[0].Rows[0]["ISS"].ToString());

          // Carrega Valores dos objetos para Calculo
          AlterarValorTxt(txtPercMargemBruta, this.PercMargemBruta, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtVlrPrecoVenda, this.VlrPrecoVenda, Global.Dados.Param.Geral.DigitsPrecoVenda);
          AlterarValorTxt(txtPercICMSDebito, this.IcmsDebito.Percentual, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtPercICMSCredito, this.PercICMSCredito, Global.Dados.Param.Geral.DigitsPercentual);

          AlterarValorTxt(txtPercPIS, this.PercPIS, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtPercCofins, this.PercCofins, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtPercDespFixas, this.PercDespFixas, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtPercDespVariaveis, this.PercDespVariaveis, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtMargemAtual, this.VlrMargemAtual, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtMargemParametro, this.VlrMargemParam, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtPrecoVendaAtual, this.VlrPrecoVenda, Global.Dados.Param.Geral.DigitsValor);
          AlterarValorTxt(txtQtdeEmbalagem, this.QtdeEmbal, Global.Dados.Param.Geral.DigitsQtde);

          // Estoque Atual
          txtEstoqueAtual.Text = Produtos.Tables[0].Rows[0]["ESTOATU"].ToString();
          // Stock and cost values are written as raw column text and then passed to
          // FNC.FormataNumero with the quantity or value digit count.
          FNC.FormataNumero(txtEstoqueAtual, Global.Dados.Param.Geral.DigitsQtde, true);

          // Estoque Ideal
          txtEstoqueIdeal.Text = Produtos.Tables[0].Rows[0]["ESTOIDEAL"].ToString();
          FNC.FormataNumero(txtEstoqueIdeal, Global.Dados.Param.Geral.DigitsQtde, true);

          // Estoque Minimo
          txtEstoqueMinimo.Text = Produtos.Tables[0].Rows[0]["ESTOMIN"].ToString();
          FNC.FormataNumero(txtEstoqueMinimo, Global.Dados.Param.Geral.DigitsQtde, true);

          // Preco de Custo Atual
          txtPrecoCustoAtual.Text = Produtos.Tables[0].Rows[0]["PRECOCUSTO"].ToString();
          FNC.FormataNumero(txtPrecoCustoAtual, Global.Dados.Param.Geral.DigitsValor, true);
        }
        else
        {
          // No matching row leaves every loaded figure at zero and empty, so no value from the
          // previous product survives into the calculations.
          strDescricao = "";
          this.strDescricaoNF = "";
          this.strUndCompra = "";
          this.strUnidade = "";
          this.PercMargemBruta = 0;
          this.VlrPrecoVenda = 0;
          this.IcmsDebito.CodAliq = 0;
          this.IcmsDebito.Percentual = 0;
          this.PercICMSCredito = 0;
          this.PercAliqICMS = 0;
          this.PercCofins = 0;
          this.PercPIS = 0;
          this.PercDespFixas = 0;
          this.PercDespVariaveis = 0;
          this.VlrMargemAtual = 0;
          this.VlrMargemParam = 0;
          this.blnProdServico = false;

          // Estoque Atual
          txtEstoqueAtual.Text = "0";
          FNC.FormataNumero(txtEstoqueAtual, Global.Dados.Param.Geral.DigitsQtde, true);

          // Estoque Ideal
          txtEstoqueIdeal.Text = "0";
          FNC.FormataNumero(txtEstoqueIdeal, Global.Dados.Param.Geral.DigitsQtde, true);

          // Estoque Minimo
          txtEstoqueMinimo.Text = "0";
          FNC.FormataNumero(txtEstoqueMinimo, Global.Dados.Param.Geral.DigitsQtde, true);

          // Preco de Custo Atual
          txtPrecoCustoAtual.Text = "0";
          FNC.FormataNumero(txtPrecoCustoAtual, Global.Dados.Param.Geral.DigitsValor, true);
        }

        // A found product moves focus to the quantity box. A missing one clears the barcode and
        // warns only in the UsaFocus mode, so silent calls clear the field without asking the
        // user.
        if (strDescricao != "")
        {
          lblProduto.Text = strDescricao;
          if (UsaFocus == true)
            txtQtde.Select();
        }
        else
        {
          lblProduto.Text = "";
          txtCodBarra.Text = "";
          if (UsaFocus == true)
          {
            Msg.Warning("Código de Barras inexistente!");
            txtCodBarra.Select();
            txtCodBarra.SelectAll();
          }
        }

        // Restored before the taxation lookup so that the recalculation started by
        // PesquisaTributacao runs under the caller's setting rather than with calculation still
        // off.
        blnCalculaTudo = blnCalcula;
        // An empty product label means the product was not found, so taxation is left untouched.
        if (lblProduto.Text != "")
        {
          if (blnIncluindo)
            InicializaTributacao();

          // Atualiza Tributacao
          int CodTributacao = 0;
          if (blnIncluindo)
          {
            // Companies under Simples Nacional read CODTRIBSN, and all others read CODTRIB. Either
            // column is aliased to CODTRIB. A result of 0 means no code, and the taxation fields
            // are not changed.
            string trib = (Global.Dados.simplesNacional) ? "CODTRIBSN" : "CODTRIB";
            CodTributacao = Global.Dados.db.SQL("SELECT " + trib + " AS CODTRIB FROM CDPRODUTOS WHERE INATIVO = " + Global.Dados.dbu.QuotedStr("N") + " AND CODBARRA = " + Global.Dados.dbu.QuotedStr(txtCodBarra.Text) + " AND IDSERVER IS NOT NULL ").ToInt();
            if (CodTributacao != 0)
            {
              // Setting the text fires txtCodTributacao_TextChanged, which clears the description
              // label. PesquisaTributacao then fills the label again, so this order must be kept.
              txtCodTributacao.Text = CodTributacao.ToString();
              PesquisaTributacao(false);

              strctTributacao tributacao = new strctTributacao();
              tributacao.CodTributacaoAtual = ConvertValue.ToInt(txtCodTributacao.Text);
              tributacao.CodTributacaoAnterior = ConvertValue.ToInt(txtCodTributacao.Text);
              // PercRed was just set by PesquisaTributacao from the product's PERCREDUC, so both
              // reduction halves start equal to it.
              tributacao.PercentualReducaoAtual = this.PercRed;
              tributacao.PercentualReducaoAnterior = tributacao.PercentualReducaoAtual;

              // Atualiza propriedades
              Tributacao.CodTributacaoAtual = tributacao.CodTributacaoAtual;
              Tributacao.CodTributacaoAnterior = tributacao.CodTributacaoAnterior;
              Tributacao.PercentualReducaoAtual = tributacao.PercentualReducaoAtual;
              Tributacao.PercentualReducaoAnterior = tributacao.PercentualReducaoAnterior;
            }
          }
        }
      }
    }

    private void PesquisaAliquota()
    {
      PesquisaAliquota(true);
    }

    /// <summary>
    /// Only a code that exists in CDALIQUOTA changes IcmsDebito and the two display fields. An
    /// unknown or blank code leaves them as they were, with no message.
    /// </summary>
    private void PesquisaAliquota(bool UsaFocus)
    {
      if (txtCodAliquota.Text != "")
      {
        DataSet dados = Global.Dados.db.AsDataset("SELECT DESCRCAD, PERCENTUAL FROM CDALIQUOTA WHERE CODALIQ = " + ConvertValue.ToInt(txtCodAliquota.Text), "CDALIQUOTA");
        if (dados != null && dados.Tables.Count > 0 && dados.Tables[0].Rows.Count > 0)
        {
          IcmsDebito.CodAliq = ConvertValue.ToInt(txtCodAliquota.Text);
          IcmsDebito.Percentual = ConvertValue.ToDecimal("PERCENTUAL", dados);
          txtPercICMSDebito.Text = IcmsDebito.Percentual.ToString();
          FNC.FormataNumero(txtPercICMSDebito, Global.Dados.Param.Geral.DigitsPercentual, true);
          lblDescrAliquota.Text = ConvertValue.ToString("DESCRCAD", dados);
        }
      }
    }

    private void PesquisaTributacao()
    {
      PesquisaTributacao(true);
    }

    private void PesquisaTributacao(bool UsaFocus)
    {
      if (txtCodTributacao.Text != "")
      {
        // The description query acts as an existence check. An empty result is treated as "code
        // not found".
        string strDescricao = Global.Dados.db.SQL("SELECT DESCRICAO FROM CDTRIBUTACAO WHERE CODTRIB = " + ConvertValue.ToInt(txtCodTributacao.Text) + " AND IDSERVER IS NOT NULL ").ToString();
        if (strDescricao != "")
        {
          DataSet Tributacoes = new DataSet("SGM_CONSULTA");
          lblDescrTributacao.Text = strDescricao;
          Tributacoes = Global.Dados.db.AsDataset("SELECT REDDENTRO, REDFORA, PERCREDUC, ICMSDENTRO, ICMSFORA, SUBTRIB FROM CDTRIBUTACAO WHERE CODTRIB = " + ConvertValue.ToInt(txtCodTributacao.Text) + " AND IDSERVER IS NOT NULL ", "CODTRIB");

          // These reads go by column position, so the SELECT list order matters: 0 REDDENTRO, 1
          // REDFORA, 3 ICMSDENTRO, 4 ICMSFORA, 5 SUBTRIB. Position 2 is not used.
          RedDentro = (Tributacoes.Tables[0].Rows.Count > 0) ? Tributacoes.Tables[0].Rows[0].ItemArray.GetValue(0).ToString() : "N";
          RedFora = (Tributacoes.Tables[0].Rows.Count > 0) ? Tributacoes.Tables[0].Rows[0].ItemArray.GetValue(1).ToString() : "N";
          ICMSDentro = (Tributacoes.Tables[0].Rows.Count > 0) ? Tributacoes.Tables[0].Rows[0].ItemArray.GetValue(3).ToString() : "N";
          ICMSFora = (Tributacoes.Tables[0].Rows.Count > 0) ? Tributacoes.Tables[0].Rows[0].ItemArray.GetValue(4).ToString() : "N";
          // The reduction percentage comes from the product's PERCREDUC in CDPRODUTOS, looked up
          // by the barcode in the text box, not from the taxation row.
          PercRed = (Tributacoes.Tables[0].Rows.Count > 0) ?
									Global.Dados.db.SQL("SELECT PERCREDUC FROM CDPRODUTOS WHERE CODBARRA = " + Global.Dados.dbu.QuotedStr(txtCodBarra.Text)).ToDecimal() : 0;

          // Substitution is calculated only when SUBTRIB is exactly "S". Choosing a taxation code
          // also drops any custom substitution flag.
          blnCalculaSubstituicao = (Tributacoes.Tables[0].Rows.Count > 0) ? (Tributacoes.Tables[0].Rows[0].ItemArray.GetValue(5).ToString() == "S") : false;
          blnSubstituicaoPersonalizada = false;
          if (blnIncluindo)
          {
            // For a new item, any earlier substitution is cleared. An item being edited keeps its
            // stored amounts.
            PercSubstituicao = 0;
            vlrSubstituicao = 0;

            AlterarValorTxt(txtPercSubstituicao, PercSubstituicao, Global.Dados.Param.Geral.DigitsPercentual);
            AlterarValorTxt(txtVlrSubstituicao, vlrSubstituicao, Global.Dados.Param.Geral.DigitsValor);
          }

          // When strQuemChamou is "Cotacao", only the percentage box follows the substitution
          // flag. The value box keeps whatever enabled state and colour it already had.
          if (this.strQuemChamou != "Cotacao")
          {
            //Substituição Personalizada
            txtPercSubstituicao.Enabled = blnCalculaSubstituicao;
            txtVlrSubstituicao.Enabled = blnCalculaSubstituicao;
            txtPercSubstituicao.BackColor = (blnCalculaSubstituicao) ? SystemColors.Window : SystemColors.Control;
            txtVlrSubstituicao.BackColor = (blnCalculaSubstituicao) ? SystemColors.Window : SystemColors.Control;
          }
          else
          {
            // Substituição Personalizada
            txtPercSubstituicao.Enabled = blnCalculaSubstituicao;
            txtPercSubstituicao.BackColor = (blnCalculaSubstituicao) ? SystemColors.Window : SystemColors.Control;
          }

          // Carrega Reducao
          CarregarReducao();

          if (UsaFocus == true)
          {
            txtQtde.Select();
            txtQtde.SelectAll();
          }

          // Calculo de ICMS utiliza o percentual na base de calculo
          blnCalculaBaseICMS = ((ICMSDentro == "S") | (ICMSFora == "S"));

          // Atualiza Tributacao
          AlteraTributacao();

          // Calcula
          CalculaTudo(this);
        }
        else
        {
          // With strQuemChamou "PedCmp", an unknown code is left in the box and the label is kept,
          // and no warning is shown.
          if (this.strQuemChamou != "PedCmp")
          {
            lblDescrTributacao.Text = "";
            txtCodTributacao.Text = "";
            if (UsaFocus == true)
            {
              Msg.Warning("Tributação inexistente!");
              txtCodTributacao.Select();
              txtCodTributacao.SelectAll();
            }
          }
        }
      }
    }

    /// <summary>
    /// Decides whether the reduction box is editable and what it shows. Reduction is allowed when
    /// either REDDENTRO or REDFORA is "S", but the "PedCmp" caller always gets a locked box.
    /// </summary>
    private void CarregarReducao()
    {
      if (blnIncluindo)
      {
        if ((RedDentro == "S") || (RedFora == "S"))
        {
          if (this.strQuemChamou != "PedCmp")
          {
						// Permite alterar Percentual de Reducao
						txtReducao.Enabled = true;
            txtReducao.BackColor = SystemColors.Window;
          }
          else
          {
						// Não permite alterar Percentual de Reducao
						txtReducao.Enabled = false;
            txtReducao.BackColor = SystemColors.Control;
          }
          AlterarValorTxt(txtReducao, this.PercRed, Global.Dados.Param.Geral.DigitsPercentual);
        }
        else
        {
          // Não permite alterar Percentual de Reducao
          txtReducao.Enabled = false;
          txtReducao.BackColor = SystemColors.Control;
          // For a new item without reduction, only the box shows 0. PercRed itself is not reset on
          // this path, unlike the edit path below.
          AlterarValorTxt(txtReducao, 0, Global.Dados.Param.Geral.DigitsPercentual);
        }
      }
      else
      {
        if (this.strQuemChamou != "PedCmp")
        {
          if ((RedDentro == "S") || (RedFora == "S"))
          {
            // Permite alterar Percentual de Reducao
            txtReducao.Enabled = true;
            txtReducao.BackColor = SystemColors.Window;
          }
          else
          {
            // When an existing item is edited under a taxation without reduction, the stored
            // reduction is discarded. The "PedCmp" caller keeps it, with the box locked.
            this.PercRed = 0;

            // Não permite alterar Percentual de Reducao
            txtReducao.Enabled = false;
            txtReducao.BackColor = SystemColors.Control;
          }
        }
        else
        {
          // Não permite alterar Percentual de Reducao
          txtReducao.Enabled = false;
          txtReducao.BackColor = SystemColors.Control;
        }
        txtReducao.Text = this.PercRed.ToString();
        AlterarValorTxt(txtReducao, this.PercRed, Global.Dados.Param.Geral.DigitsPercentual);
      }
    }

    /// <summary>
    /// With no braces, the outer condition governs the whole inner block. The current code and
    /// reduction are copied only when a product is shown, a taxation code is filled and the form is
    /// not loading. The Anterior halves stay as PesquisaBarra set them, so the two halves differ
    /// once the user changes either value.
    /// </summary>
    private void AlteraTributacao()
    {
      // The single & evaluates both tests even when the first is false.
      if (lblProduto.Text != "" &
        txtCodTributacao.Text != "")

				// Verifica se esta Incluindo ou Alterando Item de Entrada
			if (!blnCarregando)
			{
        // Atualiza Propriedades de Mudanca de Tributacao
        Tributacao.CodTributacaoAtual = ConvertValue.ToInt(txtCodTributacao.Text);
				Tributacao.PercentualReducaoAtual = ConvertValue.ToDecimal(txtReducao.Text);
			}
		}

		private void txtCodTributacao_TextChanged(object sender, EventArgs e)
    {
      lblDescrTributacao.Text = "";
    }

    private void txtCodTributacao_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        e.Handled = true;
        if (txtCodTributacao.Text == "")
          btnPesqTributacao_Click(sender, new EventArgs());
        else
          SendKeys.Send("{TAB}");
      }
    }

    /// <summary>
    /// The lookup runs only when the user changed the text since the last lookup. Clearing Modified
    /// first stops a second Leave from repeating the query and the recalculation.
    /// </summary>
    private void txtCodTributacao_Leave(object sender, EventArgs e)
    {
      LeaveGenerico(sender, e);
      if (txtCodTributacao.Text != "" & txtCodTributacao.Modified == true)
      {
        txtCodTributacao.Modified = false;
        this.PesquisaTributacao();
      }
    }

    private void txtCodTributacao_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Handled takes FNC.SomenteNumero's result, and a true result discards the typed character.
      e.Handled = FNC.SomenteNumero(e.KeyChar);
    }

		/// <summary>
		///  Rotina para Calcular o Desconto Caso o ultimo valor ou percentual
		///  tenha sido alterado o mesmo percentual deve ser calculado
		/// </summary>
    private void Calcula_Desconto(object sender)
    {
      // Does nothing while calculation is off or a grid row is loading, which is what lets
      // PesquisaBarra fill boxes without triggering it.
      if (blnCalculaTudo && !blnCarregando)
      {
        if (sender == this.txtPercDesconto)
        {
          PercDesc = Draberix.Class.ConvertValue.ToDecimal(txtPercDesconto.Text);
          vlrDesc = regras.DRABERIX_Calcula_Valor(vlrTotal, PercDesc);
          AlterarValorTxt(txtValorDesconto, vlrDesc, Global.Dados.Param.Geral.DigitsValor);
        }
        else if (sender == this.txtValorDesconto)
        {
          vlrDesc = Draberix.Class.ConvertValue.ToDecimal(txtValorDesconto.Text);
          // When vlrUnEmbal is zero, a typed discount value gives a 0% discount instead of a ratio
          // against vlrTotal.
          if (this.vlrUnEmbal != 0)
            PercDesc = regras.DRABERIX_Calcula_Percentual(vlrDesc, vlrTotal);
          else
            PercDesc = 0;
          AlterarValorTxt(txtPercDesconto, PercDesc, Global.Dados.Param.Geral.DigitsPercentual);
        }
        else
        {
          // When neither box was the sender (for example, after the total changed), the percentage
          // wins. A non-zero PercDesc recomputes the value from the new vlrTotal. Only when the
          // percentage is 0 and the value is not 0 is the percentage derived from the value
          // instead.
          if (PercDesc != 0)
          {
            vlrDesc = regras.DRABERIX_Calcula_Valor(vlrTotal, PercDesc);
            AlterarValorTxt(txtValorDesconto, vlrDesc, Global.Dados.Param.Geral.DigitsValor);
          }
          else if (vlrDesc != 0)
          {
            PercDesc = regras.DRABERIX_Calcula_Percentual(vlrDesc, vlrTotal);
            AlterarValorTxt(txtPercDesconto, PercDesc, Global.Dados.Param.Geral.DigitsPercentual);
          }
        }
      }
    }

    private void Calcula_Substituicao(object sender)
    {
      if (blnCalculaTudo && !blnCarregando)
      {
        // A taxation without SUBTRIB "S" forces both substitution fields to zero on every pass.
        if (this.blnCalculaSubstituicao)
        {
          if (sender == this.txtPercSubstituicao)
          {
            // User edits count only while blnAlterandoSubstituicao is set. Otherwise a text change
            // in either box is ignored.
            if (blnAlterandoSubstituicao)
            {
              PercSubstituicao = Draberix.Class.ConvertValue.ToDecimal(txtPercSubstituicao.Text);
              vlrSubstituicao = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercSubstituicao);
              AlterarValorTxt(txtVlrSubstituicao, vlrSubstituicao, Global.Dados.Param.Geral.DigitsValor);
            }
          }
          else if (sender == this.txtVlrSubstituicao)
          {
            if (blnAlterandoSubstituicao)
            {
              vlrSubstituicao = Draberix.Class.ConvertValue.ToDecimal(txtVlrSubstituicao.Text);
              // With a zero unit package value, the item percentage is taken from the header
              // totals instead. For example, TotalSubstituicaoCapa against TotalBrutoMercCapa, or
              // 0 when the header merchandise total is 0.
              if (vlrUnEmbal == 0)
                PercSubstituicao = (TotalBrutoMercCapa != 0) ? regras.DRABERIX_Calcula_Percentual(TotalSubstituicaoCapa, TotalBrutoMercCapa) : 0;
              else
                PercSubstituicao = regras.DRABERIX_Calcula_Percentual(vlrSubstituicao, vlrLiquido);
              AlterarValorTxt(txtPercSubstituicao, PercSubstituicao, Global.Dados.Param.Geral.DigitsPercentual);
            }
          }
          else
          {
            if (blnIncluindo)
            {
              // A new item without a custom substitution takes the header ratio of substitution to
              // merchandise and applies it to vlrLiquido. A custom one keeps its percentage and
              // only refreshes the value, and only when that percentage is not 0.
              if (!blnSubstituicaoPersonalizada)
              {
                PercSubstituicao = regras.DRABERIX_Calcula_Percentual(TotalSubstituicaoCapa, TotalBrutoMercCapa);
                vlrSubstituicao = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercSubstituicao);
                AlterarValorTxt(txtPercSubstituicao, PercSubstituicao, Global.Dados.Param.Geral.DigitsPercentual);
                AlterarValorTxt(txtVlrSubstituicao, vlrSubstituicao, Global.Dados.Param.Geral.DigitsValor);
              }
              else
              {
                if (PercSubstituicao != 0)
                {
                  vlrSubstituicao = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercSubstituicao);
                  AlterarValorTxt(txtVlrSubstituicao, vlrSubstituicao, Global.Dados.Param.Geral.DigitsValor);
                }
              }
            }
            else
            {
              // Existing items are not recalculated here. Their stored percentage and value are
              // only written back to the boxes.
              AlterarValorTxt(txtPercSubstituicao, PercSubstituicao, Global.Dados.Param.Geral.DigitsPercentual);
              AlterarValorTxt(txtVlrSubstituicao, vlrSubstituicao, Global.Dados.Param.Geral.DigitsValor);
            }
          }
        }
        else
        {
          PercSubstituicao = 0;
          vlrSubstituicao = 0;
          AlterarValorTxt(txtPercSubstituicao, PercSubstituicao, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtVlrSubstituicao, vlrSubstituicao, Global.Dados.Param.Geral.DigitsValor);
        }
      }
    }

    private void Calcula_Frete(object sender)
    {
      if (blnCalculaTudo && !blnCarregando)
      {
        // Freight is distributed over items only when bytDestacaFreteCapa is 1. Any other value
        // zeros both freight fields.
        if (bytDestacaFreteCapa == 1)
        {
          if (sender == this.txtPercFrete)
          {
            if (blnAlterandoFrete)
            {
              PercFrete = Draberix.Class.ConvertValue.ToDecimal(txtPercFrete.Text);
              vlrFrete = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercFrete);
              AlterarValorTxt(txtVlrFrete, vlrFrete, Global.Dados.Param.Geral.DigitsValor);
            }
          }
          else if (sender == this.txtVlrFrete)
          {
            if (blnAlterandoFrete)
            {
              vlrFrete = Draberix.Class.ConvertValue.ToDecimal(txtVlrFrete.Text);
              // As with substitution, a zero vlrUnEmbal takes the percentage from the header
              // freight over the header merchandise total, and gives 0 when that total is 0.
              if (vlrUnEmbal == 0)
                PercFrete = (TotalBrutoMercCapa != 0) ? regras.DRABERIX_Calcula_Percentual(VlrFreteCapa, TotalBrutoMercCapa) : 0;
              else
                PercFrete = regras.DRABERIX_Calcula_Percentual(vlrFrete, vlrLiquido);
              AlterarValorTxt(txtPercFrete, PercFrete, Global.Dados.Param.Geral.DigitsPercentual);
            }
          }
          else
          {
            // Unlike substitution, this branch does not check blnIncluindo. Edited items without
            // custom freight also get the header ratio applied to vlrLiquido again.
            if (!blnFretePersonalizado)
            {
              PercFrete = regras.DRABERIX_Calcula_Percentual(VlrFreteCapa, TotalBrutoMercCapa);
              vlrFrete = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercFrete);
              AlterarValorTxt(txtPercFrete, PercFrete, Global.Dados.Param.Geral.DigitsPercentual);
              AlterarValorTxt(txtVlrFrete, vlrFrete, Global.Dados.Param.Geral.DigitsValor);
            }
            else
            {
              if (PercFrete != 0)
              {
                vlrFrete = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercFrete);
                AlterarValorTxt(txtVlrFrete, vlrFrete, Global.Dados.Param.Geral.DigitsValor);
              }
            }
          }
        }
        else
        {
          PercFrete = 0;
          vlrFrete = 0;
          AlterarValorTxt(txtPercFrete, PercFrete, Global.Dados.Param.Geral.DigitsPercentual);
          AlterarValorTxt(txtVlrFrete, vlrFrete, Global.Dados.Param.Geral.DigitsValor);
        }
      }
    }
  }
}
