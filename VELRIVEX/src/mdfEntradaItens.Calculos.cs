/*
 * Recomputes every cost, tax and price figure for one incoming item on the entry form, then writes
 * the results back into the form's text boxes. CalculaTudo drives the chain in a fixed order: it
 * reads quantities and prices, derives totals and the ICMS base, lets each Calcula_* helper fill
 * its share of the fields it owns, sums the taxes and charges into the unit cost, and ends with
 * sale price, margins and effective price. The helpers share state through the form's fields
 * rather than through return values, so each one depends on fields set by the steps before it.
 * Every helper does nothing unless blnCalculaTudo is true and blnCarregando is false. A few key
 * handlers and an item-statistics dialog sit alongside.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Solus;
using Draberix.Dialog;

namespace VELRIVEX
{
    public partial class mdfEntradaItens : BaseMdf
    {
        #region Cálculos

        /// <summary>
        /// Keeps insurance percentage and value in step, picking which one drives the other from
        /// the text box passed as sender; any other sender, such as the form itself from
        /// CalculaTudo(), re-derives the value from the percentage.
        /// </summary>
        private void Calcula_Seguro(object sender)
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                // Only the value 1 keeps insurance on the item; any other value zeroes both fields
                // below.
                if (bytDestacaSeguroCapa == 1)
                {
                    if (sender == txtPercSeguro)
                    {
                        // Recomputes only while blnAlterandoSeguro is true, so a box change made
                        // outside that state leaves the pair as it is.
                        if (blnAlterandoSeguro)
                        {
                            PercSeguro = ConvertValue.ToDecimal(txtPercSeguro.Text);
                            VlrSeguro = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercSeguro);
                            AlterarValorTxt(txtVlrSeguro, VlrSeguro, Global.Dados.Param.Geral.DigitsValor);
                        }
                    }
                    else if (sender == txtVlrSeguro)
                    {
                        if (blnAlterandoSeguro)
                        {
                            VlrSeguro = ConvertValue.ToDecimal(txtVlrSeguro.Text);
                            // With no unit value per package, the percentage is taken from the
                            // header totals (VlrSeguroCapa over TotalBrutoMercCapa) instead of the
                            // typed value, and it falls back to 0 when the header merchandise
                            // total is zero.
                            if (vlrUnEmbal == 0)
                            {
                                if (TotalBrutoMercCapa != 0)
                                    PercSeguro = regras.DRABERIX_Calcula_Percentual(VlrSeguroCapa, TotalBrutoMercCapa);
                                else
                                    PercSeguro = 0;
                            }
                            else
                                PercSeguro = regras.DRABERIX_Calcula_Percentual(VlrSeguro, vlrLiquido);
                            AlterarValorTxt(txtPercSeguro, PercSeguro, Global.Dados.Param.Geral.DigitsPercentual);
                        }
                    }
                    else
                    {
                        // When the user has not set a custom rate, the header's share is spread
                        // onto this item: percentage from the header totals, then value from
                        // vlrLiquido.
                        if (!blnSeguroPersonalizado)
                        {
                            PercSeguro = regras.DRABERIX_Calcula_Percentual(VlrSeguroCapa, TotalBrutoMercCapa);
                            VlrSeguro = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercSeguro);
                            AlterarValorTxt(txtPercSeguro, PercSeguro, Global.Dados.Param.Geral.DigitsPercentual);
                            AlterarValorTxt(txtVlrSeguro, VlrSeguro, Global.Dados.Param.Geral.DigitsValor);
                        }
                        else
                        {
                            // With a custom rate, a zero percentage leaves the existing value
                            // untouched instead of overwriting it with zero.
                            if (PercSeguro != 0)
                            {
                                VlrSeguro = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercSeguro);
                                AlterarValorTxt(txtVlrSeguro, VlrSeguro, Global.Dados.Param.Geral.DigitsValor);
                            }
                        }
                    }
                }
                else
                {
                    PercSeguro = 0;
                    VlrSeguro = 0;
                    AlterarValorTxt(txtPercSeguro, PercSeguro, Global.Dados.Param.Geral.DigitsPercentual);
                    AlterarValorTxt(txtVlrSeguro, VlrSeguro, Global.Dados.Param.Geral.DigitsValor);
                }
            }
        }
        /// <summary>
        /// Same percentage/value pairing as Calcula_Seguro, applied to accessory expenses under
        /// bytDestacaAcessoriasCapa and blnAlterandoAcessorias.
        /// </summary>
        private void Calcula_DespAcessorias(object sender)
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                if (bytDestacaAcessoriasCapa == 1)
                {
                    if (sender == txtPercDespAces)
                    {
                        if (blnAlterandoAcessorias)
                        {
                            PercAcessorias = ConvertValue.ToDecimal(txtPercDespAces.Text);
                            VlrAcessorias = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercAcessorias);
                            AlterarValorTxt(txtVlrDespAces, VlrAcessorias, Global.Dados.Param.Geral.DigitsValor);
                        }
                    }
                    else if (sender == txtVlrDespAces)
                    {
                        if (blnAlterandoAcessorias)
                        {
                            VlrAcessorias = ConvertValue.ToDecimal(txtVlrDespAces.Text);
                            // A zero vlrUnEmbal switches the percentage to the header ratio, 0
                            // when TotalBrutoMercCapa is zero.
                            if (vlrUnEmbal == 0)
                            {
                                if (TotalBrutoMercCapa != 0)
                                    PercAcessorias = regras.DRABERIX_Calcula_Percentual(VlrAcessoriasCapa, TotalBrutoMercCapa);
                                else
                                    PercAcessorias = 0;
                            }
                            else
                                PercAcessorias = regras.DRABERIX_Calcula_Percentual(VlrAcessorias, vlrLiquido);
                            AlterarValorTxt(txtPercDespAces, PercAcessorias, Global.Dados.Param.Geral.DigitsPercentual);
                        }
                    }
                    else
                    {
                        // Not custom: both fields are rebuilt from the header totals; custom: only
                        // the value follows a non-zero percentage.
                        if (!blnAcessoriasPersonalizado)
                        {
                            PercAcessorias = regras.DRABERIX_Calcula_Percentual(VlrAcessoriasCapa, TotalBrutoMercCapa);
                            VlrAcessorias = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercAcessorias);
                            AlterarValorTxt(txtPercDespAces, PercAcessorias, Global.Dados.Param.Geral.DigitsPercentual);
                            AlterarValorTxt(txtVlrDespAces, VlrAcessorias, Global.Dados.Param.Geral.DigitsValor);
                        }
                        else
                        {
                            if (PercAcessorias != 0)
                            {
                                VlrAcessorias = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercAcessorias);
                                AlterarValorTxt(txtVlrDespAces, VlrAcessorias, Global.Dados.Param.Geral.DigitsValor);
                            }
                        }
                    }
                }
                else
                {
                    PercAcessorias = 0;
                    VlrAcessorias = 0;
                    AlterarValorTxt(txtPercDespAces, PercAcessorias, Global.Dados.Param.Geral.DigitsPercentual);
                    AlterarValorTxt(txtVlrDespAces, VlrAcessorias, Global.Dados.Param.Geral.DigitsValor);
                }
            }
        }
        /// <summary>
        /// Same percentage/value pairing for financial expenses, gated by bytDestacaFinanceiroCapa
        /// and blnAlterandoFinanceiro.
        /// </summary>
        private void Calcula_DespFinanceiro(object sender)
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                if (bytDestacaFinanceiroCapa == 1)
                {
                    if (sender == txtPercDespFinanceiro)
                    {
                        if (blnAlterandoFinanceiro)
                        {
                            PercFinanceiro = ConvertValue.ToDecimal(txtPercDespFinanceiro.Text);
                            VlrFinanceiro = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercFinanceiro);
                            AlterarValorTxt(txtVlrDespFinanceiro, VlrFinanceiro, Global.Dados.Param.Geral.DigitsValor);
                        }
                    }
                    else if (sender == txtVlrDespFinanceiro)
                    {
                        if (blnAlterandoFinanceiro)
                        {
                            VlrFinanceiro = ConvertValue.ToDecimal(txtVlrDespFinanceiro.Text);
                            // A zero vlrUnEmbal takes the percentage from the header totals, 0
                            // when the header merchandise total is zero.
                            if (vlrUnEmbal == 0)
                            {
                                if (TotalBrutoMercCapa != 0)
                                    PercFinanceiro = regras.DRABERIX_Calcula_Percentual(VlrFinanceiroCapa, TotalBrutoMercCapa);
                                else
                                    PercFinanceiro = 0;
                            }
                            else
                                PercFinanceiro = regras.DRABERIX_Calcula_Percentual(VlrFinanceiro, vlrLiquido);
                            AlterarValorTxt(txtPercDespFinanceiro, PercFinanceiro, Global.Dados.Param.Geral.DigitsPercentual);
                        }
                    }
                    else
                    {
                        if (!blnFinanceiroPersonalizado)
                        {
                            PercFinanceiro = regras.DRABERIX_Calcula_Percentual(VlrFinanceiroCapa, TotalBrutoMercCapa);
                            VlrFinanceiro = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercFinanceiro);
                            AlterarValorTxt(txtPercDespFinanceiro, PercFinanceiro, Global.Dados.Param.Geral.DigitsPercentual);
                            AlterarValorTxt(txtVlrDespFinanceiro, VlrFinanceiro, Global.Dados.Param.Geral.DigitsValor);
                        }
                        else
                        {
                            if (PercFinanceiro != 0)
                            {
                                VlrFinanceiro = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercFinanceiro);
                                AlterarValorTxt(txtVlrDespFinanceiro, VlrFinanceiro, Global.Dados.Param.Geral.DigitsValor);
                            }
                        }
                    }
                }
                else
                {
                    PercFinanceiro = 0;
                    VlrFinanceiro = 0;
                    AlterarValorTxt(txtPercDespFinanceiro, PercFinanceiro, Global.Dados.Param.Geral.DigitsPercentual);
                    AlterarValorTxt(txtVlrDespFinanceiro, VlrFinanceiro, Global.Dados.Param.Geral.DigitsValor);
                }
            }
        }
        /// <summary>
        /// IPI pairing, like the other charges but with no header flag: IPI is always kept on the
        /// item, never forced to zero here.
        /// </summary>
        private void Calcula_IPI(object sender)
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                if (sender == txtPercIPI)
                {
                    if (blnAlterandoIPI)
                    {
                        PercIPI = ConvertValue.ToDecimal(txtPercIPI.Text);
                        VlrIPI = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercIPI);
                        AlterarValorTxt(txtVlrIPI, VlrIPI, Global.Dados.Param.Geral.DigitsValor);
                    }
                }
                else if (sender == txtVlrIPI)
                {
                    if (blnAlterandoIPI)
                    {
                        VlrIPI = ConvertValue.ToDecimal(txtVlrIPI.Text);
                        // A zero unit value per package makes the percentage come from VlrIPICapa
                        // over TotalBrutoMercCapa, or 0 with a zero header total.
                        if (vlrUnEmbal == 0)
                        {
                            if (TotalBrutoMercCapa != 0)
                                PercIPI = regras.DRABERIX_Calcula_Percentual(VlrIPICapa, TotalBrutoMercCapa);
                            else
                                PercIPI = 0;
                        }
                        else
                            PercIPI = regras.DRABERIX_Calcula_Percentual(VlrIPI, vlrLiquido);
                        AlterarValorTxt(txtPercIPI, PercIPI, Global.Dados.Param.Geral.DigitsPercentual);
                    }
                }
                else
                {
                    if (!blnIPIPersonalizado)
                    {
                        PercIPI = regras.DRABERIX_Calcula_Percentual(VlrIPICapa, TotalBrutoMercCapa);
                        VlrIPI = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercIPI);
                        AlterarValorTxt(txtPercIPI, PercIPI, Global.Dados.Param.Geral.DigitsPercentual);
                        AlterarValorTxt(txtVlrIPI, VlrIPI, Global.Dados.Param.Geral.DigitsValor);
                    }
                    else
                    {
                        if (PercIPI != 0)
                        {
                            VlrIPI = regras.DRABERIX_Calcula_Valor(vlrLiquido, PercIPI);
                            AlterarValorTxt(txtVlrIPI, VlrIPI, Global.Dados.Param.Geral.DigitsValor);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// ICMS credit pairing; unlike the other charges it works on vlrBaseICMS, so CalculaTudo
        /// has to set the base before calling it.
        /// </summary>
        private void Calcula_ICMSCredito(object sender)
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                if (sender == txtPercICMSCredito)
                {
                    if (blnAlterandoICMSCredito)
                    {
                        PercICMSCredito = ConvertValue.ToDecimal(txtPercICMSCredito.Text);
                        VlrICMSCredito = regras.DRABERIX_Calcula_Valor(vlrBaseICMS, PercICMSCredito);
                        AlterarValorTxt(txtValorICMSCredito, VlrICMSCredito, Global.Dados.Param.Geral.DigitsValor);
                    }
                }
                else if (sender == txtValorICMSCredito)
                {
                    if (blnAlterandoICMSCredito)
                    {
                        VlrICMSCredito = ConvertValue.ToDecimal(txtValorICMSCredito.Text);
                        PercICMSCredito = regras.DRABERIX_Calcula_Percentual(VlrICMSCredito, vlrBaseICMS);
                        AlterarValorTxt(txtPercICMSCredito, PercICMSCredito, Global.Dados.Param.Geral.DigitsPercentual);
                    }
                }
                else
                {
                    // Neither box triggered the call: only a non-zero percentage rebuilds the
                    // value; a zero percentage leaves the value as it was.
                    if (PercICMSCredito != 0)
                    {
                        VlrICMSCredito = regras.DRABERIX_Calcula_Valor(vlrBaseICMS, PercICMSCredito);
                        AlterarValorTxt(txtValorICMSCredito, VlrICMSCredito, Global.Dados.Param.Geral.DigitsValor);
                    }
                }
            }
        }
        #region :: Fast 2022 - Correcao ICMS.
        /// <summary>
        /// Fills the ICMS value from the product's invoice rate looked up by barcode; if the
        /// barcode is blank or no row comes back, VlrICMS keeps its previous value.
        /// </summary>
        private void Calcula_ValorICMS()
        {
            #region :: Correcao ICMS.
            if (blnCalculaTudo && !blnCarregando)
            {
                if (txtCodBarra.Text != "")
                {
                    // Joins the product to its rate through CODALIQNF, limited to active products
                    // with the given barcode and a non-null IDSERVER; only the first returned row
                    // is used.
                    string strSql = "SELECT A.PERCENTUAL FROM CDPRODUTOS P, CDALIQUOTA A WHERE P.CODALIQNF = A.CODALIQ AND P.INATIVO = " + Global.Dados.dbu.QuotedStr("N") + " AND CODBARRA = " + Global.Dados.dbu.QuotedStr(txtCodBarra.Text) + " AND P.IDSERVER IS NOT NULL ";
                    DataSet dt_alq = new DataSet("SGM_CONSULTA");
                    dt_alq = Global.Dados.db.AsDataset(strSql, "CODBARRA");

                    if (dt_alq.Tables.Count > 0)
                    {
                        if (dt_alq.Tables[0].Rows.Count > 0)
                        {
                            decimal perc = ConvertValue.ToDecimal(dt_alq.Tables[0].Rows[0]["PERCENTUAL"].ToString());
                            // Plain percentage of the base, e.g. base 200.00 at rate 18 gives 200
                            // × 0.18 = 36.00.
                            VlrICMS = vlrBaseICMS * (perc / 100);
                            AlterarValorTxt(txtValorICMSNF, VlrICMS, Global.Dados.Param.Geral.DigitsValor);
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Spreads the item's ICMS credit over its total quantity, or zeroes it when the purchase
        /// parameter says to ignore the credit.
        /// </summary>
        private void Calcula_ICMSCreditoUnitario()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                if (Global.Dados.Param.Compras.NfNaoConsiderarIcmsCr)
                {
                    VlrICMSCreditoUnitario = 0;

                }
                else
                {
                    // Guards the division: a zero or negative total quantity gives 0, e.g. credit
                    // 90.00 over 30 units gives 3.00 each.
                    if (QtdeTotal > 0)
                    {

                        VlrICMSCreditoUnitario = VlrICMSCredito / QtdeTotal;
                    }
                    else
                        VlrICMSCreditoUnitario = 0;

                }
            }
        }
        /// <summary>
        /// Unit cost is the box total spread over paid plus bonus units, plus the per-unit taxes
        /// and charges, minus the unit ICMS credit.
        /// </summary>
        private void Calcula_PrecoCusto()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
            
                decimal _VlrPrecoCusto = 0;

                try
                {
                    // Bonus units lower the unit cost, e.g. 300.00 over 48 + 2 units gives 6.00;
                    // when both are zero the decimal division throws and the catch turns the base
                    // into 0.
                    _VlrPrecoCusto = vlrTotalCaixa / (QtdeTotal + QtdeBonificada);
                }
                catch
                {
                    _VlrPrecoCusto = 0;
                }
                
                // With 6.00, vlrTributos 1.50 and a credit of 0.50 the cost becomes 6.00 + 1.50 −
                // 0.50 = 7.00.
                VlrPrecoCusto = _VlrPrecoCusto + vlrTributos - VlrICMSCreditoUnitario;
                
                AlterarValorTxt(txtCustoProduto, VlrPrecoCusto, Global.Dados.Param.Geral.DigitsPrecoCusto);
            }
        }
        /// <summary>
        /// Real cost strips the taxes and charges back out but keeps the ICMS credit deduction,
        /// e.g. 7.00 − 1.50 = 5.50; it must run after Calcula_PrecoCusto.
        /// </summary>
        private void Calcula_CustoReal()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                VlrPrecoReal = VlrPrecoCusto - vlrTributos;
                
                AlterarValorTxt(txtCustoReal, VlrPrecoReal, Global.Dados.Param.Geral.DigitsPrecoCusto);
            }
        }
        /// <summary>
        /// Multiplies by QtdeTotal only, without bonus units, e.g. 7.00 × 48 = 336.00; the result
        /// is shown but not kept in a field.
        /// </summary>
        private void Calcula_CustoTotal()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                decimal _VlrCustoTotal = VlrPrecoCusto * QtdeTotal;
                AlterarValorTxt(txtCustoTotal, _VlrCustoTotal, Global.Dados.Param.Geral.DigitsPrecoCusto);
            }
        }
        /// <summary>
        /// Turns PercMargemBruta into a money amount on top of the unit cost, so VlrPrecoCusto and
        /// the percentage must be current first.
        /// </summary>
        private void Calcula_VlrMargemBruta()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                VlrMargemBruta = regras.DRABERIX_Calcula_Valor(VlrPrecoCusto, PercMargemBruta);
                AlterarValorTxt(txtVlrMargemBruta, VlrMargemBruta, Global.Dados.Param.Geral.DigitsValor);
            }
        }
        /// <summary>
        /// Back-derives the markup from price and cost, e.g. price 10.00 over cost 8.00 gives (1.25
        /// − 1) × 100 = 25; it is not gated by blnCalculaTudo itself.
        /// </summary>
        private void RecalculaMargem()
        {
            try
            {
                // With cost zero or negative the percentage is left as it was, yet still written
                // back and the margin value recomputed.
                if (VlrPrecoCusto > 0)
                {
                    PercMargemBruta = ((VlrPrecoVenda / VlrPrecoCusto) - 1) * 100;
                }
            }
            catch
            {
                PercMargemBruta = 0;
            }
            AlterarValorTxt(txtPercMargemBruta, PercMargemBruta, Global.Dados.Param.Geral.DigitsPercentual);
            Calcula_VlrMargemBruta();
        }

        /// <summary>
        /// Either the typed sale price drives the margin, or, when blnCalculaPrecoVenda allows it,
        /// the price is rebuilt from cost and margin value.
        /// </summary>
        private void Calcula_VlrPrecoVenda(object sender)
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                if (sender == txtVlrPrecoVenda)
                {
                    VlrPrecoVenda = ConvertValue.ToDecimal(txtVlrPrecoVenda.Text.Trim());
                    RecalculaMargem();
                    // The typed price is reformatted only when automatic pricing is on; otherwise
                    // the box keeps the user's text.
                    if (blnCalculaPrecoVenda)
                    {
                        AlterarValorTxt(txtVlrPrecoVenda, VlrPrecoVenda, Global.Dados.Param.Geral.DigitsPrecoVenda);
                    }
                }
                else
                {
                    if (blnCalculaPrecoVenda)
                    {
                        VlrPrecoVenda = regras.DRABERIX_Calcula_PrecoVenda(VlrPrecoCusto, VlrMargemBruta);
                        // Skipped when the margin box triggered the call, so the percentage the
                        // user just typed is not replaced by its own back-calculation.
                        if (sender != txtPercMargemBruta)
                        {
                            RecalculaMargem();
                        }
                        AlterarValorTxt(txtVlrPrecoVenda, VlrPrecoVenda, Global.Dados.Param.Geral.DigitsPrecoVenda);
                    }
                }
            }
        }
        /// <summary>
        /// Output ICMS on the sale price, e.g. 10.00 at 18 percent gives 1.80; needs VlrPrecoVenda
        /// and IcmsDebito already set.
        /// </summary>
        private void Calcula_ValorICMSDebito()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                VlrICMSDebito = VlrPrecoVenda * (IcmsDebito.Percentual / 100);
                AlterarValorTxt(txtVlrICMSDebito, VlrICMSDebito, Global.Dados.Param.Geral.DigitsValor);
            }
        }
        /// <summary>
        /// Shows ICMS payable per unit as output minus unit credit, e.g. 1.80 − 0.50 = 1.30;
        /// display only, not stored.
        /// </summary>
        private void Calcula_Diferenca_ICMSDebito()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                decimal ValorDif = VlrICMSDebito - VlrICMSCreditoUnitario;
                AlterarValorTxt(txtDiferencaICMSDeb, ValorDif, Global.Dados.Param.Geral.DigitsValor);
            }
        }
        /// <summary>
        /// PIS as a share of the sale price; PercPIS is read from its box by CalculaTudo just
        /// before this call.
        /// </summary>
        private void Calcula_ValorPIS()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                VlrPIS = VlrPrecoVenda * (PercPIS / 100);
                AlterarValorTxt(txtVlrPIS, VlrPIS, Global.Dados.Param.Geral.DigitsValor);
            }
        }
        /// <summary>
        /// COFINS as a share of the sale price, with PercCofins read by CalculaTudo beforehand.
        /// </summary>
        private void Calcula_ValorCofins()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                VlrCofins = VlrPrecoVenda * (PercCofins / 100);
                AlterarValorTxt(txtVlrCofins, VlrCofins, Global.Dados.Param.Geral.DigitsValor);
            }
        }
        /// <summary>
        /// Fixed expenses as a share of the sale price, PercDespFixas read beforehand.
        /// </summary>
        private void Calcula_ValorDespesasFixas()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                VlrDespFixas = VlrPrecoVenda * (PercDespFixas / 100);
                AlterarValorTxt(txtVlrDespFixas, VlrDespFixas, Global.Dados.Param.Geral.DigitsValor);
            }
        }
        /// <summary>
        /// Variable expenses as a share of the sale price, PercDespVariaveis read beforehand.
        /// </summary>
        private void Calcula_ValorDespesasVariaveis()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                VlrDespVariaveis = VlrPrecoVenda * (PercDespVariaveis / 100);
                AlterarValorTxt(txtVlrDespVariaveis, VlrDespVariaveis, Global.Dados.Param.Geral.DigitsValor);
            }
        }

        /// <summary>
        /// What is left of the price after net ICMS, expenses, PIS and COFINS, so it has to run
        /// after all those helpers.
        /// </summary>
        private void Calcula_PrecoEfetivo()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                decimal ValorIcms = VlrICMSDebito - VlrICMSCreditoUnitario;
                // E.g. price 10.00, net ICMS 1.30, fixed 1.00, variable 0.50, PIS 0.165, COFINS
                // 0.76 leaves 10.00 − 3.725 = 6.275.
                VlrPrecoEfetivo = VlrPrecoVenda - (ValorIcms + VlrDespFixas + VlrDespVariaveis + VlrPIS + VlrCofins);
                AlterarValorTxt(txtVlrPrecoEfetivo, VlrPrecoEfetivo, Global.Dados.Param.Geral.DigitsValor);
            }
        }

        /// <summary>
        /// Net margin compares the effective price with the real cost; with a zero sale price
        /// nothing is computed and the previous margin stays.
        /// </summary>
        private void Calcula_MargemLiquida()
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                if (VlrPrecoVenda != 0)
                {
                    // With effective 6.275 and real cost 5.50 the margin is (1.1409 − 1) × 100 ≈
                    // 14.09; a real cost of zero or less falls back to (effective − 1) × 100.
                    if (VlrPrecoReal > 0)
                        VlrMargemLiquida = ((VlrPrecoEfetivo / VlrPrecoReal) - 1) * 100;
                    else
                        VlrMargemLiquida = (VlrPrecoEfetivo - 1) * 100;

                    AlterarValorTxt(txtMargemLiquida, VlrMargemLiquida, Global.Dados.Param.Geral.DigitsValor);
                }
            }
        }
        /// <summary>
        /// Passes the form itself as sender, so every helper takes its non-box branch and rebuilds
        /// values from the stored percentages.
        /// </summary>
        private void CalculaTudo()
        {
            CalculaTudo(this);
        }
        /// <summary>
        /// Single entry point that recomputes the whole item; the call order below matters because
        /// each step reads fields written by the steps before it.
        /// </summary>
        private void CalculaTudo(object sender)
        {
            try
            {
                if (blnCalculaTudo && !blnCarregando)
                {
                    strCodBarra = txtCodBarra.Text;
                    Qtde = ConvertValue.ToDecimal(txtQtde.Text);
                    QtdeEmbal = ConvertValue.ToDecimal(txtQtdeEmbalagem.Text);
                    VlrUnCaixa = ConvertValue.ToDecimal(txtVlrUnCaixa.Text);

                    #region :: Fast 2022 - Entrada NF Nova
                    // In quotation mode the total quantity is the input and the package count is
                    // derived from it; otherwise the total follows from packages times package
                    // size.
                    if (strQuemChamou == "Cotacao")
                    {
                        QtdeTotal = ConvertValue.ToDecimal(txtQtdeTotal.Text);
                        // The tolerance is 1 percent of the total, e.g. 100 gives a window of 99
                        // to 101.
                        decimal ValorTolerancia = QtdeTotal * decimal.One / 100;
                        decimal QtdeMaxima = QtdeTotal + ValorTolerancia;
                        decimal QtdeMinima = QtdeTotal - ValorTolerancia;
                        try
                        {
                            // A zero package size makes the decimal division throw, which the
                            // catch turns into Qtde = 0.
                            Qtde = QtdeTotal / QtdeEmbal;
                            // The truncated package count is tried first, then one more, then one
                            // fewer, and the first whose total falls inside the window wins; e.g.
                            // total 100 and size 33.5 give 2.985, 2 × 33.5 = 67 misses, 3 × 33.5 =
                            // 100.5 fits, so Qtde = 3.
                            if (FNC.IsDecimal(Qtde))
                            {
                                decimal QtdeProxima = (decimal.Truncate(Qtde) + 1) * QtdeEmbal;
                                decimal QtdeAtual = (decimal.Truncate(Qtde)) * QtdeEmbal;
                                decimal QtdeAnterior = (decimal.Truncate(Qtde) - 1) * QtdeEmbal;
                                Boolean blnNoIntervalo = false;

                                blnNoIntervalo = FNC.InRange(QtdeAtual, QtdeMinima, QtdeMaxima);
                                if (!blnNoIntervalo)
                                {
                                    blnNoIntervalo = FNC.InRange(QtdeProxima, QtdeMinima, QtdeMaxima);
                                    if (!blnNoIntervalo)
                                    {
                                        blnNoIntervalo = FNC.InRange(QtdeAnterior, QtdeMinima, QtdeMaxima);
                                        // No candidate fits, e.g. total 100 with size 12 tries 96,
                                        // 108 and 84: the user is warned and both quantity and
                                        // package size are zeroed.
                                        if (!blnNoIntervalo)
                                        {
                                            Msg.Warning("A quantidade informada é superior ao total permitido. Favor verificar!");
                                            Qtde = 0;
                                            QtdeEmbal = 0;
                                        }
                                        else
                                            Qtde = decimal.Truncate(Qtde) - 1;
                                    }
                                    else
                                        Qtde = decimal.Truncate(Qtde) + 1;
                                }
                                else
                                    Qtde = decimal.Truncate(Qtde);
                            }
                        }
                        catch
                        {
                            Qtde = 0;
                        }
                    }
                    #endregion
                    else
                        QtdeTotal = Qtde * QtdeEmbal;

                    #region Cálculos
                    // Gross total uses the package count and package price; Calcula_Desconto runs
                    // next with this total, and vlrTotalCaixa nets vlrDesc off it.
                    vlrTotal = Qtde * VlrUnCaixa;
                    Calcula_Desconto(sender);
                    #region :: Fast 2022 - Novo Calculo Entrada
                    vlrTotalCaixa = vlrTotal - vlrDesc;
                    #endregion
                    PercReducao = ConvertValue.ToDecimal(txtReducao.Text);
                    // The ICMS base is the gross total minus the reduction percentage, e.g.
                    // 1000.00 with 10 percent gives 900.00, or 0 when blnCalculaBaseICMS is off.
                    vlrBaseICMS = blnCalculaBaseICMS ? (vlrTotal * ((100 - PercReducao) / 100)) : 0;
                    vlrReducao = regras.DRABERIX_Calcula_Valor(vlrTotal, PercReducao);
                    // Must follow the base: the ICMS value and the credit below both read
                    // vlrBaseICMS.
                    Calcula_ValorICMS();
                    VlrTotalICMS = VlrICMS;
                    // Per-unit value from the net box total, e.g. 300.00 over 48 units gives 6.25,
                    // or 0 with no quantity.
                    vlrUnEmbal = QtdeTotal > 0 ? vlrTotalCaixa / QtdeTotal : 0;
                    Calcula_ICMSCredito(sender);
                    Calcula_ICMSCreditoUnitario();
                    // Applies the item discount percentage per unit, e.g. 6.25 less 2 percent
                    // gives 6.125; the charge helpers below work on this value.
                    vlrLiquido = vlrUnEmbal - ((vlrUnEmbal * PercDesc) / 100);
                    Calcula_Substituicao(sender);
                    VlrTotalSubstituicao = regras.DRABERIX_Calcula_VlrTotalSubstituicao(vlrSubstituicao, QtdeTotal);
                    Calcula_Frete(sender);
                    Calcula_IPI(sender);
                    Calcula_Seguro(sender);
                    Calcula_DespFinanceiro(sender);
                    Calcula_DespAcessorias(sender);
                    // Per-unit ICMS base, 0 when the base is off or there is no quantity.
                    vlrBaseICMSUn = blnCalculaBaseICMS ? (QtdeTotal > 0 ? vlrBaseICMS / QtdeTotal : 0) : 0;

                    // Sums every per-unit charge into vlrTributos, so all the charge helpers above
                    // must have run before the cost is computed.
                    vlrTributos = vlrSubstituicao +  vlrFrete + VlrIPI +  VlrSeguro + VlrFinanceiro + VlrAcessorias;
                    #region :: Fast 2022 - Novo Calculo Entrada
                    Calcula_PrecoCusto();
                    Calcula_CustoReal();
                    Calcula_CustoTotal();
                    #endregion
                    // The margin percentage is re-read from its box each time, so the margin value
                    // and sale price follow whatever is typed there.
                    PercMargemBruta = ConvertValue.ToDecimal(txtPercMargemBruta.Text);
                    Calcula_VlrMargemBruta();
                    Calcula_VlrPrecoVenda(sender);
                    Calcula_ValorICMSDebito();
                    Calcula_Diferenca_ICMSDebito();
                    PercDespFixas = ConvertValue.ToDecimal(txtPercDespFixas.Text);
                    Calcula_ValorDespesasFixas();
                    PercDespVariaveis = ConvertValue.ToDecimal(txtPercDespVariaveis.Text);
                    Calcula_ValorDespesasVariaveis();
                    PercPIS = ConvertValue.ToDecimal(txtPercPIS.Text);
                    Calcula_ValorPIS();
                    PercCofins = ConvertValue.ToDecimal(txtPercCofins.Text);
                    Calcula_ValorCofins();
                    Calcula_PrecoEfetivo();
                    Calcula_MargemLiquida();
                    VlrTotalIPI = regras.DRABERIX_Calcula_VlrTotalIPI(VlrIPI, QtdeTotal);
                    #endregion
                    #region :: Fast - 2022 Entrada NF Nova
                    // Quotation mode writes back the derived package count; other modes write back
                    // the derived total quantity instead.
                    if (strQuemChamou == "Cotacao")
                    {
                        AlterarValorTxt(txtQtde, Qtde, Global.Dados.Param.Geral.DigitsQtde);
                    }
                    #endregion
                    if (strQuemChamou != "Cotacao")
                        AlterarValorTxt(txtQtdeTotal, QtdeTotal, Global.Dados.Param.Geral.DigitsQtde);
                    AlterarValorTxt(txtVlrUnEmbal, vlrUnEmbal, Global.Dados.Param.Geral.DigitsValor);
                    AlterarValorTxt(txtValorTotal, vlrTotal, Global.Dados.Param.Geral.DigitsValor);
                    AlterarValorTxt(txtValorLiquido, vlrLiquido, Global.Dados.Param.Geral.DigitsValor);
                    AlterarValorTxt(txtBaseICMS, vlrBaseICMS, Global.Dados.Param.Geral.DigitsValor);
                    #region :: Fast 2022 - Novo Calculo Entrada
                    AlterarValorTxt(txtValorTotalCaixa, vlrTotalCaixa, Global.Dados.Param.Geral.DigitsValor);
                    #endregion

                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, which leaves the steps after it unrun and the form
                // with partly refreshed values.
                Global.Log.Save(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Zeroes the previous and current tax code and reduction percentage held in Tributacao.
        /// </summary>
        private void InicializaTributacao()
        {
            Tributacao.CodTributacaoAnterior = 0;
            Tributacao.CodTributacaoAtual = 0;
            Tributacao.PercentualReducaoAnterior = 0;
            Tributacao.PercentualReducaoAtual = 0;
        }
        /// <summary>
        /// Opens the statistics dialog only when a barcode is entered and a product name is shown;
        /// the using block disposes it once closed.
        /// </summary>
        private void ExibirEstatistica()
        {
            if (txtCodBarra.Text != "" && lblProduto.Text != "")
            {
                using (frmEstatisticas _form = new frmEstatisticas(Global.Dados.db, Global.Dados.dbu, txtCodBarra.Text, Global.Dados.Param.Compras.IdCdTipoEstoque))
                {
                    _form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Reads the key from msg.WParam: F3 confirms and F4 cancels, both consuming the key, but
        /// F4 is passed on when status_tela is 'C'.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.WParam.ToInt32() == (int)Keys.F4)
            {
                if (status_tela != 'C')
                {
                    btnCancelar_Click(this, new EventArgs());
                    return true;
                }
            }
            if (msg.WParam.ToInt32() == (int)Keys.F3)
            {
                btnConfirmar_Click(this, new EventArgs());
                return true;
            }
            // F6 shows statistics without returning true, so the key still reaches the base
            // handling.
            if (msg.WParam.ToInt32() == (int)Keys.F6)
            {
                ExibirEstatistica();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
