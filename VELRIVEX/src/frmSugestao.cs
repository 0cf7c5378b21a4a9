/*
 * Lets the user tick stock conditions and turns them into a product query whose results become
 * purchase suggestions. Filtros joins the ticked conditions with OR, runs the query and stores the
 * rows in DSFILTRO. It also records in TipoSugestao which quantity column the caller should use.
 * HabBotao enables the confirm button only while at least one box is ticked, and every checkbox
 * handler calls it. ToConfirm runs Filtros before the base confirm. PodeAdd separately checks a
 * single barcode against open quotes and open purchase orders.
 */
using System;
using System.Data;

namespace VELRIVEX
{
    public partial class frmSugestao : Draberix.Models.mdlBaseEdit
    {
        DataSet _DSFILTRO;
        public DataSet DSFILTRO
        {
            get { return _DSFILTRO; }
            set { _DSFILTRO = value; }
        }

        /// <summary>
        /// Defaults to 0 and is used here only to pass on to frmEstoqueIdeal.
        /// </summary>
        private int _CodForn = 0;
        public int CodForn
        {
            get { return _CodForn; }
            set { _CodForn = value; }
        }

        private enmTipoSugestao _TipoSugestao = enmTipoSugestao.Unidade;
        public enmTipoSugestao TipoSugestao
        {
            get { return _TipoSugestao; }
            set { _TipoSugestao = value; }
        }

        public enum enmTipoSugestao
        {
            Unidade,
            Minimo,
            Ideal


        }


        public frmSugestao()
        {
            this.InitializeComponent();

        }

        public void Filtros()
        {
            // Both {0} placeholders receive the same WHERE text. Products whose unit has
            // PERMFRACIONAR 'N' get the shortfall divided by QTDEMBAL. Products with 'S' get one
            // extra package added before the cast. ORDER BY 2 sorts the combined rows by
            // DESCRICAO.
            String TemplateSelect = @" 
SELECT P.CODBARRA, P.DESCRICAO, P.UNDCOMPRA, P.ESTOATU, P.QTDEMBAL,P.ESTOMIN, 
CAST((P.ESTOMIN-P.ESTOATU)/P.QTDEMBAL AS INTEGER) AS COMPRAR_MIN, 
CAST((P.ESTOIDEAL-P.ESTOATU)/P.QTDEMBAL AS INTEGER) AS COMPRAR_IDL,
U.PERMFRACIONAR 
FROM CDPRODUTOS P INNER JOIN CDUNIDADES U ON U.UNIDADE = P.UNIDADE 
WHERE U.PERMFRACIONAR = 'N' AND ({0}) 
AND P.INATIVO <> 'S'
UNION ALL 
SELECT P.CODBARRA, P.DESCRICAO, P.UNDCOMPRA, P.ESTOATU, P.QTDEMBAL,P.ESTOMIN, 
CAST(((P.ESTOMIN-P.ESTOATU)/P.QTDEMBAL)+1 AS INTEGER) AS COMPRAR_MIN, 
CAST(((P.ESTOIDEAL-P.ESTOATU)/P.QTDEMBAL)+1 AS INTEGER) AS COMPRAR_IDL, 
 U.PERMFRACIONAR 
FROM  CDPRODUTOS P INNER JOIN CDUNIDADES U ON U.UNIDADE = P.UNIDADE 
WHERE U.PERMFRACIONAR = 'S' AND ({0}) 
AND P.INATIVO <> 'S'
ORDER BY 2
            ";

            String where = "";
            // COMPRAR PARA ESTOQUE ZERADO PQ ESTA NEGATIVO
            String s_estoNegativo = " P.ESTOATU < 0 ";
            String s_estoZerado = " P.ESTOATU = 0 ";
            String s_estoMenorMin = " P.ESTOATU < P.ESTOMIN ";
            String s_estoMenorIdeal = " P.ESTOATU < P.ESTOIDEAL ";

            // Reset on every call so a previous run's type does not carry over.
            TipoSugestao = enmTipoSugestao.Unidade; //Unidade é padrao
            // False until the first condition is appended, so only later conditions get a leading
            // OR; ticking zero and minimum yields " P.ESTOATU = 0  OR  P.ESTOATU < P.ESTOMIN ".
            bool bfirst = false;
            if (ckbEstoMenorZero.Checked)
            {
                if (!bfirst)
                {
                    where += s_estoNegativo;
                    bfirst = true;
                }
                else
                {
                    where += " OR " + s_estoNegativo;
                }
            }
            if (ckbEstoIgualZero.Checked)
            {
                if (!bfirst)
                {
                    where += s_estoZerado;
                    bfirst = true;
                }
                else
                {
                    where += " OR " + s_estoZerado;
                }
            }
            if (ckbEstoMenorMinimo.Checked)
            {
                if (!bfirst)
                {
                    where += s_estoMenorMin;
                    bfirst = true;
                }
                else
                {
                    where += " OR " + s_estoMenorMin;
                }
                // A later check can overwrite this, so ticking both minimum and ideal ends with
                // Ideal.
                TipoSugestao = enmTipoSugestao.Minimo;
            }
            if (ckbEstoMenorIdeal.Checked)
            {
                if (!bfirst)
                {
                    where += s_estoMenorIdeal;
                    bfirst = true;
                }
                else
                {
                    where += " OR " + s_estoMenorIdeal;
                }
                TipoSugestao = enmTipoSugestao.Ideal;
            }

            // If no box is ticked, the WHERE text is empty; HabBotao keeps confirm disabled in
            // that state.
            TemplateSelect = String.Format(TemplateSelect, where);
            _DSFILTRO = Global.Dados.db.AsDataset(TemplateSelect);

        }


        #region form methods

        /// <summary>
        /// Disables the button first, then re-enables it if any of the four boxes is checked,
        /// whether or not that box is enabled.
        /// </summary>
        void HabBotao()
        {
            this.btnConfirmar.Enabled = false;
            if(ckbEstoMenorZero.Checked)
            {
                this.btnConfirmar.Enabled = true;
            }
            else if(ckbEstoIgualZero.Checked)
            {
                this.btnConfirmar.Enabled = true;
            }
            else if(ckbEstoMenorMinimo.Checked)
            {
                this.btnConfirmar.Enabled = true;
            }
            else if(ckbEstoMenorIdeal.Checked)
            {
                this.btnConfirmar.Enabled = true;
            }
        }

        /// <summary>
        /// Produtos na cotação aberta ou no pedido aberto não pode ser add.
        /// </summary>
        public bool PodeAdd(String codbarra)
        {
            // The product is blocked if it appears in any quote with STATUS 'AB'. The barcode is
            // quoted through QuotedStr before being concatenated into the SQL.
            String SQLCOT = @" SELECT COUNT (*) FROM CDCOTACAO C " +
                @" INNER JOIN CDCOTACAOITEM CI "+
                @" ON (C.CODCOTACAO = CI.CODCOTACAO) " +
                @" WHERE STATUS = 'AB' AND CI.CODBARRA = " + Global.Dados.dbu.QuotedStr(codbarra);

            String SQLPE = @" SELECT COUNT (*) FROM CDPEDCOMPRA PC " +
                    @" INNER JOIN CDPEDCOMPRAITEM PCI " +
                    @" ON(PC.CODPEDCOMPRA = PCI.CODPEDCOMPRA) " +
                    @" WHERE STATUS = 'AB' AND CODBARRA = " + Global.Dados.dbu.QuotedStr(codbarra);

            int iCOT = Global.Dados.db.SQL(SQLCOT).ToInt();
            int iPE = Global.Dados.db.SQL(SQLPE).ToInt();
            // True only when both counts are zero.
            return (iCOT == 0 && iPE == 0);
        }

        #endregion


        #region form events
        /// <summary>
        /// Filtros runs first so DSFILTRO and TipoSugestao are filled before base.ToConfirm
        /// continues.
        /// </summary>
        public override void ToConfirm()
        {
            this.Filtros();
            base.ToConfirm();
        }

        /// <summary>
        /// Closes the form without calling Filtros, so DSFILTRO keeps whatever value it had before.
        /// </summary>
        public override void ToCancel()
        {
            this.Close();
            base.ToCancel();
        }

        /// <summary>
        /// Sets the initial enabled state of the confirm button from the designer's checkbox
        /// values.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            HabBotao();
            base.OnLoad(e);
            
            
        }
        #endregion

        private void ckbEstoMenorZero_CheckedChanged(object sender, EventArgs e)
        {
            HabBotao();
        }

        private void ckbEstoIgualZero_CheckedChanged(object sender, EventArgs e)
        {
            HabBotao();
        }

        /// <summary>
        /// Ticking ideal greys out the other three boxes but does not clear them, so any already
        /// ticked still join the WHERE in Filtros. It also enables the button that opens the
        /// ideal-stock evaluation.
        /// </summary>
        private void ckbEstoMenorIdeal_CheckedChanged(object sender, EventArgs e)
        {
            bool bvalue = this.ckbEstoMenorIdeal.Checked;
            this.btnAvaliarIdeal.Enabled = bvalue;
            this.ckbEstoIgualZero.Enabled = !bvalue;
            this.ckbEstoMenorZero.Enabled = !bvalue;
            this.ckbEstoMenorMinimo.Enabled = !bvalue;
            HabBotao();
        }

        private void ckbEstoMenorMinimo_CheckedChanged(object sender, EventArgs e)
        {
            HabBotao();
        }

        private void btnAvaliarIdeal_Click(object sender, EventArgs e)
        {
            // Shown modally with this form's CodForn and disposed once it closes.
            VELRIVEX.Compras.frmEstoqueIdeal form = new Compras.frmEstoqueIdeal();
            form.CodForn = this.CodForn;
            form.ShowDialog();
            form.Dispose();
        }

    }

}
