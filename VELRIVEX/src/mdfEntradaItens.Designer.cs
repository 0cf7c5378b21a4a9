using System.Drawing;
using System.Windows.Forms;
using enmDominioControle = Draberix.Controls.Constantes.enmDominioControle;

namespace VELRIVEX
{
    public partial class mdfEntradaItens : BaseMdf
    {
        /// <summary>
        /// Each percent and value pair shares one Leave handler; txtCodAliquota reuses
        /// txtCodTributacao_KeyPress.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdfEntradaItens));
            tbItens = new TabPage();
            lblDescrAliquota = new Label();
            btnPesqAliquota = new Button();
            txtCodAliquota = new TextNF();
            label23 = new Label();
            btnAlterarCodProdForn = new Button();
            txtValorTotalCaixa = new TextNF();
            label16 = new Label();
            txtEstoqueMinimo = new TextNF();
            label18 = new Label();
            txtEstoqueIdeal = new TextNF();
            lblUnidade = new Label();
            label17 = new Label();
            cbTrazerProdutosFornecedor = new CheckBox();
            btnCriaProduto = new Button();
            txtCustoTotal = new TextNF();
            label14 = new Label();
            label10 = new Label();
            txtValorICMSNF = new TextNF();
            label8 = new Label();
            label6 = new Label();
            txtCodigoFornecedor = new TextNF();
            btnBonificar = new Button();
            txtValorBonificado = new TextNF();
            txtVlrDespFixas = new TextNF();
            txtPercDespFixas = new TextNF();
            lblDespFixas = new Label();
            txtDiferencaICMSDeb = new TextNF();
            lblDifICMSDeb = new Label();
            txtEstoqueAtual = new TextNF();
            lblEstoqueCadastroAtual = new Label();
            txtPrecoCustoAtual = new TextNF();
            lblPrecoCustoAtual = new Label();
            txtMargemLiquida = new TextNF();
            lblMargemLiquida = new Label();
            txtVlrPrecoEfetivo = new TextNF();
            lblPrecoEfetivo = new Label();
            txtVlrDespVariaveis = new TextNF();
            txtPercDespVariaveis = new TextNF();
            lblDespIndiretas = new Label();
            txtVlrCofins = new TextNF();
            txtPercCofins = new TextNF();
            lblCofins = new Label();
            txtVlrPIS = new TextNF();
            txtPercPIS = new TextNF();
            lblPIS = new Label();
            txtVlrICMSDebito = new TextNF();
            txtPercICMSDebito = new TextNF();
            lblICMSDebito = new Label();
            txtVlrPrecoVenda = new TextNF();
            lblPrecoVenda = new Label();
            txtVlrMargemBruta = new TextNF();
            txtPercMargemBruta = new TextNF();
            lblMargemBruta = new Label();
            txtMargemParametro = new TextNF();
            lblMargemParametro = new Label();
            txtPrecoVendaAtual = new TextNF();
            txtMargemAtual = new TextNF();
            txtCustoReal = new TextNF();
            txtCustoProduto = new TextNF();
            txtVlrDespAces = new TextNF();
            txtPercDespAces = new TextNF();
            txtVlrDespFinanceiro = new TextNF();
            txtPercDespFinanceiro = new TextNF();
            txtVlrSeguro = new TextNF();
            txtPercSeguro = new TextNF();
            txtVlrIPI = new TextNF();
            txtPercIPI = new TextNF();
            txtVlrFrete = new TextNF();
            txtPercFrete = new TextNF();
            txtVlrSubstituicao = new TextNF();
            txtPercSubstituicao = new TextNF();
            lblPrecoVendaAtual = new Label();
            lblMargemAtual = new Label();
            lblCustoReal = new Label();
            lblCustoProduto = new Label();
            lblDespAcessorias = new Label();
            lblDespFinanceiro = new Label();
            lblSeguro = new Label();
            lblIPI = new Label();
            lblFrete = new Label();
            lblSubstituicao = new Label();
            label21 = new Label();
            txtValorICMSCredito = new TextNF();
            label20 = new Label();
            txtPercICMSCredito = new TextNF();
            txtBaseICMS = new TextNF();
            label19 = new Label();
            txtReducao = new TextNF();
            txtValorLiquido = new TextNF();
            label13 = new Label();
            txtValorTotal = new TextNF();
            label12 = new Label();
            txtValorDesconto = new TextNF();
            label11 = new Label();
            txtPercDesconto = new TextNF();
            txtVlrUnEmbal = new TextNF();
            txtQtdeTotal = new TextNF();
            btnPesqTributacao = new Button();
            label15 = new Label();
            lblDescrTributacao = new Label();
            txtCodTributacao = new TextNF();
            label9 = new Label();
            label7 = new Label();
            label5 = new Label();
            label3 = new Label();
            txtQtdeEmbalagem = new TextNF();
            label2 = new Label();
            txtVlrUnCaixa = new TextNF();
            label1 = new Label();
            txtQtde = new TextNF();
            lblProduto = new Label();
            btnPesqProduto = new Button();
            label4 = new Label();
            txtCodBarra = new TextNF();
            label22 = new Label();
            tcEditor.SuspendLayout();
            tbItens.SuspendLayout();
            SuspendLayout();
            //
            // tcEditor
            //
            tcEditor.Controls.Add(tbItens);
            tcEditor.Size = new System.Drawing.Size(713, 516);
            tcEditor.TabIndex = 0;
            //
            // btnConfirmar
            //
            btnConfirmar.Location = new System.Drawing.Point(509, 527);
            btnConfirmar.TabIndex = 1;
            btnConfirmar.Text = "Confirmar F3";
            Hints.SetToolTip(btnConfirmar, "Confirmar");
            btnConfirmar.Click += btnConfirmar_Click;
            //
            // btnCancelar
            //
            btnCancelar.Location = new System.Drawing.Point(617, 527);
            btnCancelar.TabIndex = 2;
            btnCancelar.Text = "Cancelar F4";
            Hints.SetToolTip(btnCancelar, "Cancelar");
            btnCancelar.MouseLeave += btnCancelar_MouseLeave;
            btnCancelar.Click += btnCancelar_Click;
            btnCancelar.MouseEnter += btnCancelar_MouseEnter;
            //
            // tbItens
            //
            tbItens.BorderStyle = BorderStyle.Fixed3D;
            tbItens.Controls.Add(lblDescrAliquota);
            tbItens.Controls.Add(btnPesqAliquota);
            tbItens.Controls.Add(txtCodAliquota);
            tbItens.Controls.Add(label23);
            tbItens.Controls.Add(btnAlterarCodProdForn);
            tbItens.Controls.Add(txtValorTotalCaixa);
            tbItens.Controls.Add(label16);
            tbItens.Controls.Add(txtEstoqueMinimo);
            tbItens.Controls.Add(label18);
            tbItens.Controls.Add(txtEstoqueIdeal);
            tbItens.Controls.Add(lblUnidade);
            tbItens.Controls.Add(label17);
            tbItens.Controls.Add(cbTrazerProdutosFornecedor);
            tbItens.Controls.Add(btnCriaProduto);
            tbItens.Controls.Add(txtCustoTotal);
            tbItens.Controls.Add(label14);
            tbItens.Controls.Add(label10);
            tbItens.Controls.Add(txtValorICMSNF);
            tbItens.Controls.Add(label8);
            tbItens.Controls.Add(label6);
            tbItens.Controls.Add(txtCodigoFornecedor);
            tbItens.Controls.Add(btnBonificar);
            tbItens.Controls.Add(txtValorBonificado);
            tbItens.Controls.Add(txtVlrDespFixas);
            tbItens.Controls.Add(txtPercDespFixas);
            tbItens.Controls.Add(lblDespFixas);
            tbItens.Controls.Add(txtDiferencaICMSDeb);
            tbItens.Controls.Add(lblDifICMSDeb);
            tbItens.Controls.Add(txtEstoqueAtual);
            tbItens.Controls.Add(lblEstoqueCadastroAtual);
            tbItens.Controls.Add(txtPrecoCustoAtual);
            tbItens.Controls.Add(lblPrecoCustoAtual);
            tbItens.Controls.Add(txtMargemLiquida);
            tbItens.Controls.Add(lblMargemLiquida);
            tbItens.Controls.Add(txtVlrPrecoEfetivo);
            tbItens.Controls.Add(lblPrecoEfetivo);
            tbItens.Controls.Add(txtVlrDespVariaveis);
            tbItens.Controls.Add(txtPercDespVariaveis);
            tbItens.Controls.Add(lblDespIndiretas);
            tbItens.Controls.Add(txtVlrCofins);
            tbItens.Controls.Add(txtPercCofins);
            tbItens.Controls.Add(lblCofins);
            tbItens.Controls.Add(txtVlrPIS);
            tbItens.Controls.Add(txtPercPIS);
            tbItens.Controls.Add(lblPIS);
            tbItens.Controls.Add(txtVlrICMSDebito);
            tbItens.Controls.Add(txtPercICMSDebito);
            tbItens.Controls.Add(lblICMSDebito);
            tbItens.Controls.Add(txtVlrPrecoVenda);
            tbItens.Controls.Add(lblPrecoVenda);
            tbItens.Controls.Add(txtVlrMargemBruta);
            tbItens.Controls.Add(txtPercMargemBruta);
            tbItens.Controls.Add(lblMargemBruta);
            tbItens.Controls.Add(txtMargemParametro);
            tbItens.Controls.Add(lblMargemParametro);
            tbItens.Controls.Add(txtPrecoVendaAtual);
            tbItens.Controls.Add(txtMargemAtual);
            tbItens.Controls.Add(txtCustoReal);
            tbItens.Controls.Add(txtCustoProduto);
            tbItens.Controls.Add(txtVlrDespAces);
            tbItens.Controls.Add(txtPercDespAces);
            tbItens.Controls.Add(txtVlrDespFinanceiro);
            tbItens.Controls.Add(txtPercDespFinanceiro);
            tbItens.Controls.Add(txtVlrSeguro);
            tbItens.Controls.Add(txtPercSeguro);
            tbItens.Controls.Add(txtVlrIPI);
            tbItens.Controls.Add(txtPercIPI);
            tbItens.Controls.Add(txtVlrFrete);
            tbItens.Controls.Add(txtPercFrete);
            tbItens.Controls.Add(txtVlrSubstituicao);
            tbItens.Controls.Add(txtPercSubstituicao);
            tbItens.Controls.Add(lblPrecoVendaAtual);
            tbItens.Controls.Add(lblMargemAtual);
            tbItens.Controls.Add(lblCustoReal);
            tbItens.Controls.Add(lblCustoProduto);
            tbItens.Controls.Add(lblDespAcessorias);
            tbItens.Controls.Add(lblDespFinanceiro);
            tbItens.Controls.Add(lblSeguro);
            tbItens.Controls.Add(lblIPI);
            tbItens.Controls.Add(lblFrete);
            tbItens.Controls.Add(lblSubstituicao);
            tbItens.Controls.Add(label21);
            tbItens.Controls.Add(txtValorICMSCredito);
            tbItens.Controls.Add(label20);
            tbItens.Controls.Add(txtPercICMSCredito);
            tbItens.Controls.Add(txtBaseICMS);
            tbItens.Controls.Add(label19);
            tbItens.Controls.Add(txtReducao);
            tbItens.Controls.Add(txtValorLiquido);
            tbItens.Controls.Add(label13);
            tbItens.Controls.Add(txtValorTotal);
            tbItens.Controls.Add(label12);
            tbItens.Controls.Add(txtValorDesconto);
            tbItens.Controls.Add(label11);
            tbItens.Controls.Add(txtPercDesconto);
            tbItens.Controls.Add(txtVlrUnEmbal);
            tbItens.Controls.Add(txtQtdeTotal);
            tbItens.Controls.Add(btnPesqTributacao);
            tbItens.Controls.Add(label15);
            tbItens.Controls.Add(lblDescrTributacao);
            tbItens.Controls.Add(txtCodTributacao);
            tbItens.Controls.Add(label9);
            tbItens.Controls.Add(label7);
            tbItens.Controls.Add(label5);
            tbItens.Controls.Add(label3);
            tbItens.Controls.Add(txtQtdeEmbalagem);
            tbItens.Controls.Add(label2);
            tbItens.Controls.Add(txtVlrUnCaixa);
            tbItens.Controls.Add(label1);
            tbItens.Controls.Add(txtQtde);
            tbItens.Controls.Add(lblProduto);
            tbItens.Controls.Add(btnPesqProduto);
            tbItens.Controls.Add(label4);
            tbItens.Controls.Add(txtCodBarra);
            tbItens.Controls.Add(label22);
            tbItens.Location = new System.Drawing.Point(4, 22);
            tbItens.Name = "tbItens";
            tbItens.Size = new System.Drawing.Size(705, 490);
            tbItens.TabIndex = 0;
            tbItens.Text = "Definição de Itens";
            //
            // lblDescrAliquota
            //
            lblDescrAliquota.BorderStyle = BorderStyle.Fixed3D;
            lblDescrAliquota.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblDescrAliquota.Location = new System.Drawing.Point(447, 44);
            lblDescrAliquota.Name = "lblDescrAliquota";
            lblDescrAliquota.Size = new System.Drawing.Size(253, 14);
            lblDescrAliquota.TabIndex = 13;
            lblDescrAliquota.TextChanged += lblDescrAliquota_TextChanged;
            //
            // btnPesqAliquota
            //
            btnPesqAliquota.ForeColor = Color.Transparent;
            btnPesqAliquota.Image = (Image)resources.GetObject("btnPesqAliquota.Image");
            btnPesqAliquota.Location = new System.Drawing.Point(409, 41);
            btnPesqAliquota.Name = "btnPesqAliquota";
            btnPesqAliquota.Size = new System.Drawing.Size(32, 23);
            btnPesqAliquota.TabIndex = 12;
            btnPesqAliquota.Click += btnPesqAliquota_Click;
            //
            // txtCodAliquota
            //
            txtCodAliquota.Dominio = enmDominioControle.nenhum;
            txtCodAliquota.Location = new System.Drawing.Point(377, 42);
            txtCodAliquota.MaxLength = 3;
            txtCodAliquota.Name = "txtCodAliquota";
            txtCodAliquota.Size = new System.Drawing.Size(32, 20);
            txtCodAliquota.TabIndex = 11;
            txtCodAliquota.Tag = "0";
            txtCodAliquota.TextAlign = HorizontalAlignment.Right;
            txtCodAliquota.Enter += EnterGenerico;
            txtCodAliquota.Leave += txtCodAliquota_Leave;
            txtCodAliquota.KeyPress += txtCodTributacao_KeyPress;
            txtCodAliquota.TextChanged += txtCodAliquota_TextChanged;
            txtCodAliquota.KeyDown += txtCodAliquota_KeyDown;
            //
            // label23
            //
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(325, 45);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(47, 13);
            label23.TabIndex = 10;
            label23.Text = "Alíquota";
            //
            // btnAlterarCodProdForn
            //
            btnAlterarCodProdForn.ForeColor = Color.Transparent;
            btnAlterarCodProdForn.ImageAlign = ContentAlignment.MiddleRight;
            btnAlterarCodProdForn.Location = new System.Drawing.Point(665, 16);
            btnAlterarCodProdForn.Name = "btnAlterarCodProdForn";
            btnAlterarCodProdForn.Size = new System.Drawing.Size(32, 23);
            btnAlterarCodProdForn.TabIndex = 8;
            btnAlterarCodProdForn.Click += btnAlterarCodProdForn_Click;
            //
            // txtValorTotalCaixa
            //
            txtValorTotalCaixa.Dominio = enmDominioControle.Valor;
            txtValorTotalCaixa.Enabled = false;
            txtValorTotalCaixa.Location = new System.Drawing.Point(513, 150);
            txtValorTotalCaixa.Name = "txtValorTotalCaixa";
            txtValorTotalCaixa.Size = new System.Drawing.Size(93, 20);
            txtValorTotalCaixa.TabIndex = 31;
            txtValorTotalCaixa.Tag = "2";
            txtValorTotalCaixa.TextAlign = HorizontalAlignment.Right;
            //
            // label16
            //
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(515, 134);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(81, 13);
            label16.TabIndex = 30;
            label16.Text = "Vlr Total (Caixa)";
            //
            // txtEstoqueMinimo
            //
            txtEstoqueMinimo.BackColor = SystemColors.Control;
            txtEstoqueMinimo.CharacterCasing = CharacterCasing.Upper;
            txtEstoqueMinimo.Dominio = enmDominioControle.Qtde;
            txtEstoqueMinimo.Enabled = false;
            txtEstoqueMinimo.Location = new System.Drawing.Point(236, 417);
            txtEstoqueMinimo.Name = "txtEstoqueMinimo";
            txtEstoqueMinimo.Size = new System.Drawing.Size(85, 20);
            txtEstoqueMinimo.TabIndex = 86;
            txtEstoqueMinimo.Tag = "3";
            txtEstoqueMinimo.TextAlign = HorizontalAlignment.Right;
            //
            // label18
            //
            label18.BackColor = Color.OldLace;
            label18.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            label18.Location = new System.Drawing.Point(3, 415);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(320, 23);
            label18.TabIndex = 85;
            label18.Text = "Estoque Mínimo";
            label18.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtEstoqueIdeal
            //
            txtEstoqueIdeal.BackColor = SystemColors.Control;
            txtEstoqueIdeal.CharacterCasing = CharacterCasing.Upper;
            txtEstoqueIdeal.Dominio = enmDominioControle.Qtde;
            txtEstoqueIdeal.Enabled = false;
            txtEstoqueIdeal.Location = new System.Drawing.Point(236, 394);
            txtEstoqueIdeal.Name = "txtEstoqueIdeal";
            txtEstoqueIdeal.Size = new System.Drawing.Size(85, 20);
            txtEstoqueIdeal.TabIndex = 84;
            txtEstoqueIdeal.Tag = "3";
            txtEstoqueIdeal.TextAlign = HorizontalAlignment.Right;
            //
            // lblUnidade
            //
            lblUnidade.BorderStyle = BorderStyle.Fixed3D;
            lblUnidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblUnidade.Location = new System.Drawing.Point(476, 22);
            lblUnidade.Name = "lblUnidade";
            lblUnidade.Size = new System.Drawing.Size(33, 14);
            lblUnidade.TabIndex = 6;
            lblUnidade.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label17
            //
            label17.BackColor = Color.OldLace;
            label17.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            label17.Location = new System.Drawing.Point(3, 392);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(320, 23);
            label17.TabIndex = 83;
            label17.Text = "Estoque Ideal";
            label17.TextAlign = ContentAlignment.MiddleLeft;
            //
            // cbTrazerProdutosFornecedor
            //
            cbTrazerProdutosFornecedor.Location = new System.Drawing.Point(4, 40);
            cbTrazerProdutosFornecedor.Name = "cbTrazerProdutosFornecedor";
            cbTrazerProdutosFornecedor.Size = new System.Drawing.Size(365, 24);
            cbTrazerProdutosFornecedor.TabIndex = 9;
            cbTrazerProdutosFornecedor.Text = "&Trazer produtos somente do fornecedor selecionado";
            cbTrazerProdutosFornecedor.CheckedChanged += cbTrazerProdutosFornecedor_CheckedChanged;
            //
            // btnCriaProduto
            //
            btnCriaProduto.Image = (Image)resources.GetObject("btnCriaProduto.Image");
            btnCriaProduto.Location = new System.Drawing.Point(154, 17);
            btnCriaProduto.Name = "btnCriaProduto";
            btnCriaProduto.Size = new System.Drawing.Size(32, 23);
            btnCriaProduto.TabIndex = 3;
            btnCriaProduto.Click += btnCriaProduto_Click;
            //
            // txtCustoTotal
            //
            txtCustoTotal.BackColor = SystemColors.Control;
            txtCustoTotal.CharacterCasing = CharacterCasing.Upper;
            txtCustoTotal.Dominio = enmDominioControle.Custo;
            txtCustoTotal.Enabled = false;
            txtCustoTotal.Location = new System.Drawing.Point(236, 277);
            txtCustoTotal.Name = "txtCustoTotal";
            txtCustoTotal.Size = new System.Drawing.Size(85, 20);
            txtCustoTotal.TabIndex = 74;
            txtCustoTotal.Tag = "5";
            txtCustoTotal.TextAlign = HorizontalAlignment.Right;
            //
            // label14
            //
            label14.BackColor = Color.DarkSeaGreen;
            label14.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            label14.Location = new System.Drawing.Point(3, 275);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(320, 23);
            label14.TabIndex = 73;
            label14.Text = "Custo Total                      R$";
            label14.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label10
            //
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(513, 174);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(67, 13);
            label10.TabIndex = 38;
            label10.Text = "Vlr Tot ICMS";
            //
            // txtValorICMSNF
            //
            txtValorICMSNF.Dominio = enmDominioControle.Valor;
            txtValorICMSNF.Enabled = false;
            txtValorICMSNF.Location = new System.Drawing.Point(513, 190);
            txtValorICMSNF.Name = "txtValorICMSNF";
            txtValorICMSNF.Size = new System.Drawing.Size(93, 20);
            txtValorICMSNF.TabIndex = 39;
            txtValorICMSNF.Tag = "2";
            txtValorICMSNF.TextAlign = HorizontalAlignment.Right;
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(512, 213);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(72, 13);
            label8.TabIndex = 46;
            label8.Text = "Vlr Bonificado";
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(510, 2);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(156, 13);
            label6.TabIndex = 5;
            label6.Text = "Cód. do Produto no Fornecedor";
            //
            // txtCodigoFornecedor
            //
            txtCodigoFornecedor.CharacterCasing = CharacterCasing.Upper;
            txtCodigoFornecedor.Dominio = enmDominioControle.nenhum;
            txtCodigoFornecedor.Location = new System.Drawing.Point(511, 18);
            txtCodigoFornecedor.Name = "txtCodigoFornecedor";
            txtCodigoFornecedor.Size = new System.Drawing.Size(154, 20);
            txtCodigoFornecedor.TabIndex = 7;
            txtCodigoFornecedor.Enter += EnterGenerico;
            txtCodigoFornecedor.Leave += txtCodigoFornecedor_Leave;
            txtCodigoFornecedor.KeyPress += txtCodigoFornecedor_KeyPress;
            txtCodigoFornecedor.KeyDown += txtCodigoFornecedor_KeyDown;
            //
            // btnBonificar
            //
            btnBonificar.ForeColor = Color.Black;
            btnBonificar.Location = new System.Drawing.Point(634, 228);
            btnBonificar.Name = "btnBonificar";
            btnBonificar.Size = new System.Drawing.Size(65, 23);
            btnBonificar.TabIndex = 48;
            btnBonificar.Text = "&Bonificar";
            btnBonificar.Click += btnBonificar_Click;
            //
            // txtValorBonificado
            //
            txtValorBonificado.Dominio = enmDominioControle.Valor;
            txtValorBonificado.Enabled = false;
            txtValorBonificado.Location = new System.Drawing.Point(513, 229);
            txtValorBonificado.Name = "txtValorBonificado";
            txtValorBonificado.Size = new System.Drawing.Size(121, 20);
            txtValorBonificado.TabIndex = 47;
            txtValorBonificado.Tag = "2";
            txtValorBonificado.TextAlign = HorizontalAlignment.Right;
            //
            // txtVlrDespFixas
            //
            txtVlrDespFixas.BackColor = SystemColors.Control;
            txtVlrDespFixas.CharacterCasing = CharacterCasing.Upper;
            txtVlrDespFixas.Dominio = enmDominioControle.Valor;
            txtVlrDespFixas.Enabled = false;
            txtVlrDespFixas.Location = new System.Drawing.Point(611, 324);
            txtVlrDespFixas.Name = "txtVlrDespFixas";
            txtVlrDespFixas.Size = new System.Drawing.Size(85, 20);
            txtVlrDespFixas.TabIndex = 101;
            txtVlrDespFixas.Tag = "2";
            txtVlrDespFixas.TextAlign = HorizontalAlignment.Right;
            txtVlrDespFixas.Enter += EnterGenericoDesativados;
            //
            // txtPercDespFixas
            //
            txtPercDespFixas.CharacterCasing = CharacterCasing.Upper;
            txtPercDespFixas.Dominio = enmDominioControle.Percentual;
            txtPercDespFixas.Location = new System.Drawing.Point(499, 324);
            txtPercDespFixas.Name = "txtPercDespFixas";
            txtPercDespFixas.Size = new System.Drawing.Size(85, 20);
            txtPercDespFixas.TabIndex = 100;
            txtPercDespFixas.Tag = "4";
            txtPercDespFixas.TextAlign = HorizontalAlignment.Right;
            txtPercDespFixas.Enter += EnterGenerico;
            txtPercDespFixas.Leave += LeaveGenerico;
            txtPercDespFixas.KeyPress += KeyPressGenerico;
            txtPercDespFixas.TextChanged += TextChangedGenerico;
            txtPercDespFixas.KeyDown += KeyDownGenerico;
            //
            // lblDespFixas
            //
            lblDespFixas.BackColor = Color.LightSalmon;
            lblDespFixas.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblDespFixas.Location = new System.Drawing.Point(326, 322);
            lblDespFixas.Name = "lblDespFixas";
            lblDespFixas.Size = new System.Drawing.Size(373, 24);
            lblDespFixas.TabIndex = 99;
            lblDespFixas.Text = "- Despesas Fixas                       % R$";
            lblDespFixas.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtDiferencaICMSDeb
            //
            txtDiferencaICMSDeb.BackColor = SystemColors.Control;
            txtDiferencaICMSDeb.CharacterCasing = CharacterCasing.Upper;
            txtDiferencaICMSDeb.Dominio = enmDominioControle.Valor;
            txtDiferencaICMSDeb.Enabled = false;
            txtDiferencaICMSDeb.Location = new System.Drawing.Point(611, 299);
            txtDiferencaICMSDeb.Name = "txtDiferencaICMSDeb";
            txtDiferencaICMSDeb.Size = new System.Drawing.Size(85, 20);
            txtDiferencaICMSDeb.TabIndex = 98;
            txtDiferencaICMSDeb.Tag = "2";
            txtDiferencaICMSDeb.TextAlign = HorizontalAlignment.Right;
            txtDiferencaICMSDeb.Enter += EnterGenericoDesativados;
            //
            // lblDifICMSDeb
            //
            lblDifICMSDeb.BackColor = Color.OldLace;
            lblDifICMSDeb.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblDifICMSDeb.Location = new System.Drawing.Point(326, 297);
            lblDifICMSDeb.Name = "lblDifICMSDeb";
            lblDifICMSDeb.Size = new System.Drawing.Size(373, 23);
            lblDifICMSDeb.TabIndex = 97;
            lblDifICMSDeb.Text = "Diferença ICMS Débito                    R$";
            lblDifICMSDeb.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtEstoqueAtual
            //
            txtEstoqueAtual.BackColor = SystemColors.Control;
            txtEstoqueAtual.CharacterCasing = CharacterCasing.Upper;
            txtEstoqueAtual.Dominio = enmDominioControle.Qtde;
            txtEstoqueAtual.Enabled = false;
            txtEstoqueAtual.Location = new System.Drawing.Point(236, 371);
            txtEstoqueAtual.Name = "txtEstoqueAtual";
            txtEstoqueAtual.Size = new System.Drawing.Size(85, 20);
            txtEstoqueAtual.TabIndex = 82;
            txtEstoqueAtual.Tag = "3";
            txtEstoqueAtual.TextAlign = HorizontalAlignment.Right;
            //
            // lblEstoqueCadastroAtual
            //
            lblEstoqueCadastroAtual.BackColor = Color.OldLace;
            lblEstoqueCadastroAtual.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblEstoqueCadastroAtual.Location = new System.Drawing.Point(3, 369);
            lblEstoqueCadastroAtual.Name = "lblEstoqueCadastroAtual";
            lblEstoqueCadastroAtual.Size = new System.Drawing.Size(320, 23);
            lblEstoqueCadastroAtual.TabIndex = 81;
            lblEstoqueCadastroAtual.Text = "Estoque Atual";
            lblEstoqueCadastroAtual.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtPrecoCustoAtual
            //
            txtPrecoCustoAtual.BackColor = SystemColors.Control;
            txtPrecoCustoAtual.CharacterCasing = CharacterCasing.Upper;
            txtPrecoCustoAtual.Dominio = enmDominioControle.Valor;
            txtPrecoCustoAtual.Enabled = false;
            txtPrecoCustoAtual.Location = new System.Drawing.Point(236, 324);
            txtPrecoCustoAtual.Name = "txtPrecoCustoAtual";
            txtPrecoCustoAtual.Size = new System.Drawing.Size(85, 20);
            txtPrecoCustoAtual.TabIndex = 78;
            txtPrecoCustoAtual.Tag = "2";
            txtPrecoCustoAtual.TextAlign = HorizontalAlignment.Right;
            //
            // lblPrecoCustoAtual
            //
            lblPrecoCustoAtual.BackColor = Color.OldLace;
            lblPrecoCustoAtual.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblPrecoCustoAtual.Location = new System.Drawing.Point(3, 323);
            lblPrecoCustoAtual.Name = "lblPrecoCustoAtual";
            lblPrecoCustoAtual.Size = new System.Drawing.Size(320, 23);
            lblPrecoCustoAtual.TabIndex = 77;
            lblPrecoCustoAtual.Text = "Preço de Custo Atual             R$";
            lblPrecoCustoAtual.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtMargemLiquida
            //
            txtMargemLiquida.BackColor = SystemColors.Control;
            txtMargemLiquida.CharacterCasing = CharacterCasing.Upper;
            txtMargemLiquida.Dominio = enmDominioControle.Percentual;
            txtMargemLiquida.Enabled = false;
            txtMargemLiquida.Location = new System.Drawing.Point(499, 440);
            txtMargemLiquida.Name = "txtMargemLiquida";
            txtMargemLiquida.Size = new System.Drawing.Size(85, 20);
            txtMargemLiquida.TabIndex = 114;
            txtMargemLiquida.Tag = "4";
            txtMargemLiquida.TextAlign = HorizontalAlignment.Right;
            txtMargemLiquida.Enter += EnterGenericoDesativados;
            //
            // lblMargemLiquida
            //
            lblMargemLiquida.BackColor = Color.SkyBlue;
            lblMargemLiquida.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblMargemLiquida.Location = new System.Drawing.Point(326, 439);
            lblMargemLiquida.Name = "lblMargemLiquida";
            lblMargemLiquida.Size = new System.Drawing.Size(373, 23);
            lblMargemLiquida.TabIndex = 113;
            lblMargemLiquida.Text = "Margem Líquida                         %";
            lblMargemLiquida.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtVlrPrecoEfetivo
            //
            txtVlrPrecoEfetivo.BackColor = SystemColors.Control;
            txtVlrPrecoEfetivo.CharacterCasing = CharacterCasing.Upper;
            txtVlrPrecoEfetivo.Dominio = enmDominioControle.Valor;
            txtVlrPrecoEfetivo.Enabled = false;
            txtVlrPrecoEfetivo.Location = new System.Drawing.Point(611, 415);
            txtVlrPrecoEfetivo.Name = "txtVlrPrecoEfetivo";
            txtVlrPrecoEfetivo.Size = new System.Drawing.Size(85, 20);
            txtVlrPrecoEfetivo.TabIndex = 112;
            txtVlrPrecoEfetivo.Tag = "2";
            txtVlrPrecoEfetivo.TextAlign = HorizontalAlignment.Right;
            txtVlrPrecoEfetivo.Enter += EnterGenericoDesativados;
            //
            // lblPrecoEfetivo
            //
            lblPrecoEfetivo.BackColor = Color.DarkSeaGreen;
            lblPrecoEfetivo.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblPrecoEfetivo.Location = new System.Drawing.Point(326, 414);
            lblPrecoEfetivo.Name = "lblPrecoEfetivo";
            lblPrecoEfetivo.Size = new System.Drawing.Size(373, 23);
            lblPrecoEfetivo.TabIndex = 111;
            lblPrecoEfetivo.Text = "Preço Efetivo                            R$";
            lblPrecoEfetivo.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtVlrDespVariaveis
            //
            txtVlrDespVariaveis.BackColor = SystemColors.Control;
            txtVlrDespVariaveis.CharacterCasing = CharacterCasing.Upper;
            txtVlrDespVariaveis.Dominio = enmDominioControle.Valor;
            txtVlrDespVariaveis.Enabled = false;
            txtVlrDespVariaveis.Location = new System.Drawing.Point(611, 346);
            txtVlrDespVariaveis.Name = "txtVlrDespVariaveis";
            txtVlrDespVariaveis.Size = new System.Drawing.Size(85, 20);
            txtVlrDespVariaveis.TabIndex = 104;
            txtVlrDespVariaveis.Tag = "2";
            txtVlrDespVariaveis.TextAlign = HorizontalAlignment.Right;
            txtVlrDespVariaveis.Enter += EnterGenericoDesativados;
            //
            // txtPercDespVariaveis
            //
            txtPercDespVariaveis.CharacterCasing = CharacterCasing.Upper;
            txtPercDespVariaveis.Dominio = enmDominioControle.Percentual;
            txtPercDespVariaveis.Location = new System.Drawing.Point(499, 346);
            txtPercDespVariaveis.Name = "txtPercDespVariaveis";
            txtPercDespVariaveis.Size = new System.Drawing.Size(85, 20);
            txtPercDespVariaveis.TabIndex = 103;
            txtPercDespVariaveis.Tag = "4";
            txtPercDespVariaveis.TextAlign = HorizontalAlignment.Right;
            txtPercDespVariaveis.Enter += EnterGenerico;
            txtPercDespVariaveis.Leave += LeaveGenerico;
            txtPercDespVariaveis.KeyPress += KeyPressGenerico;
            txtPercDespVariaveis.TextChanged += TextChangedGenerico;
            txtPercDespVariaveis.KeyDown += KeyDownGenerico;
            //
            // lblDespIndiretas
            //
            lblDespIndiretas.BackColor = Color.LightSalmon;
            lblDespIndiretas.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblDespIndiretas.Location = new System.Drawing.Point(326, 345);
            lblDespIndiretas.Name = "lblDespIndiretas";
            lblDespIndiretas.Size = new System.Drawing.Size(373, 24);
            lblDespIndiretas.TabIndex = 102;
            lblDespIndiretas.Text = "- Desp. Variáveis                      % R$";
            lblDespIndiretas.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtVlrCofins
            //
            txtVlrCofins.BackColor = SystemColors.Control;
            txtVlrCofins.CharacterCasing = CharacterCasing.Upper;
            txtVlrCofins.Dominio = enmDominioControle.Valor;
            txtVlrCofins.Enabled = false;
            txtVlrCofins.Location = new System.Drawing.Point(611, 392);
            txtVlrCofins.Name = "txtVlrCofins";
            txtVlrCofins.Size = new System.Drawing.Size(85, 20);
            txtVlrCofins.TabIndex = 110;
            txtVlrCofins.Tag = "2";
            txtVlrCofins.TextAlign = HorizontalAlignment.Right;
            txtVlrCofins.Enter += EnterGenericoDesativados;
            //
            // txtPercCofins
            //
            txtPercCofins.CharacterCasing = CharacterCasing.Upper;
            txtPercCofins.Dominio = enmDominioControle.Percentual;
            txtPercCofins.Location = new System.Drawing.Point(499, 392);
            txtPercCofins.Name = "txtPercCofins";
            txtPercCofins.Size = new System.Drawing.Size(85, 20);
            txtPercCofins.TabIndex = 109;
            txtPercCofins.Tag = "4";
            txtPercCofins.TextAlign = HorizontalAlignment.Right;
            txtPercCofins.Enter += EnterGenerico;
            txtPercCofins.Leave += LeaveGenerico;
            txtPercCofins.KeyPress += KeyPressGenerico;
            txtPercCofins.TextChanged += TextChangedGenerico;
            txtPercCofins.KeyDown += KeyDownGenerico;
            //
            // lblCofins
            //
            lblCofins.BackColor = Color.LightSalmon;
            lblCofins.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblCofins.Location = new System.Drawing.Point(326, 391);
            lblCofins.Name = "lblCofins";
            lblCofins.Size = new System.Drawing.Size(373, 24);
            lblCofins.TabIndex = 108;
            lblCofins.Text = "- COFINS                               % R$";
            lblCofins.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtVlrPIS
            //
            txtVlrPIS.BackColor = SystemColors.Control;
            txtVlrPIS.CharacterCasing = CharacterCasing.Upper;
            txtVlrPIS.Dominio = enmDominioControle.Valor;
            txtVlrPIS.Enabled = false;
            txtVlrPIS.Location = new System.Drawing.Point(611, 369);
            txtVlrPIS.Name = "txtVlrPIS";
            txtVlrPIS.Size = new System.Drawing.Size(85, 20);
            txtVlrPIS.TabIndex = 107;
            txtVlrPIS.Tag = "2";
            txtVlrPIS.TextAlign = HorizontalAlignment.Right;
            txtVlrPIS.Enter += EnterGenericoDesativados;
            //
            // txtPercPIS
            //
            txtPercPIS.CharacterCasing = CharacterCasing.Upper;
            txtPercPIS.Dominio = enmDominioControle.Percentual;
            txtPercPIS.Location = new System.Drawing.Point(499, 369);
            txtPercPIS.Name = "txtPercPIS";
            txtPercPIS.Size = new System.Drawing.Size(85, 20);
            txtPercPIS.TabIndex = 106;
            txtPercPIS.Tag = "4";
            txtPercPIS.TextAlign = HorizontalAlignment.Right;
            txtPercPIS.Enter += EnterGenerico;
            txtPercPIS.Leave += LeaveGenerico;
            txtPercPIS.KeyPress += KeyPressGenerico;
            txtPercPIS.TextChanged += TextChangedGenerico;
            txtPercPIS.KeyDown += KeyDownGenerico;
            //
            // lblPIS
            //
            lblPIS.BackColor = Color.LightSalmon;
            lblPIS.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblPIS.Location = new System.Drawing.Point(326, 368);
            lblPIS.Name = "lblPIS";
            lblPIS.Size = new System.Drawing.Size(373, 24);
            lblPIS.TabIndex = 105;
            lblPIS.Text = "- PIS                                  % R$";
            lblPIS.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtVlrICMSDebito
            //
            txtVlrICMSDebito.BackColor = SystemColors.Control;
            txtVlrICMSDebito.CharacterCasing = CharacterCasing.Upper;
            txtVlrICMSDebito.Dominio = enmDominioControle.Valor;
            txtVlrICMSDebito.Enabled = false;
            txtVlrICMSDebito.Location = new System.Drawing.Point(611, 276);
            txtVlrICMSDebito.Name = "txtVlrICMSDebito";
            txtVlrICMSDebito.Size = new System.Drawing.Size(85, 20);
            txtVlrICMSDebito.TabIndex = 96;
            txtVlrICMSDebito.Tag = "2";
            txtVlrICMSDebito.TextAlign = HorizontalAlignment.Right;
            txtVlrICMSDebito.Enter += EnterGenericoDesativados;
            //
            // txtPercICMSDebito
            //
            txtPercICMSDebito.BackColor = SystemColors.Control;
            txtPercICMSDebito.CharacterCasing = CharacterCasing.Upper;
            txtPercICMSDebito.Dominio = enmDominioControle.Percentual;
            txtPercICMSDebito.Enabled = false;
            txtPercICMSDebito.Location = new System.Drawing.Point(499, 276);
            txtPercICMSDebito.Name = "txtPercICMSDebito";
            txtPercICMSDebito.Size = new System.Drawing.Size(85, 20);
            txtPercICMSDebito.TabIndex = 95;
            txtPercICMSDebito.Tag = "4";
            txtPercICMSDebito.TextAlign = HorizontalAlignment.Right;
            txtPercICMSDebito.TextChanged += TextChangedGenerico;
            //
            // lblICMSDebito
            //
            lblICMSDebito.BackColor = Color.LightSalmon;
            lblICMSDebito.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblICMSDebito.Location = new System.Drawing.Point(326, 274);
            lblICMSDebito.Name = "lblICMSDebito";
            lblICMSDebito.Size = new System.Drawing.Size(373, 24);
            lblICMSDebito.TabIndex = 94;
            lblICMSDebito.Text = "- ICMS Débito                          % R$";
            lblICMSDebito.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtVlrPrecoVenda
            //
            txtVlrPrecoVenda.CharacterCasing = CharacterCasing.Upper;
            txtVlrPrecoVenda.Dominio = enmDominioControle.Venda;
            txtVlrPrecoVenda.Location = new System.Drawing.Point(611, 253);
            txtVlrPrecoVenda.Name = "txtVlrPrecoVenda";
            txtVlrPrecoVenda.Size = new System.Drawing.Size(85, 20);
            txtVlrPrecoVenda.TabIndex = 93;
            txtVlrPrecoVenda.Tag = "6";
            txtVlrPrecoVenda.TextAlign = HorizontalAlignment.Right;
            txtVlrPrecoVenda.Enter += txtVlrPrecoVenda_Enter;
            txtVlrPrecoVenda.Leave += txtVlrPrecoVenda_Leave;
            txtVlrPrecoVenda.KeyPress += KeyPressGenerico;
            txtVlrPrecoVenda.KeyDown += KeyDownGenerico;
            //
            // lblPrecoVenda
            //
            lblPrecoVenda.BackColor = Color.DarkSeaGreen;
            lblPrecoVenda.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblPrecoVenda.Location = new System.Drawing.Point(326, 251);
            lblPrecoVenda.Name = "lblPrecoVenda";
            lblPrecoVenda.Size = new System.Drawing.Size(373, 23);
            lblPrecoVenda.TabIndex = 92;
            lblPrecoVenda.Text = "Preço de Venda                           R$";
            lblPrecoVenda.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtVlrMargemBruta
            //
            txtVlrMargemBruta.BackColor = SystemColors.Control;
            txtVlrMargemBruta.CharacterCasing = CharacterCasing.Upper;
            txtVlrMargemBruta.Dominio = enmDominioControle.Valor;
            txtVlrMargemBruta.Enabled = false;
            txtVlrMargemBruta.Location = new System.Drawing.Point(236, 465);
            txtVlrMargemBruta.Name = "txtVlrMargemBruta";
            txtVlrMargemBruta.Size = new System.Drawing.Size(85, 20);
            txtVlrMargemBruta.TabIndex = 91;
            txtVlrMargemBruta.Tag = "2";
            txtVlrMargemBruta.TextAlign = HorizontalAlignment.Right;
            txtVlrMargemBruta.Enter += EnterGenericoDesativados;
            //
            // txtPercMargemBruta
            //
            txtPercMargemBruta.CharacterCasing = CharacterCasing.Upper;
            txtPercMargemBruta.Dominio = enmDominioControle.Percentual;
            txtPercMargemBruta.Location = new System.Drawing.Point(122, 465);
            txtPercMargemBruta.Name = "txtPercMargemBruta";
            txtPercMargemBruta.Size = new System.Drawing.Size(85, 20);
            txtPercMargemBruta.TabIndex = 90;
            txtPercMargemBruta.Tag = "4";
            txtPercMargemBruta.TextAlign = HorizontalAlignment.Right;
            txtPercMargemBruta.Enter += EnterGenerico;
            txtPercMargemBruta.Leave += txtPercMargemBruta_Leave;
            txtPercMargemBruta.KeyPress += KeyPressGenerico;
            txtPercMargemBruta.TextChanged += txtPercMargemBruta_TextChanged;
            txtPercMargemBruta.KeyDown += txtPercMargemBruta_KeyDown;
            //
            // lblMargemBruta
            //
            lblMargemBruta.BackColor = Color.SkyBlue;
            lblMargemBruta.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblMargemBruta.Location = new System.Drawing.Point(3, 463);
            lblMargemBruta.Name = "lblMargemBruta";
            lblMargemBruta.Size = new System.Drawing.Size(320, 23);
            lblMargemBruta.TabIndex = 89;
            lblMargemBruta.Text = "+ Margem Bruta                 % R$";
            lblMargemBruta.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtMargemParametro
            //
            txtMargemParametro.BackColor = SystemColors.Control;
            txtMargemParametro.CharacterCasing = CharacterCasing.Upper;
            txtMargemParametro.Dominio = enmDominioControle.Percentual;
            txtMargemParametro.Enabled = false;
            txtMargemParametro.Location = new System.Drawing.Point(122, 440);
            txtMargemParametro.Name = "txtMargemParametro";
            txtMargemParametro.Size = new System.Drawing.Size(85, 20);
            txtMargemParametro.TabIndex = 88;
            txtMargemParametro.Tag = "4";
            txtMargemParametro.TextAlign = HorizontalAlignment.Right;
            //
            // lblMargemParametro
            //
            lblMargemParametro.BackColor = Color.OldLace;
            lblMargemParametro.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblMargemParametro.Location = new System.Drawing.Point(3, 438);
            lblMargemParametro.Name = "lblMargemParametro";
            lblMargemParametro.Size = new System.Drawing.Size(320, 23);
            lblMargemParametro.TabIndex = 87;
            lblMargemParametro.Text = "Margem Parâmetro               %";
            lblMargemParametro.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtPrecoVendaAtual
            //
            txtPrecoVendaAtual.BackColor = SystemColors.Control;
            txtPrecoVendaAtual.CharacterCasing = CharacterCasing.Upper;
            txtPrecoVendaAtual.Dominio = enmDominioControle.Venda;
            txtPrecoVendaAtual.Enabled = false;
            txtPrecoVendaAtual.Location = new System.Drawing.Point(236, 347);
            txtPrecoVendaAtual.Name = "txtPrecoVendaAtual";
            txtPrecoVendaAtual.Size = new System.Drawing.Size(85, 20);
            txtPrecoVendaAtual.TabIndex = 80;
            txtPrecoVendaAtual.Tag = "2";
            txtPrecoVendaAtual.TextAlign = HorizontalAlignment.Right;
            //
            // txtMargemAtual
            //
            txtMargemAtual.BackColor = SystemColors.Control;
            txtMargemAtual.CharacterCasing = CharacterCasing.Upper;
            txtMargemAtual.Dominio = enmDominioControle.Percentual;
            txtMargemAtual.Enabled = false;
            txtMargemAtual.Location = new System.Drawing.Point(122, 302);
            txtMargemAtual.Name = "txtMargemAtual";
            txtMargemAtual.Size = new System.Drawing.Size(85, 20);
            txtMargemAtual.TabIndex = 76;
            txtMargemAtual.Tag = "4";
            txtMargemAtual.TextAlign = HorizontalAlignment.Right;
            //
            // txtCustoReal
            //
            txtCustoReal.BackColor = SystemColors.Control;
            txtCustoReal.CharacterCasing = CharacterCasing.Upper;
            txtCustoReal.Dominio = enmDominioControle.Custo;
            txtCustoReal.Enabled = false;
            txtCustoReal.Location = new System.Drawing.Point(236, 254);
            txtCustoReal.Name = "txtCustoReal";
            txtCustoReal.Size = new System.Drawing.Size(85, 20);
            txtCustoReal.TabIndex = 72;
            txtCustoReal.Tag = "5";
            txtCustoReal.TextAlign = HorizontalAlignment.Right;
            //
            // txtCustoProduto
            //
            txtCustoProduto.BackColor = SystemColors.Control;
            txtCustoProduto.CharacterCasing = CharacterCasing.Upper;
            txtCustoProduto.Dominio = enmDominioControle.Custo;
            txtCustoProduto.Enabled = false;
            txtCustoProduto.Location = new System.Drawing.Point(236, 231);
            txtCustoProduto.Name = "txtCustoProduto";
            txtCustoProduto.Size = new System.Drawing.Size(85, 20);
            txtCustoProduto.TabIndex = 70;
            txtCustoProduto.Tag = "5";
            txtCustoProduto.TextAlign = HorizontalAlignment.Right;
            //
            // txtVlrDespAces
            //
            txtVlrDespAces.CharacterCasing = CharacterCasing.Upper;
            txtVlrDespAces.Dominio = enmDominioControle.Valor;
            txtVlrDespAces.Location = new System.Drawing.Point(236, 181);
            txtVlrDespAces.Name = "txtVlrDespAces";
            txtVlrDespAces.Size = new System.Drawing.Size(85, 20);
            txtVlrDespAces.TabIndex = 66;
            txtVlrDespAces.Tag = "2";
            txtVlrDespAces.TextAlign = HorizontalAlignment.Right;
            txtVlrDespAces.Enter += EnterGenerico;
            txtVlrDespAces.Leave += txtPercDespAces_Leave;
            txtVlrDespAces.KeyPress += txtVlrDespAces_KeyPress;
            txtVlrDespAces.TextChanged += TextChangedGenerico;
            txtVlrDespAces.KeyDown += txtVlrDespAces_KeyDown;
            //
            // txtPercDespAces
            //
            txtPercDespAces.CharacterCasing = CharacterCasing.Upper;
            txtPercDespAces.Dominio = enmDominioControle.Percentual;
            txtPercDespAces.Location = new System.Drawing.Point(122, 181);
            txtPercDespAces.Name = "txtPercDespAces";
            txtPercDespAces.Size = new System.Drawing.Size(85, 20);
            txtPercDespAces.TabIndex = 65;
            txtPercDespAces.Tag = "4";
            txtPercDespAces.TextAlign = HorizontalAlignment.Right;
            txtPercDespAces.Enter += EnterGenerico;
            txtPercDespAces.Leave += txtPercDespAces_Leave;
            txtPercDespAces.KeyPress += txtPercDespAces_KeyPress;
            txtPercDespAces.TextChanged += TextChangedGenerico;
            txtPercDespAces.KeyDown += KeyDownGenerico;
            //
            // txtVlrDespFinanceiro
            //
            txtVlrDespFinanceiro.CharacterCasing = CharacterCasing.Upper;
            txtVlrDespFinanceiro.Dominio = enmDominioControle.Valor;
            txtVlrDespFinanceiro.Location = new System.Drawing.Point(236, 159);
            txtVlrDespFinanceiro.Name = "txtVlrDespFinanceiro";
            txtVlrDespFinanceiro.Size = new System.Drawing.Size(85, 20);
            txtVlrDespFinanceiro.TabIndex = 63;
            txtVlrDespFinanceiro.Tag = "2";
            txtVlrDespFinanceiro.TextAlign = HorizontalAlignment.Right;
            txtVlrDespFinanceiro.Enter += EnterGenerico;
            txtVlrDespFinanceiro.Leave += txtPercDespFinanceiro_Leave;
            txtVlrDespFinanceiro.KeyPress += txtVlrDespFinanceiro_KeyPress;
            txtVlrDespFinanceiro.TextChanged += TextChangedGenerico;
            txtVlrDespFinanceiro.KeyDown += KeyDownGenerico;
            //
            // txtPercDespFinanceiro
            //
            txtPercDespFinanceiro.CharacterCasing = CharacterCasing.Upper;
            txtPercDespFinanceiro.Dominio = enmDominioControle.Percentual;
            txtPercDespFinanceiro.Location = new System.Drawing.Point(122, 159);
            txtPercDespFinanceiro.Name = "txtPercDespFinanceiro";
            txtPercDespFinanceiro.Size = new System.Drawing.Size(85, 20);
            txtPercDespFinanceiro.TabIndex = 62;
            txtPercDespFinanceiro.Tag = "4";
            txtPercDespFinanceiro.TextAlign = HorizontalAlignment.Right;
            txtPercDespFinanceiro.Enter += EnterGenerico;
            txtPercDespFinanceiro.Leave += txtPercDespFinanceiro_Leave;
            txtPercDespFinanceiro.KeyPress += txtPercDespFinanceiro_KeyPress;
            txtPercDespFinanceiro.TextChanged += TextChangedGenerico;
            txtPercDespFinanceiro.KeyDown += KeyDownGenerico;
            //
            // txtVlrSeguro
            //
            txtVlrSeguro.CharacterCasing = CharacterCasing.Upper;
            txtVlrSeguro.Dominio = enmDominioControle.Valor;
            txtVlrSeguro.Location = new System.Drawing.Point(236, 136);
            txtVlrSeguro.Name = "txtVlrSeguro";
            txtVlrSeguro.Size = new System.Drawing.Size(85, 20);
            txtVlrSeguro.TabIndex = 60;
            txtVlrSeguro.Tag = "2";
            txtVlrSeguro.TextAlign = HorizontalAlignment.Right;
            txtVlrSeguro.Enter += EnterGenerico;
            txtVlrSeguro.Leave += txtPercSeguro_Leave;
            txtVlrSeguro.KeyPress += txtVlrSeguro_KeyPress;
            txtVlrSeguro.TextChanged += TextChangedGenerico;
            txtVlrSeguro.KeyDown += KeyDownGenerico;
            //
            // txtPercSeguro
            //
            txtPercSeguro.CharacterCasing = CharacterCasing.Upper;
            txtPercSeguro.Dominio = enmDominioControle.Percentual;
            txtPercSeguro.Location = new System.Drawing.Point(122, 136);
            txtPercSeguro.Name = "txtPercSeguro";
            txtPercSeguro.Size = new System.Drawing.Size(85, 20);
            txtPercSeguro.TabIndex = 59;
            txtPercSeguro.Tag = "4";
            txtPercSeguro.TextAlign = HorizontalAlignment.Right;
            txtPercSeguro.Enter += EnterGenerico;
            txtPercSeguro.Leave += txtPercSeguro_Leave;
            txtPercSeguro.KeyPress += txtPercSeguro_KeyPress;
            txtPercSeguro.TextChanged += TextChangedGenerico;
            txtPercSeguro.KeyDown += KeyDownGenerico;
            //
            // txtVlrIPI
            //
            txtVlrIPI.CharacterCasing = CharacterCasing.Upper;
            txtVlrIPI.Dominio = enmDominioControle.Valor;
            txtVlrIPI.Location = new System.Drawing.Point(236, 113);
            txtVlrIPI.Name = "txtVlrIPI";
            txtVlrIPI.Size = new System.Drawing.Size(85, 20);
            txtVlrIPI.TabIndex = 57;
            txtVlrIPI.Tag = "2";
            txtVlrIPI.TextAlign = HorizontalAlignment.Right;
            txtVlrIPI.Enter += EnterGenerico;
            txtVlrIPI.Leave += txtPercIPI_Leave;
            txtVlrIPI.KeyPress += txtVlrIPI_KeyPress;
            txtVlrIPI.TextChanged += TextChangedGenerico;
            txtVlrIPI.KeyDown += KeyDownGenerico;
            //
            // txtPercIPI
            //
            txtPercIPI.CharacterCasing = CharacterCasing.Upper;
            txtPercIPI.Dominio = enmDominioControle.Percentual;
            txtPercIPI.Location = new System.Drawing.Point(122, 113);
            txtPercIPI.Name = "txtPercIPI";
            txtPercIPI.Size = new System.Drawing.Size(85, 20);
            txtPercIPI.TabIndex = 56;
            txtPercIPI.Tag = "4";
            txtPercIPI.TextAlign = HorizontalAlignment.Right;
            txtPercIPI.Enter += EnterGenerico;
            txtPercIPI.Leave += txtPercIPI_Leave;
            txtPercIPI.KeyPress += txtPercIPI_KeyPress;
            txtPercIPI.TextChanged += TextChangedGenerico;
            txtPercIPI.KeyDown += KeyDownGenerico;
            //
            // txtVlrFrete
            //
            txtVlrFrete.CharacterCasing = CharacterCasing.Upper;
            txtVlrFrete.Dominio = enmDominioControle.Valor;
            txtVlrFrete.Location = new System.Drawing.Point(236, 90);
            txtVlrFrete.Name = "txtVlrFrete";
            txtVlrFrete.Size = new System.Drawing.Size(85, 20);
            txtVlrFrete.TabIndex = 54;
            txtVlrFrete.Tag = "2";
            txtVlrFrete.TextAlign = HorizontalAlignment.Right;
            txtVlrFrete.Enter += EnterGenerico;
            txtVlrFrete.Leave += txtPercFrete_Leave;
            txtVlrFrete.KeyPress += txtVlrFrete_KeyPress;
            txtVlrFrete.TextChanged += TextChangedGenerico;
            txtVlrFrete.KeyDown += KeyDownGenerico;
            //
            // txtPercFrete
            //
            txtPercFrete.CharacterCasing = CharacterCasing.Upper;
            txtPercFrete.Dominio = enmDominioControle.Percentual;
            txtPercFrete.Location = new System.Drawing.Point(122, 90);
            txtPercFrete.Name = "txtPercFrete";
            txtPercFrete.Size = new System.Drawing.Size(85, 20);
            txtPercFrete.TabIndex = 53;
            txtPercFrete.Tag = "4";
            txtPercFrete.TextAlign = HorizontalAlignment.Right;
            txtPercFrete.Enter += EnterGenerico;
            txtPercFrete.Leave += txtPercFrete_Leave;
            txtPercFrete.KeyPress += txtPercFrete_KeyPress;
            txtPercFrete.TextChanged += TextChangedGenerico;
            txtPercFrete.KeyDown += KeyDownGenerico;
            //
            // txtVlrSubstituicao
            //
            txtVlrSubstituicao.CharacterCasing = CharacterCasing.Upper;
            txtVlrSubstituicao.Dominio = enmDominioControle.Valor;
            txtVlrSubstituicao.Location = new System.Drawing.Point(236, 67);
            txtVlrSubstituicao.Name = "txtVlrSubstituicao";
            txtVlrSubstituicao.Size = new System.Drawing.Size(85, 20);
            txtVlrSubstituicao.TabIndex = 51;
            txtVlrSubstituicao.Tag = "2";
            txtVlrSubstituicao.TextAlign = HorizontalAlignment.Right;
            txtVlrSubstituicao.Enter += EnterGenerico;
            txtVlrSubstituicao.Leave += txtVlrSubstituicao_Leave;
            txtVlrSubstituicao.KeyPress += txtVlrSubstituicao_KeyPress;
            txtVlrSubstituicao.TextChanged += TextChangedGenerico;
            txtVlrSubstituicao.KeyDown += KeyDownGenerico;
            //
            // txtPercSubstituicao
            //
            txtPercSubstituicao.CharacterCasing = CharacterCasing.Upper;
            txtPercSubstituicao.Dominio = enmDominioControle.Percentual;
            txtPercSubstituicao.Location = new System.Drawing.Point(122, 67);
            txtPercSubstituicao.Name = "txtPercSubstituicao";
            txtPercSubstituicao.Size = new System.Drawing.Size(85, 20);
            txtPercSubstituicao.TabIndex = 50;
            txtPercSubstituicao.Tag = "4";
            txtPercSubstituicao.TextAlign = HorizontalAlignment.Right;
            txtPercSubstituicao.Enter += EnterGenerico;
            txtPercSubstituicao.Leave += txtVlrSubstituicao_Leave;
            txtPercSubstituicao.KeyPress += txtPercSubstituicao_KeyPress;
            txtPercSubstituicao.TextChanged += TextChangedGenerico;
            txtPercSubstituicao.KeyDown += KeyDownGenerico;
            //
            // lblPrecoVendaAtual
            //
            lblPrecoVendaAtual.BackColor = Color.OldLace;
            lblPrecoVendaAtual.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblPrecoVendaAtual.Location = new System.Drawing.Point(3, 346);
            lblPrecoVendaAtual.Name = "lblPrecoVendaAtual";
            lblPrecoVendaAtual.Size = new System.Drawing.Size(320, 23);
            lblPrecoVendaAtual.TabIndex = 79;
            lblPrecoVendaAtual.Text = "Preço de Venda Atual             R$";
            lblPrecoVendaAtual.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblMargemAtual
            //
            lblMargemAtual.BackColor = Color.OldLace;
            lblMargemAtual.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblMargemAtual.Location = new System.Drawing.Point(3, 300);
            lblMargemAtual.Name = "lblMargemAtual";
            lblMargemAtual.Size = new System.Drawing.Size(320, 23);
            lblMargemAtual.TabIndex = 75;
            lblMargemAtual.Text = "Margem Atual                   %";
            lblMargemAtual.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblCustoReal
            //
            lblCustoReal.BackColor = Color.DarkSeaGreen;
            lblCustoReal.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblCustoReal.Location = new System.Drawing.Point(3, 252);
            lblCustoReal.Name = "lblCustoReal";
            lblCustoReal.Size = new System.Drawing.Size(320, 23);
            lblCustoReal.TabIndex = 71;
            lblCustoReal.Text = "Custo Real                       R$";
            lblCustoReal.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblCustoProduto
            //
            lblCustoProduto.BackColor = Color.DarkSeaGreen;
            lblCustoProduto.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblCustoProduto.Location = new System.Drawing.Point(3, 229);
            lblCustoProduto.Name = "lblCustoProduto";
            lblCustoProduto.Size = new System.Drawing.Size(320, 23);
            lblCustoProduto.TabIndex = 69;
            lblCustoProduto.Text = "Custo Produto                    R$";
            lblCustoProduto.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblDespAcessorias
            //
            lblDespAcessorias.BackColor = Color.SkyBlue;
            lblDespAcessorias.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblDespAcessorias.Location = new System.Drawing.Point(3, 181);
            lblDespAcessorias.Name = "lblDespAcessorias";
            lblDespAcessorias.Size = new System.Drawing.Size(320, 23);
            lblDespAcessorias.TabIndex = 64;
            lblDespAcessorias.Text = "+ Desp. Aces.                  % R$";
            lblDespAcessorias.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblDespFinanceiro
            //
            lblDespFinanceiro.BackColor = Color.SkyBlue;
            lblDespFinanceiro.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblDespFinanceiro.Location = new System.Drawing.Point(3, 158);
            lblDespFinanceiro.Name = "lblDespFinanceiro";
            lblDespFinanceiro.Size = new System.Drawing.Size(320, 23);
            lblDespFinanceiro.TabIndex = 61;
            lblDespFinanceiro.Text = "+ Desp. Finan.                 % R$";
            lblDespFinanceiro.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblSeguro
            //
            lblSeguro.BackColor = Color.SkyBlue;
            lblSeguro.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblSeguro.Location = new System.Drawing.Point(3, 135);
            lblSeguro.Name = "lblSeguro";
            lblSeguro.Size = new System.Drawing.Size(320, 23);
            lblSeguro.TabIndex = 58;
            lblSeguro.Text = "+ Seguro                       % R$";
            lblSeguro.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblIPI
            //
            lblIPI.BackColor = Color.SkyBlue;
            lblIPI.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblIPI.Location = new System.Drawing.Point(3, 112);
            lblIPI.Name = "lblIPI";
            lblIPI.Size = new System.Drawing.Size(320, 23);
            lblIPI.TabIndex = 55;
            lblIPI.Text = "+ IPI                          % R$";
            lblIPI.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblFrete
            //
            lblFrete.BackColor = Color.SkyBlue;
            lblFrete.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblFrete.Location = new System.Drawing.Point(3, 89);
            lblFrete.Name = "lblFrete";
            lblFrete.Size = new System.Drawing.Size(320, 23);
            lblFrete.TabIndex = 52;
            lblFrete.Text = "+ Frete                        % R$";
            lblFrete.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblSubstituicao
            //
            lblSubstituicao.BackColor = Color.SkyBlue;
            lblSubstituicao.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblSubstituicao.Location = new System.Drawing.Point(3, 66);
            lblSubstituicao.Name = "lblSubstituicao";
            lblSubstituicao.Size = new System.Drawing.Size(320, 23);
            lblSubstituicao.TabIndex = 49;
            lblSubstituicao.Text = "+ Substituição                 % R$";
            lblSubstituicao.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label21
            //
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(419, 213);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(92, 13);
            label21.TabIndex = 44;
            label21.Text = "Vlr Tot ICMS Cred";
            //
            // txtValorICMSCredito
            //
            txtValorICMSCredito.Dominio = enmDominioControle.Valor;
            txtValorICMSCredito.Location = new System.Drawing.Point(419, 229);
            txtValorICMSCredito.Name = "txtValorICMSCredito";
            txtValorICMSCredito.Size = new System.Drawing.Size(93, 20);
            txtValorICMSCredito.TabIndex = 45;
            txtValorICMSCredito.Tag = "2";
            txtValorICMSCredito.TextAlign = HorizontalAlignment.Right;
            txtValorICMSCredito.Enter += EnterGenerico;
            txtValorICMSCredito.Leave += txtPercICMSCredito_Leave;
            txtValorICMSCredito.KeyPress += txtValorICMSCredito_KeyPress;
            txtValorICMSCredito.TextChanged += TextChangedGenerico;
            txtValorICMSCredito.KeyDown += txtValorICMSCredito_KeyDown;
            //
            // label20
            //
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(325, 213);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(92, 13);
            label20.TabIndex = 42;
            label20.Text = "ICMS Credito ( % )";
            //
            // txtPercICMSCredito
            //
            txtPercICMSCredito.Dominio = enmDominioControle.Percentual;
            txtPercICMSCredito.Location = new System.Drawing.Point(325, 229);
            txtPercICMSCredito.Name = "txtPercICMSCredito";
            txtPercICMSCredito.Size = new System.Drawing.Size(93, 20);
            txtPercICMSCredito.TabIndex = 43;
            txtPercICMSCredito.Tag = "4";
            txtPercICMSCredito.TextAlign = HorizontalAlignment.Right;
            txtPercICMSCredito.Enter += EnterGenerico;
            txtPercICMSCredito.Leave += txtPercICMSCredito_Leave;
            txtPercICMSCredito.KeyPress += txtPercICMSCredito_KeyPress;
            txtPercICMSCredito.TextChanged += TextChangedGenerico;
            txtPercICMSCredito.KeyDown += KeyDownGenerico;
            //
            // txtBaseICMS
            //
            txtBaseICMS.Dominio = enmDominioControle.Percentual;
            txtBaseICMS.Enabled = false;
            txtBaseICMS.Location = new System.Drawing.Point(419, 190);
            txtBaseICMS.Name = "txtBaseICMS";
            txtBaseICMS.Size = new System.Drawing.Size(93, 20);
            txtBaseICMS.TabIndex = 37;
            txtBaseICMS.Tag = "4";
            txtBaseICMS.TextAlign = HorizontalAlignment.Right;
            //
            // label19
            //
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(325, 174);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(74, 13);
            label19.TabIndex = 34;
            label19.Text = "Redução ( % )";
            //
            // txtReducao
            //
            txtReducao.Dominio = enmDominioControle.Percentual;
            txtReducao.Location = new System.Drawing.Point(325, 190);
            txtReducao.Name = "txtReducao";
            txtReducao.Size = new System.Drawing.Size(93, 20);
            txtReducao.TabIndex = 35;
            txtReducao.Tag = "4";
            txtReducao.TextAlign = HorizontalAlignment.Right;
            txtReducao.Enter += EnterGenerico;
            txtReducao.Leave += txtReducao_Leave;
            txtReducao.KeyPress += KeyPressGenerico;
            txtReducao.TextChanged += txtReducao_TextChanged;
            txtReducao.KeyDown += KeyDownGenerico;
            //
            // txtValorLiquido
            //
            txtValorLiquido.BackColor = SystemColors.Control;
            txtValorLiquido.Dominio = enmDominioControle.Valor;
            txtValorLiquido.Enabled = false;
            txtValorLiquido.Location = new System.Drawing.Point(236, 207);
            txtValorLiquido.Name = "txtValorLiquido";
            txtValorLiquido.Size = new System.Drawing.Size(85, 20);
            txtValorLiquido.TabIndex = 68;
            txtValorLiquido.Tag = "2";
            txtValorLiquido.TextAlign = HorizontalAlignment.Right;
            //
            // label13
            //
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(607, 134);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(46, 13);
            label13.TabIndex = 32;
            label13.Text = "Vlr Total";
            //
            // txtValorTotal
            //
            txtValorTotal.Dominio = enmDominioControle.Valor;
            txtValorTotal.Enabled = false;
            txtValorTotal.Location = new System.Drawing.Point(607, 150);
            txtValorTotal.Name = "txtValorTotal";
            txtValorTotal.Size = new System.Drawing.Size(93, 20);
            txtValorTotal.TabIndex = 33;
            txtValorTotal.Tag = "2";
            txtValorTotal.TextAlign = HorizontalAlignment.Right;
            //
            // label12
            //
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(421, 134);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(68, 13);
            label12.TabIndex = 28;
            label12.Text = "Vlr Desconto";
            //
            // txtValorDesconto
            //
            txtValorDesconto.Dominio = enmDominioControle.Valor;
            txtValorDesconto.Location = new System.Drawing.Point(419, 150);
            txtValorDesconto.Name = "txtValorDesconto";
            txtValorDesconto.Size = new System.Drawing.Size(93, 20);
            txtValorDesconto.TabIndex = 29;
            txtValorDesconto.Tag = "2";
            txtValorDesconto.TextAlign = HorizontalAlignment.Right;
            txtValorDesconto.Enter += EnterGenerico;
            txtValorDesconto.Leave += LeaveGenerico;
            txtValorDesconto.KeyPress += KeyPressGenerico;
            txtValorDesconto.TextChanged += TextChangedGenerico;
            txtValorDesconto.KeyDown += KeyDownGenerico;
            //
            // label11
            //
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(325, 134);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(76, 13);
            label11.TabIndex = 26;
            label11.Text = "Desconto ( % )";
            //
            // txtPercDesconto
            //
            txtPercDesconto.Dominio = enmDominioControle.Percentual;
            txtPercDesconto.Location = new System.Drawing.Point(325, 150);
            txtPercDesconto.Name = "txtPercDesconto";
            txtPercDesconto.Size = new System.Drawing.Size(93, 20);
            txtPercDesconto.TabIndex = 27;
            txtPercDesconto.Tag = "4";
            txtPercDesconto.TextAlign = HorizontalAlignment.Right;
            txtPercDesconto.Enter += EnterGenerico;
            txtPercDesconto.Leave += LeaveGenerico;
            txtPercDesconto.KeyPress += KeyPressGenerico;
            txtPercDesconto.TextChanged += TextChangedGenerico;
            txtPercDesconto.KeyDown += KeyDownGenerico;   
            //
            // txtVlrUnEmbal
            //
            txtVlrUnEmbal.Dominio = enmDominioControle.Valor;
            txtVlrUnEmbal.Enabled = false;
            txtVlrUnEmbal.Location = new System.Drawing.Point(607, 190);
            txtVlrUnEmbal.Name = "txtVlrUnEmbal";
            txtVlrUnEmbal.Size = new System.Drawing.Size(93, 20);
            txtVlrUnEmbal.TabIndex = 41;
            txtVlrUnEmbal.Tag = "2";
            txtVlrUnEmbal.TextAlign = HorizontalAlignment.Right;
            //
            // txtQtdeTotal
            //
            txtQtdeTotal.Dominio = enmDominioControle.Qtde;
            txtQtdeTotal.Enabled = false;
            txtQtdeTotal.Location = new System.Drawing.Point(513, 108);
            txtQtdeTotal.Name = "txtQtdeTotal";
            txtQtdeTotal.Size = new System.Drawing.Size(93, 20);
            txtQtdeTotal.TabIndex = 23;
            txtQtdeTotal.Tag = "3";
            txtQtdeTotal.TextAlign = HorizontalAlignment.Right;
            //
            // btnPesqTributacao
            //
            btnPesqTributacao.ForeColor = Color.Transparent;
            btnPesqTributacao.Image = (Image)resources.GetObject("btnPesqTributacao.Image");
            btnPesqTributacao.Location = new System.Drawing.Point(409, 67);
            btnPesqTributacao.Name = "btnPesqTributacao";
            btnPesqTributacao.Size = new System.Drawing.Size(32, 23);
            btnPesqTributacao.TabIndex = 16;
            btnPesqTributacao.Click += btnPesqTributacao_Click;
            //
            // label15
            //
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(323, 70);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(43, 13);
            label15.TabIndex = 14;
            label15.Text = "Sit. Trib";
            //
            // lblDescrTributacao
            //
            lblDescrTributacao.BorderStyle = BorderStyle.Fixed3D;
            lblDescrTributacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblDescrTributacao.Location = new System.Drawing.Point(447, 70);
            lblDescrTributacao.Name = "lblDescrTributacao";
            lblDescrTributacao.Size = new System.Drawing.Size(253, 14);
            lblDescrTributacao.TabIndex = 17;
            //
            // txtCodTributacao
            //
            txtCodTributacao.Dominio = enmDominioControle.nenhum;
            txtCodTributacao.Location = new System.Drawing.Point(377, 68);
            txtCodTributacao.MaxLength = 3;
            txtCodTributacao.Name = "txtCodTributacao";
            txtCodTributacao.Size = new System.Drawing.Size(32, 20);
            txtCodTributacao.TabIndex = 15;
            txtCodTributacao.Tag = "0";
            txtCodTributacao.TextAlign = HorizontalAlignment.Right;
            txtCodTributacao.Enter += EnterGenerico;
            txtCodTributacao.Leave += txtCodTributacao_Leave;
            txtCodTributacao.KeyPress += txtCodTributacao_KeyPress;
            txtCodTributacao.TextChanged += txtCodTributacao_TextChanged;
            txtCodTributacao.KeyDown += txtCodTributacao_KeyDown;
            //
            // label9
            //
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(422, 174);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(79, 13);
            label9.TabIndex = 36;
            label9.Text = "Base Tot ICMS";
            //
            // label7
            //
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(607, 174);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(73, 13);
            label7.TabIndex = 40;
            label7.Text = "Vlr Unit Embal";
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(515, 92);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(57, 13);
            label5.TabIndex = 22;
            label5.Text = "Qtde Total";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(418, 92);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(68, 13);
            label3.TabIndex = 20;
            label3.Text = "Qtde. Embal.";
            //
            // txtQtdeEmbalagem
            //
            txtQtdeEmbalagem.Dominio = enmDominioControle.Qtde;
            txtQtdeEmbalagem.Location = new System.Drawing.Point(419, 108);
            txtQtdeEmbalagem.Name = "txtQtdeEmbalagem";
            txtQtdeEmbalagem.Size = new System.Drawing.Size(93, 20);
            txtQtdeEmbalagem.TabIndex = 21;
            txtQtdeEmbalagem.Tag = "3";
            txtQtdeEmbalagem.TextAlign = HorizontalAlignment.Right;
            txtQtdeEmbalagem.Enter += EnterGenerico;
            txtQtdeEmbalagem.Leave += txtQtdeEmbalagem_Leave;
            txtQtdeEmbalagem.KeyPress += KeyPressGenerico;
            txtQtdeEmbalagem.TextChanged += TextChangedGenerico;
            txtQtdeEmbalagem.KeyDown += KeyDownGenerico;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(607, 92);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(66, 13);
            label2.TabIndex = 24;
            label2.Text = "Valor (Caixa)";
            //
            // txtVlrUnCaixa
            //
            txtVlrUnCaixa.CharacterCasing = CharacterCasing.Upper;
            txtVlrUnCaixa.Dominio = enmDominioControle.Valor;
            txtVlrUnCaixa.Location = new System.Drawing.Point(607, 108);
            txtVlrUnCaixa.Name = "txtVlrUnCaixa";
            txtVlrUnCaixa.Size = new System.Drawing.Size(93, 20);
            txtVlrUnCaixa.TabIndex = 25;
            txtVlrUnCaixa.Tag = "2";
            txtVlrUnCaixa.TextAlign = HorizontalAlignment.Right;
            txtVlrUnCaixa.Enter += EnterGenerico;
            txtVlrUnCaixa.Leave += txtVlrUnCaixa_Leave;
            txtVlrUnCaixa.KeyPress += KeyPressGenerico;
            txtVlrUnCaixa.TextChanged += TextChangedGenerico;
            txtVlrUnCaixa.KeyDown += KeyDownGenerico;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(323, 92);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(65, 13);
            label1.TabIndex = 18;
            label1.Text = "Qtde (Caixa)";
            //
            // txtQtde
            //
            txtQtde.Dominio = enmDominioControle.Qtde;
            txtQtde.Location = new System.Drawing.Point(325, 108);
            txtQtde.Name = "txtQtde";
            txtQtde.Size = new System.Drawing.Size(93, 20);
            txtQtde.TabIndex = 19;
            txtQtde.Tag = "3";
            txtQtde.TextAlign = HorizontalAlignment.Right;
            txtQtde.Enter += EnterGenerico;
            txtQtde.Leave += txtQtde_Leave;
            txtQtde.KeyPress += KeyPressGenerico;
            txtQtde.TextChanged += TextChangedGenerico;
            txtQtde.KeyDown += KeyDownGenerico;
            //
            // lblProduto
            //
            lblProduto.BorderStyle = BorderStyle.Fixed3D;
            lblProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblProduto.Location = new System.Drawing.Point(188, 22);
            lblProduto.Name = "lblProduto";
            lblProduto.Size = new System.Drawing.Size(287, 14);
            lblProduto.TabIndex = 4;
            lblProduto.TextAlign = ContentAlignment.TopCenter;
            lblProduto.TextChanged += lblProduto_TextChanged;
            //
            // btnPesqProduto
            //
            btnPesqProduto.ForeColor = Color.Transparent;
            btnPesqProduto.Image = (Image)resources.GetObject("btnPesqProduto.Image");
            btnPesqProduto.Location = new System.Drawing.Point(122, 17);
            btnPesqProduto.Name = "btnPesqProduto";
            btnPesqProduto.Size = new System.Drawing.Size(32, 23);
            btnPesqProduto.TabIndex = 2;
            btnPesqProduto.Click += btnPesqProduto_Click;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(3, 2);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(88, 13);
            label4.TabIndex = 0;
            label4.Text = "Codigo de Barras";
            //
            // txtCodBarra
            //
            txtCodBarra.CharacterCasing = CharacterCasing.Upper;
            txtCodBarra.Dominio = enmDominioControle.nenhum;
            txtCodBarra.Location = new System.Drawing.Point(3, 18);
            txtCodBarra.MaxLength = 20;
            txtCodBarra.Name = "txtCodBarra";
            txtCodBarra.Size = new System.Drawing.Size(119, 20);
            txtCodBarra.TabIndex = 1;
            txtCodBarra.Tag = "0";
            txtCodBarra.Enter += EnterGenerico;
            txtCodBarra.Leave += txtCodBarra_Leave;
            txtCodBarra.KeyPress += txtCodBarra_KeyPress;
            txtCodBarra.TextChanged += txtCodBarra_TextChanged;
            txtCodBarra.KeyDown += txtCodBarra_KeyDown;
            //
            // label22
            //
            label22.BackColor = Color.OldLace;
            label22.Font = new System.Drawing.Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            label22.Location = new System.Drawing.Point(3, 205);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(320, 23);
            label22.TabIndex = 67;
            label22.Text = "Valor Líquido";
            label22.TextAlign = ContentAlignment.MiddleLeft;
            //
            // mdfEntradaItens
            //
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(729, 558);
            Name = "mdfEntradaItens";
            Text = "Itens da Nota Fiscal";
            Closing += mdfEntradaItens_Closing;
            Load += mdfEntradaItens_Load;
            tcEditor.ResumeLayout(false);
            tbItens.ResumeLayout(false);
            tbItens.PerformLayout();
            ResumeLayout(false);
        }
    }
}
