using System;
using System.Windows.Forms;
using System.ComponentModel;
using Draberix.Class;
using Draberix.Dialog;
using Draberix.Solus;

namespace VELRIVEX
{
    public partial class mdfEntradaItens : BaseMdf
    {

        #region "Métodos e funções de evento"

        /// <summary>
        /// Ao confirmar um item deverá ter no'mínimo um produto e a quantidade informada
        /// </summary>
        private void btnConfirmar_Click(object sender, System.EventArgs e)
        {
            // Status 'C' skips every check below and closes without setting blnConfirmouItem, so
            // nothing entered is kept as confirmed.
            if (status_tela != 'C')
            {
                // A product counts as chosen only when both the barcode field and the product
                // label are non-empty; either one alone is rejected.
                if (txtCodBarra.Text != "" && lblProduto.Text != "")
                {
                    decimal decVlrUnCaixa = ConvertValue.ToDecimal(txtVlrUnCaixa.Text);
                    decimal decVlrPrecoVenda = ConvertValue.ToDecimal(txtVlrPrecoVenda.Text);
                    decimal decQtdeCaixa = ConvertValue.ToDecimal(txtQtde.Text);
                    decimal decQtdeEmbal = ConvertValue.ToDecimal(txtQtdeEmbalagem.Text);
                    // valida se a margem bruta esta habilitada
                    if (txtPercMargemBruta.Enabled)
                    {
                        // With gross margin enabled, all four values must be non-zero to confirm
                        // directly. A blank or unparsable field converts to zero here and so
                        // blocks confirmation.
                        if (decVlrUnCaixa != 0 && decVlrPrecoVenda != 0 && decQtdeCaixa != 0 && decQtdeEmbal != 0)
                        {
                            // QtdeEmbalAnterior is saved before closing on every confirming path,
                            // so the package quantity accepted last is kept as the previous value.
                            QtdeEmbalAnterior = ConvertValue.ToDecimal(txtQtdeEmbalagem.Text);
                            blnConfirmouItem = true;
                            Close();
                        }
                        else
                        {
                            // The caller decides how zero values are treated: a "Cotacao" caller
                            // confirms even with zeros, and any other caller gets a warning.
                            switch (strQuemChamou)
                            {
                                case "Cotacao":
                                    QtdeEmbalAnterior = ConvertValue.ToDecimal(txtQtdeEmbalagem.Text);
                                    blnConfirmouItem = true;
                                    Close();
                                    break;
                                default:
                                    string strCampo = "";
                                    string msg = "O campo \" {0} \" está com valor igual a zero (0).\nFavor verificar.";

                                    // Only the first zero field in this order is reported and
                                    // focused (box price, sale price, box quantity, package
                                    // quantity). A second zero shows up only on the next attempt.
                                    if (decVlrUnCaixa == 0)
                                    {
                                        strCampo = "Valor Unitário da Embalagem";
                                        Msg.Warning(string.Format(msg, strCampo));
                                        txtVlrUnCaixa.Select();
                                        txtVlrUnCaixa.SelectAll();

                                    }
                                    else if (decVlrPrecoVenda == 0)
                                    {
                                        strCampo = "Preço de Venda";
                                        Msg.Warning(string.Format(msg, strCampo));
                                        txtVlrPrecoVenda.Select();
                                        txtVlrPrecoVenda.SelectAll();

                                    }
                                    else if (decQtdeCaixa == 0)
                                    {
                                        strCampo = "Qtde (Caixa)";
                                        Msg.Warning(string.Format(msg, strCampo));
                                        txtQtde.Select();
                                        txtQtde.SelectAll();

                                    }
                                    else if (decQtdeEmbal == 0)
                                    {
                                        strCampo = "Qtde. Embal.";
                                        Msg.Warning(string.Format(msg, strCampo));
                                        txtQtdeEmbalagem.Select();
                                        txtQtdeEmbalagem.SelectAll();

                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // With margin disabled, only a "PedCmp" caller needs a box price. Every
                        // other caller confirms whatever the values are.
                        if (strQuemChamou == "PedCmp" && decVlrUnCaixa == 0)
                        {
                            Msg.Warning("O valor da caixa não foi preenchido. Favor verificar!");
                        }
                        else
                        {
                            QtdeEmbalAnterior = ConvertValue.ToDecimal(txtQtdeEmbalagem.Text);
                            blnConfirmouItem = true;
                            Close();
                        }
                    }
                }
                else
                {
                    Msg.Warning("Escolha um produto antes de confirmar");

                }
            }
            else
            {
                Close();
            }
        }


        /// <summary>
        /// Seleciona o percentual de margem bruta ao entrar na aba de preço de venda.
        /// </summary>
        private void tcPrecoVenda_Enter(object sender, System.EventArgs e)
        {
            txtPercMargemBruta.Select();
            txtPercMargemBruta.SelectAll();
        }

        /// <summary>
        /// Codigo de Tributacao - Reducao de Base de Calculo -->
        /// Dispara o evento quando foi alterado o conteudo do codigo de tributacao (icms).
        /// </summary>
        private void txtReducao_Leave(object sender, System.EventArgs e)
        {
            // Tributacao is updated only outside loading, so filling the fields while the screen
            // loads does not count as a change to the tax reduction.
            LeaveGenerico(sender, e);
            if (!blnCarregando)
            {
                Tributacao.PercentualReducaoAtual = ConvertValue.ToDecimal(txtReducao.Text);
            }
        }

        /// <summary>
        /// Consulta a quantidade ja atendida do item de uma bonificação
        /// O metodo chama a consulta passando como parametros também o número da nota e o ID da bonificação para obter o valor de qtde que ja foram atendidos de uma bonificação 
        /// através de uma nota que não seja a atual.
        /// Isso se faz necessário qnd a mesma bonificação foi atendida por mais de uma nota
        /// </summary>
        private decimal ConsultaQtdeTotalBonificada(int aBonificacoes, int aBonificacoes_Itens, int aIDEnf)
        {
            // The note id is excluded so that quantities already recorded for this same note are
            // not counted twice. The caller adds those from the in-memory list instead.
            string strSql = "SELECT SUM(BP.QTDE) AS QTDE FROM "
                            + " BONIFICACOES_PROD BP "
                            + " INNER JOIN BONIFICACOES_ITENS BI ON(BI.IDBONIFICACOES_ITENS = BP.IDBONIFICACOES_ITENS) "
                            + " INNER JOIN BONIFICACOES B ON(B.IDBONIFICACOES = BI.IDBONIFICACOES) "
                            + " WHERE B.IDBONIFICACOES = " + aBonificacoes.ToString()
                            + " AND BP.IDBONIFICACOES_ITENS = " + aBonificacoes_Itens.ToString()
                            + " AND BP.IDENF <> " + aIDEnf.ToString();

            // If no row matches, SUM returns NULL; the result then rests on how ToDecimal converts
            // that value.
            return Global.Dados.db.SQL(strSql).ToDecimal();

        }

        private void btnBonificar_Click(object sender, System.EventArgs e)
        {
            int aCod_Bnf_Itens = 0;
            int aIDEnf = 0;

            // The total built below is kept only in this local variable and is not used after the
            // method returns.
            decimal aQtdeTotalBonificada = 0;


            if (blnUsaBonificacao)
            {
                decimal decValorTotal = ConvertValue.ToDecimal(txtValorTotal.Text);

                //Verifica se o produto ja foi usado em uma entrada 
                //Isso se faz necessário pois antes de confirmar a tela(txtQtdeEmbalagem.leave) pode ser chamado o botão de bonificar
                //e assim atualizaria os valores quem não s corretos

                foreach (cls_Bonificacoes_Prod item in ItensBonificacao_Prod)
                {
                    // Only the first bonus record with the same trimmed barcode is used; later
                    // matches are ignored.
                    if (item.CodBarra == txtCodBarra.Text.Trim())
                    {
                        aCod_Bnf_Itens = item.IDBonificacoes_Itens;
                        aIDEnf = item.IDEnf;
                        break;
                    }
                }

                //So efetua a troca se ja ouver lançado uma vez o produto, caso contrario ira trocar pela quantidade já usada na edição do mesmo
                if (aCod_Bnf_Itens != 0)
                {
                    aQtdeTotalBonificada = ConsultaQtdeTotalBonificada(intIDBonificacoes, aCod_Bnf_Itens, aIDEnf);

                    foreach (cls_Bonificacoes_Prod item in ItensBonificacao_Prod)
                    {
                        if (item.IDBonificacoes_Itens == aCod_Bnf_Itens)
                        {
                            // Example: 10 units bonified on other notes plus two in-memory records
                            // of 3 and 2 gives a total of 15.
                            aQtdeTotalBonificada += item.Qtde;
                        }
                    }
                }
            }
            else
            {
                Msg.Warning("Esta nota não utiliza Bonificação.");
            }
        }

        /// <summary>
        /// Ao pressionar Enter passa para o campo de quantidade.
        /// </summary>
        private void txtCodigoFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtQtde.Select();
                txtQtde.SelectAll();
            }
        }


        /// <summary>
        /// Método para realizar a alteração do código do produto no fornecedor.
        /// Ao alterar atribui o código selecionado para todas as variáveis.
        /// </summary>
        private void btnAlterarCodProdForn_Click(object sender, System.EventArgs e)
        {
            // Both a product and a supplier code are required; the else branch reports the missing
            // product before the missing code.
            if (!String.IsNullOrEmpty(txtCodigoFornecedor.Text) && !String.IsNullOrEmpty(this.lblProduto.Text))
            {
                using (mdlCodProdForn mdl = new mdlCodProdForn())
                {
                    mdl.CodProdForn = this.strCodProdForn;
                    mdl.ShowDialog();

                    if (mdl.blnConfirmou)
                    {
                        // The update targets the PRODFORN row for this barcode and supplier. The
                        // field and strCodProdForn change only after the statement has run.
                        string strSqlAlterar = "UPDATE PRODFORN SET CODPRODFORN = " + Global.Dados.dbu.QuotedStr(mdl.CodProdForn)
                                            + " WHERE CODBARRA = " + Global.Dados.dbu.QuotedStr(this.txtCodBarra.Text.Trim())
                                            + " AND CODFORN = " + Global.Dados.dbu.QuotedStr(this.strCodForn) + ";";

                        Global.Dados.db.ToModify(strSqlAlterar);
                        txtCodigoFornecedor.Text = mdl.CodProdForn;
                        strCodProdForn = mdl.CodProdForn;
                    }
                }
            }
            else
            {
                if (String.IsNullOrEmpty(lblProduto.Text))
                {
                    Msg.Warning("Selecione primeiro um produto!");
                }
                else if (String.IsNullOrEmpty(txtCodigoFornecedor.Text))
                {
                    Msg.Warning("Código de produto no fornecedor inválido ou inexistênte. Favor verificar!");
                }
            }
        }

        /// <summary>
        /// Método responsável por fazer a pesquisa do codigo do produto no fornecedor.
        /// Retorna o código da tabela PRODFORN 
        /// Logo após este método ser executado, compara o resultado retornado do método.
        /// </summary>
        private string PesquisaCodProdForn(string aCodigoNoFornecedor)
        {
            // Returns the code itself when it exists for this supplier. Callers take an empty
            // result to mean "not yet registered".
            return Global.Dados.db.SQL("SELECT CODPRODFORN FROM PRODFORN WHERE CODPRODFORN = " + Global.Dados.dbu.QuotedStr(aCodigoNoFornecedor) + " AND CODFORN = " + Global.Dados.dbu.QuotedStr(strCodForn)).ToString();
        }

        /// <summary>
        /// Inclui/Atualiza a tabela PRODFORN.
        /// </summary>
        private void IncluirProdForn()
        {
            string strCodProdFornCadastrado = PesquisaCodProdForn(txtCodigoFornecedor.Text.Trim());

            //Verifica se esta na lista de códigos que estão presentes na NF e mostra o alert.
            if (String.IsNullOrEmpty(strCodProdFornCadastrado.Trim()))
            {
                bool blnForaDaLista = true;

                //Verifica a lista de códigos do fornecedor para verificar se o produto pertence a NF atual.
                foreach (var itemLista in _CodigosProdutosFornecedores)
                {
                    if (itemLista == txtCodigoFornecedor.Text.Trim())
                    {
                        blnForaDaLista = false;
                        break;
                    }
                }

                if (blnForaDaLista)
                {
                    // A new, unused code is only held in memory here; PRODFORN is written
                    // elsewhere.
                    if (!String.IsNullOrEmpty(txtCodigoFornecedor.Text))
                    {
                        strCodProdForn = txtCodigoFornecedor.Text.Trim();
                    }
                    else
                    {
                        // An empty field means the user cleared the code. Clearing it sets it to
                        // NULL in the database only after confirmation; otherwise the previous
                        // code is put back.
                        if (Msg.Question("Confirma remover o código do produto no fornecedor?"))
                        {
                            string strSqlAlterar = "UPDATE PRODFORN SET CODPRODFORN = NULL WHERE CODBARRA = " + Global.Dados.dbu.QuotedStr(txtCodBarra.Text)
                            + " AND CODFORN = " + Global.Dados.dbu.QuotedStr(strCodForn) + ";";
                            Global.Dados.db.ToModify(strSqlAlterar);
                            strCodProdForn = string.Empty;
                            Msg.Warning("Operação realizada com sucesso!");
                        }
                        else
                        {
                            txtCodigoFornecedor.Text = strCodProdForn;
                        }
                    }
                }
                else
                {
                    strCodProdForn = string.Empty;
                    txtCodigoFornecedor.Text = string.Empty;
                    Msg.Warning("Código do produto no fornecedor disponível mas, está sendo utilizado por outro produto nesta nota. Favor verificar!");
                    txtCodigoFornecedor.Select();
                    txtCodigoFornecedor.SelectAll();
                }

            }
            else
            {
                // The code already exists for this supplier. It is rejected unless it is the code
                // this item already had.
                if (strCodProdFornCadastrado != strCodProdForn)
                {
                    strCodProdForn = string.Empty;
                    txtCodigoFornecedor.Text = string.Empty;
                    Msg.Warning("Código do produto no fornecedor já existente. Favor verificar!");
                    txtCodigoFornecedor.Select();
                    txtCodigoFornecedor.SelectAll();
                }
            }
        }

        /// <summary>
        /// Realiza uma pesquisa quando o tirar o foco do campo.
        /// </summary>
        private void txtCodigoFornecedor_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);

            //Se não for uma edição e o campo estiver preenchido.
            if (String.IsNullOrEmpty(lblProduto.Text.Trim()))
            {
                if (!String.IsNullOrEmpty(txtCodigoFornecedor.Text))
                {
                    string codigoBarrasFornecedor = Global.Dados.db.SQL("SELECT CODBARRA FROM PRODFORN WHERE CODPRODFORN = " + Global.Dados.dbu.QuotedStr(txtCodigoFornecedor.Text.Trim()) + " AND CODFORN = " + Global.Dados.dbu.QuotedStr(strCodForn)).ToString();

                    if (!String.IsNullOrEmpty(codigoBarrasFornecedor))
                    {
                        // The handler is detached while AddProduto runs, so that a focus change it
                        // causes cannot run this same Leave logic again.
                        this.txtCodigoFornecedor.Leave -= new System.EventHandler(this.txtCodigoFornecedor_Leave);
                        this.AddProduto(codigoBarrasFornecedor.Trim());
                        this.txtCodigoFornecedor.Leave += new System.EventHandler(this.txtCodigoFornecedor_Leave);

                        // The supplier code is kept only when the product was found through it.
                        this.strCodProdForn = this.txtCodigoFornecedor.Text;
                    }
                    else
                    {
                        //Significa que não encontrou nenhum produto.
                        Msg.Warning("Produto não encontrado para  este fornecedor!");
                        this.txtCodigoFornecedor.Text = "";
                        txtCodigoFornecedor.Select();
                    }
                }
            }
            else
            {
                //Se for inclusão/alteração.
                IncluirProdForn();
            }
        }

        /// <summary>
        /// Evita a seleção ao apertar o enter
        /// </summary>
        private void txtCodBarra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter as handled stops the keypress from reaching the text box.
            if (e.KeyChar == System.Convert.ToChar(Keys.Return))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Evita a seleção ao apertar o enter
        /// </summary>
        private void txtCodigoFornecedor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == System.Convert.ToChar(Keys.Return))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Atualiza o percentual de redução atual ao alterar o campo.
        /// </summary>
        private void txtReducao_TextChanged(object sender, System.EventArgs e)
        {
            if (!blnCarregando)
            {
                Tributacao.PercentualReducaoAtual = Draberix.Class.ConvertValue.ToDecimal(txtReducao.Text);
                TextChangedGenerico(sender, e);
            }
        }

        /// <summary>
        /// Ao pressionar Enter passa para o campo de preço de venda.
        /// </summary>
        private void txtPercMargemBruta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                txtVlrPrecoVenda.Select();
                txtVlrPrecoVenda.SelectAll();
            }
        }

        /// <summary>
        /// If no product is created, iCodProd stays 0 and the query for code 0 decides what appears
        /// in the barcode field.
        /// </summary>
        private void btnCriaProduto_Click(object sender, EventArgs e)
        {
            int iCodProd = 0;
            CadProdutos.Incluir(out iCodProd);
            txtCodBarra.Text = Global.Dados.db.SQL("select codbarra from cdprodutos where codprod = " + iCodProd.ToString()).ToString();
        }

        private void cbTrazerProdutosFornecedor_CheckedChanged(object sender, EventArgs e)
        {
            txtCodBarra.Select();
        }

        private void mdfEntradaItens_Closing(object sender, CancelEventArgs e)
        {
            // The checkbox state is saved on closing so it can be restored the next time the
            // dialog opens.
            Reg.Write("trzProdForn", cbTrazerProdutosFornecedor.Checked);
        }



        /// <summary>
        /// Confirma o cancelamento da tela - 
        /// Insert
        /// 	Item Inserido
        /// Update
        /// 	Item Alterado
        /// </summary>
        private void btnCancelar_Click(object sender, System.EventArgs e)
        {
            string strTexto = blnIncluindo ? "Deseja cancelar a inclusão do Item?" : "Deseja cancelar a alteração do Item?";
            bool blnConfirma = System.Windows.Forms.MessageBox.Show(strTexto, "Confirmação", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;

            if (blnConfirma)
            {
                Close();
            }
        }

        /// <summary>
        /// Handle the btnCancelar MouseEnter event to Save the Current Status and set to Busca
        /// </summary>
        private void btnCancelar_MouseEnter(object sender, System.EventArgs e)
        {
            // Status is set to 'B' while the pointer is over Cancel and restored on leave, so
            // leaving a field with the pointer there does not run edit-mode logic.
            status_final = _Status;
            _Status = 'B';
        }

        /// <summary>
        /// Handle the btnCancelar MouseLeave event to Restore the Status
        /// </summary>
        private void btnCancelar_MouseLeave(object sender, System.EventArgs e)
        {
            // Restoring relies on MouseEnter having run first; status_final is reset to 'B'
            // afterwards.
            _Status = status_final;
            status_final = 'B';
        }
        #endregion

        #region "procedimentos e funções Friend"
        private void lblProduto_TextChanged(System.Object sender, System.EventArgs e)
        {
            if (lblProduto.Text == "")
                lblUnidade.Text = "";
        }


        /// <summary>
        /// Evento ao sair do campo de Qtde da caixa do produto.
        /// </summary>
        private void txtQtde_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            decimal dQuant = ConvertValue.ToDecimal(txtQtde.Text);
            // Any fractional part is rejected when the product does not allow fractions. Example:
            // 2.5 leaves 0.5, so the field is reset to 0.
            if ((dQuant - decimal.Truncate(dQuant) > 0) && !blnPermiteFracionar)
            {
                txtQtde.Select();
                txtQtde.SelectAll();
                Msg.Warning("O produto atual não permite fracionamento da qtde");
                // The quantity is set to zero rather than rounded, so the user has to enter it
                // again.
                txtQtde.Text = "0";
                FNC.FormataNumero(txtQtde, Global.Dados.Param.Geral.DigitsQtde, true);
            }
        }
        /// <summary>
        /// Evento ao sair do campo de Qtde tamanho da embalagem do produto.
        /// </summary>
        private void txtQtdeEmbalagem_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            decimal dQuant = ConvertValue.ToDecimal(txtQtdeEmbalagem.Text);
            if ((dQuant - decimal.Truncate(dQuant) > 0) && !blnPermiteFracionar)
            {
                txtQtdeEmbalagem.Select();
                txtQtdeEmbalagem.SelectAll();
                Msg.Warning("O produto atual não permite fracionamento da qtde");
                txtQtdeEmbalagem.Text = "0";
                FNC.FormataNumero(txtQtdeEmbalagem, Global.Dados.Param.Geral.DigitsQtde, true);
            }
        }

        private void txtPercMargemBruta_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            Calcula_VlrPrecoVenda(txtVlrPrecoVenda);

        }

        private void txtVlrUnCaixa_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            // The sale price is recalculated here only when the box price is zero.
            if (ConvertValue.ToDecimal(txtVlrUnCaixa.Text.Trim()) == 0)
            {
                Calcula_VlrPrecoVenda(txtVlrPrecoVenda);
            }
        }

        #endregion

        #region "procedimentos e funções privadas"

        /// <summary>
        /// Botao para efetuar pesquisa de aliquotas no sistema.
        /// </summary>
        private void btnPesqAliquota_Click(object sender, EventArgs e)
        {
            int Codigo = -1;
            using (Draberix.Forms.AdvancedQuery aqy = new Draberix.Forms.AdvancedQuery(Global.Dados.db, this.Name, "PesquisaAliquota"))
            {
                aqy.Sql = "SELECT CODALIQ, DESCRCAD FROM CDALIQUOTA";
                aqy.AddColumn("Código", "CODALIQ", 60, HorizontalAlignment.Right);
                aqy.AddColumn("Descrição", "DESCRCAD", 230);

                if (aqy.Confirmed())
                {
                    // Repaints the form after the query dialog closes and before the lookup runs.
                    this.Update();
                    // A missing or non-numeric selection becomes -1, and anything not above zero
                    // leaves the field unchanged.
                    Codigo = aqy.ID != null ? ConvertValue.ToInt(aqy.ID.ToString()) : -1;
                }

            }

            if (Codigo > 0)
            {
                this.txtCodAliquota.Text = Codigo.ToString();
                PesquisaAliquota();
            }
        }

        /// <summary>
        /// Efetua a pesquisa no campo de aliquota.
        /// </summary>
        private void txtCodAliquota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                // Enter on an empty code opens the search; otherwise Tab moves focus on, and that
                // runs the Leave lookup.
                if (txtCodAliquota.Text == "")
                    btnPesqAliquota_Click(sender, new EventArgs());
                else
                    SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Verifica se o campo foi modifiacado e se a aliquota existe.
        /// </summary>
        private void txtCodAliquota_Leave(object sender, EventArgs e)
        {
            LeaveGenerico(sender, e);
            // The lookup runs only for text the user changed. Modified is reset first so that a
            // second Leave does not repeat it.
            if (txtCodAliquota.Text != "" & txtCodAliquota.Modified == true)
            {
                txtCodAliquota.Modified = false;
                PesquisaAliquota();
            }
        }

        /// <summary>
        /// Limpa a descrição da aliquota quando o campo for alterado.
        /// </summary>
        private void txtCodAliquota_TextChanged(object sender, EventArgs e)
        {
            // Clearing the description on every edit makes lblDescrAliquota_TextChanged run, which
            // may start a full recalculation.
            lblDescrAliquota.Text = "";
        }

        /// <summary>
        /// Recalcula os valores atribuidos ao item da NF caso a descrição da aliquota seja alterada.
        /// </summary>
        private void lblDescrAliquota_TextChanged(object sender, EventArgs e)
        {
            // Full recalculation is skipped while loading, or when blnCalculaTudo is off.
            if (blnCalculaTudo && !blnCarregando)
            {
                CalculaTudo();
            }
        }

        #endregion
    }
}
