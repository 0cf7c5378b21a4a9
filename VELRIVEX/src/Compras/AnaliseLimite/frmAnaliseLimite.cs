/*
 * Shows the instalment limit analysis that clsAnaliseLimite computes in a modal dialog. The static
 * Run method builds the analysis from the issue date, terms code and total, then reads the release
 * flag. It copies the instalment list into the form and shows the form either when the caller asks
 * for it or when the purchase is blocked. On Load the form fills the list view with one coloured
 * row per instalment and sets the message label. Closing with the button or F3 does not change the
 * value Run returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace VELRIVEX.Compras.AnaliseLimite
{
    public class frmAnaliseLimite : System.Windows.Forms.Form
    {
        #region CAMPOS
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnBotoes;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListView lstItens;
        private System.Windows.Forms.Label lblMensagem;
        #endregion

        #region OBJETOS
        /// <summary>
        /// Only Run assigns this; Load dereferences it without a null check.
        /// </summary>
        clsAnaliseLimite Analise = null;
        #endregion

        #region VARIAVEIS GLOBAIS
        /// <summary>
        /// Run assigns the same list instance as Analise.arrParcelas, so rows display that object's
        /// data directly and not a copy.
        /// </summary>
        List<clsAnaliseLimite.clsParcela> arrParcelasGeradas = new List<clsAnaliseLimite.clsParcela>();
        private bool blnCompraLiberada = false;
        #endregion

        #region METODOS
        /// <summary>
        /// Clears the columns and items before adding them again, so a second call rebuilds the
        /// list instead of duplicating it.
        /// </summary>
        private void AtualizaItensList()
        {
            int iRow = 0;
            lstItens.Items.Clear();
            lstItens.Columns.Clear();
            lstItens.Columns.Add("Sel", 30, System.Windows.Forms.HorizontalAlignment.Right);
            lstItens.Columns.Add("Valor Parcela($)", 100, System.Windows.Forms.HorizontalAlignment.Right);
            lstItens.Columns.Add("Vencimento", 75, System.Windows.Forms.HorizontalAlignment.Center);
            lstItens.Columns.Add("Da data", 75, System.Windows.Forms.HorizontalAlignment.Right);
            lstItens.Columns.Add("Até a data", 75, System.Windows.Forms.HorizontalAlignment.Right);
            lstItens.Columns.Add("Valor do Limite", 100, System.Windows.Forms.HorizontalAlignment.Right);
            lstItens.Columns.Add("Valor já Comprado", 100, System.Windows.Forms.HorizontalAlignment.Right);
            lstItens.Columns.Add("Saldo Disponível", 100, System.Windows.Forms.HorizontalAlignment.Right);
            lstItens.Columns.Add("Aprovado", 60, System.Windows.Forms.HorizontalAlignment.Center);
            // iRow and Linha both start at 1 and advance together; iRow labels the Sel column and
            // Linha picks the row colour.
            int Linha = 1;
            foreach (clsAnaliseLimite.clsParcela parc in arrParcelasGeradas)
            {
                iRow = iRow + 1;
                // Eight subitems follow the row number the ListViewItem is built with, matching
                // the nine columns added above.
                string[] Itens = new string[8];

                // Items 0 to 7 fill the columns after Sel in order; "Valor já Comprado" shows
                // VlrEntrPrev.
                Itens[0] = parc.VlrParcela.ToString("#,##0.00");
                Itens[1] = parc.Vencimento.ToString("dd/MM/yyyy");
                Itens[2] = parc.Periodo.DataDe.ToString("dd/MM/yyyy");
                Itens[3] = parc.Periodo.DataAte.ToString("dd/MM/yyyy");
                Itens[4] = parc.Periodo.VlrLimite.ToString("#,##0.00");
                Itens[5] = parc.VlrEntrPrev.ToString("#,##0.00");
                Itens[6] = parc.VlrSaldoDisponivel.ToString("#,##0.00");
                // Aprovado shows "Sim" when blnLiberaCompra is true and "Não" otherwise.
                Itens[7] = (parc.blnLiberaCompra ? "Sim" : "Não");

                System.Windows.Forms.ListViewItem LstItem = new System.Windows.Forms.ListViewItem(iRow.ToString());
                // Needed so the per-subitem colours below take effect instead of the item's style.
                LstItem.UseItemStyleForSubItems = false;
                 
                LstItem.SubItems.AddRange(Itens);

                // Alternates row colours; Linha starts at 1, so the first row gets the lighter
                // colour.
                if (Math.Abs(Linha % 2) == 0)
                {
                    // The loop starts at index 0, so the row-number cell is coloured along with
                    // all eight value cells.
                    for (int aux = 0; aux <= (LstItem.SubItems.Count - 1); aux++)
                    {
                        LstItem.SubItems[aux].BackColor = System.Drawing.Color.FromArgb(190, 205, 213);
                        LstItem.BackColor = System.Drawing.Color.FromArgb(190, 205, 213);
                        // Red marks only negative balances, while a zero balance is still shown as
                        // "Não" in Aprovado.
                        if (parc.VlrSaldoDisponivel < 0)
                        {
                            LstItem.SubItems[aux].ForeColor = Color.Red;
                            LstItem.ForeColor = Color.Red;
                        }
                    }
                }
                else
                {
                    for (int aux = 0; aux <= (LstItem.SubItems.Count - 1); aux++)
                    {
                        LstItem.SubItems[aux].BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
                        LstItem.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
                        if (parc.VlrSaldoDisponivel < 0)
                        {
                            LstItem.SubItems[aux].ForeColor = Color.Red;
                            LstItem.ForeColor = Color.Red;
                        }
                    }
                }
                Linha++;
                lstItens.Items.Add(LstItem);
            }
        }
        #endregion
        #region TITULO E CONSTRUTOR
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Compares the raw WParam with F3, so the key triggers the close no matter which
            // control has focus.
            if (msg.WParam.ToInt32() == ((int)System.Windows.Forms.Keys.F3))
            {
                this.button1_Click(this, new EventArgs());
                // Returning true marks the key as handled, so it is not passed on to the focused
                // control.
                return true;
            }
            
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Only builds the controls; Analise and the instalment list stay empty until Run fills
        /// them.
        /// </summary>
        public frmAnaliseLimite()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }
        #endregion

        /// <summary>
        /// Closing ends ShowDialog in Run; the release result has already been read by then.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Without the flag, the form is shown only when the purchase is not released.
        /// </summary>
        public static bool Run(string DataEmissao, int CodCond, decimal ValorTotal)
        {
            return frmAnaliseLimite.Run(DataEmissao, CodCond, ValorTotal, false);
        }
        /// <summary>
        /// Example: with blnMostraForm false and the purchase released, no form appears and true is
        /// returned. If the purchase is not released, the form is shown and false is returned. With
        /// the flag true, the form is always shown.
        /// </summary>
        public static bool Run(string DataEmissao, int CodCond, decimal ValorTotal, bool blnMostraForm)
        {
            frmAnaliseLimite frm = new frmAnaliseLimite();
            bool blnLiberada = false;
            try
            {
                // Exceptions from the analysis, such as a blank date or a missing terms code,
                // propagate to the caller after the form is disposed.
                frm.Analise = new clsAnaliseLimite(DataEmissao, CodCond, ValorTotal);
                blnLiberada = frm.Analise.CompraLiberada;
                if (blnMostraForm == false)
                {
                    if (frm.Analise.CompraLiberada == false)
                    {
                        // The list must be copied before ShowDialog, because Load reads it when
                        // the dialog opens.
                        frm.arrParcelasGeradas = frm.Analise.arrParcelas;
                        frm.blnCompraLiberada = frm.Analise.CompraLiberada;
                        blnLiberada = frm.blnCompraLiberada;

                        frm.ShowDialog();
                    }
                }
                else
                {
                    frm.arrParcelasGeradas = frm.Analise.arrParcelas;
                    frm.blnCompraLiberada = frm.Analise.CompraLiberada;
                    blnLiberada = frm.blnCompraLiberada;

                    frm.ShowDialog();
                }
            }
            finally
            {
                // Runs in finally, so the form is disposed even when the analysis constructor
                // throws.
                frm.Dispose();
            }
            return blnLiberada;
        }

        private void frmAnaliseLimite_Load(object sender, EventArgs e)
        {
            AtualizaItensList();

            // Reads the flag from Analise, so Load requires Run to have created it first; showing
            // the form any other way throws here.
            if (Analise.CompraLiberada == true)
            {
                lblMensagem.Text = "Compra Liberada";
                lblMensagem.ForeColor = Color.Green;
            }
            else
            {
                lblMensagem.Text = "Uma ou mais parcelas excederam o limite de compra para o período";
                lblMensagem.ForeColor = Color.Red;
            }
            // Gives the confirm button the focus when the dialog opens.
            button1.Select();
        }


        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion


        #region  CODIGO GERADO PELO WINDOWS.FORMS
        Container components = null;

        /// <summary>
        /// Docks the list at a fixed 176-pixel height at the top and the button panel at the
        /// bottom, fixes the border and removes maximise and minimise. It also wires the Load
        /// handler that fills the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstItens = new System.Windows.Forms.ListView();
            this.pnBotoes = new System.Windows.Forms.Panel();
            this.lblMensagem = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.pnBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstItens);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(727, 176);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Análise das parcelas";
            // 
            // lstItens
            // 
            this.lstItens.BackColor = System.Drawing.SystemColors.Control;
            this.lstItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstItens.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstItens.Location = new System.Drawing.Point(3, 16);
            this.lstItens.Name = "lstItens";
            this.lstItens.Size = new System.Drawing.Size(721, 157);
            this.lstItens.TabIndex = 0;
            this.lstItens.View = System.Windows.Forms.View.Details;
            // 
            // pnBotoes
            // 
            this.pnBotoes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnBotoes.Controls.Add(this.lblMensagem);
            this.pnBotoes.Controls.Add(this.button1);
            this.pnBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnBotoes.Location = new System.Drawing.Point(0, 179);
            this.pnBotoes.Name = "pnBotoes";
            this.pnBotoes.Size = new System.Drawing.Size(727, 40);
            this.pnBotoes.TabIndex = 1;
            // 
            // lblMensagem
            // 
            this.lblMensagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagem.ForeColor = System.Drawing.Color.Black;
            this.lblMensagem.Location = new System.Drawing.Point(8, 8);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new System.Drawing.Size(560, 23);
            this.lblMensagem.TabIndex = 1;
            this.lblMensagem.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(628, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Confirmar  F3";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmAnaliseLimite
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(727, 219);
            this.Controls.Add(this.pnBotoes);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAnaliseLimite";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Análise de Limite";
            this.Load += new System.EventHandler(this.frmAnaliseLimite_Load);
            this.groupBox1.ResumeLayout(false);
            this.pnBotoes.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
