/*
 * Loads, saves and recalculates one CDCOTFORNITEM row held in Tab. Open copies every column of the
 * row with the given IDCOTFORNITEM into Tab, Save sends every column but the key to an insert or
 * update, and Calcula derives quantities and per-unit amounts from the packaging, the package
 * price and the PERC fields. The private Tributos and Custo properties read Tab live, so VLRFINAL
 * reflects the amounts Calcula has just written. Calcula changes Tab only in memory; a Save is
 * needed to store its results.
 */
using System;
using System.Data;
using Draberix.Class;
using Draberix.Sql_Assistant;
using Draberix.Database;

namespace VELRIVEX.CRUD
{
    public class bsCDCOTFORNITEM : mdlCrud
    {
        /// <summary>
        /// The Tab setter can swap this instance; Tributos, Custo, Open and Assign all work on
        /// whichever instance is current.
        /// </summary>
        private CDCOTFORNITEM _Tab = new CDCOTFORNITEM();
        public bsCDCOTFORNITEM(DatabaseConnection adb, SqlAssistant asa): base(adb, asa){}

        /// <summary>
        /// Sum of the six per-unit add-ons VLRSUBS, VLRFRETE, VLRIPI, VLRSEGUR, VLRDESPFIN and
        /// VLRDESPACES; VLRDESC and VLRICMSCR are not part of it.
        /// </summary>
        private decimal Tributos
        {
            get
            {
                return _Tab.VLRSUBS + _Tab.VLRFRETE + _Tab.VLRIPI + _Tab.VLRSEGUR + _Tab.VLRDESPFIN + _Tab.VLRDESPACES;
            }
        }

        /// <summary>
        /// Per-unit cost: VLRUNEMBAL plus Tributos minus VLRICMSCR; with 10, add-ons totalling 1.5
        /// and VLRICMSCR 1.2 it gives 10.3.
        /// </summary>
        private decimal Custo
        {
            get
            {
                return _Tab.VLRUNEMBAL + this.Tributos - this.Tab.VLRICMSCR;
            }
        }

        public CDCOTFORNITEM Tab { get { return _Tab; } set { _Tab = value; } }

        /// <summary>
        /// Leaves Tab untouched when no row has this id; otherwise every field is overwritten from
        /// the row.
        /// </summary>
        public override void Open(int id)
        {
            DataSet d = base.db.AsDataset(" Select * from CDCOTFORNITEM where IDCOTFORNITEM = " + id.ToString());
            if ((d.Tables.Count > 0) && (d.Tables[0].Rows.Count > 0))
            {
                _Tab.IDCOTFORNITEM = ConvertValue.ToInt("IDCOTFORNITEM", d);
                _Tab.IDCOTFORN = ConvertValue.ToInt("IDCOTFORN", d);
                _Tab.CODBARRA = ConvertValue.ToString("CODBARRA", d);
                _Tab.DESCRNF = ConvertValue.ToString("DESCRNF", d);
                _Tab.QTDEEMBAL = ConvertValue.ToDecimal("QTDEEMBAL", d);
                _Tab.UNDCOMPRA = ConvertValue.ToString("UNDCOMPRA", d);
                _Tab.ESTOMIN = ConvertValue.ToDecimal("ESTOMIN", d);
                _Tab.ESTOATU = ConvertValue.ToDecimal("ESTOATU", d);
                _Tab.QTDETOTAL = ConvertValue.ToDecimal("QTDETOTAL", d);
                _Tab.CODTRIB = ConvertValue.ToInt("CODTRIB", d);
                _Tab.BASETOTICMS = ConvertValue.ToDecimal("BASETOTICMS", d);
                _Tab.PERCDESC = ConvertValue.ToDecimal("PERCDESC", d);
                _Tab.PERCFRETE = ConvertValue.ToDecimal("PERCFRETE", d);
                _Tab.PERCDESPACES = ConvertValue.ToDecimal("PERCDESPACES", d);
                _Tab.PERCDESPFIN = ConvertValue.ToDecimal("PERCDESPFIN", d);
                _Tab.PERCICMSCR = ConvertValue.ToDecimal("PERCICMSCR", d);
                _Tab.PERCSEGUR = ConvertValue.ToDecimal("PERCSEGUR", d);
                _Tab.PERCSUBS = ConvertValue.ToDecimal("PERCSUBS", d);
                _Tab.PRECOCUSTO = ConvertValue.ToDecimal("PRECOCUSTO", d);
                _Tab.PRECOREAL = ConvertValue.ToDecimal("PRECOREAL", d);
                _Tab.UNIDADE = ConvertValue.ToString("UNIDADE", d);
                _Tab.VLRDESC = ConvertValue.ToDecimal("VLRDESC", d);
                _Tab.VLRDESPACES = ConvertValue.ToDecimal("VLRDESPACES", d);
                _Tab.VLRDESPFIN = ConvertValue.ToDecimal("VLRDESPFIN", d);
                _Tab.VLRFRETE = ConvertValue.ToDecimal("VLRFRETE", d);
                _Tab.VLRICMSCR = ConvertValue.ToDecimal("VLRICMSCR", d);
                _Tab.VLRIPI = ConvertValue.ToDecimal("VLRIPI", d);
                _Tab.VLRSEGUR = ConvertValue.ToDecimal("VLRSEGUR", d);
                _Tab.VLRSUBS = ConvertValue.ToDecimal("VLRSUBS", d);
                _Tab.VLRTOTAL = ConvertValue.ToDecimal("VLRTOTAL", d);
                _Tab.VLRUNCAIXA = ConvertValue.ToDecimal("VLRUNCAIXA", d);
                _Tab.VLRUNEMBAL = ConvertValue.ToDecimal("VLRUNEMBAL", d);
                _Tab.VLRTOTICMS = ConvertValue.ToDecimal("VLRTOTICMS", d);
                _Tab.QTDE = ConvertValue.ToDecimal("QTDE", d);
                _Tab.VALORMOEDA = ConvertValue.ToDecimal("VALORMOEDA", d);
                _Tab.VLRFINAL = ConvertValue.ToDecimal("VLRFINAL", d);
                _Tab.DTCOTACAO = ConvertValue.ToDateTime("DTCOTACAO", d);
                _Tab.DTCOTFORN = ConvertValue.ToDateTime("DTCOTFORN", d);
                _Tab.VLRLIQUIDO = ConvertValue.ToDecimal("VLRLIQUIDO", d);
                _Tab.PERCREDUCAO = ConvertValue.ToDecimal("PERCREDUCAO",d);
                _Tab.PERCIPI = ConvertValue.ToDecimal("PERCIPI", d);
                _Tab.TOTCUSTO = ConvertValue.ToDecimal("TOTCUSTO", d);
                _Tab.QTDETOTORIGEM = ConvertValue.ToDecimal("QTDETOTORIGEM", d);
                _Tab.PREFERENCIAL = ConvertValue.ToString("PREFERENCIAL",d);
            }
        }

        /// <summary>
        /// Copies bs's values into this object's own Tab instance rather than sharing bs.Tab.
        /// </summary>
        public void Assign(bsCDCOTFORNITEM bs)
        {
            _Tab.Assign(bs.Tab);
        }

        public override Boolean Save(enmCrud tp)
        {
            // sa may be shared with other CRUD objects, so its field list and table are reset
            // first.
            sa.Clear();
            sa.Table = "CDCOTFORNITEM";
            sa.AddField("IDCOTFORN", _Tab.IDCOTFORN);
            sa.AddField("CODBARRA", _Tab.CODBARRA);
            sa.AddField("DESCRNF", _Tab.DESCRNF);
            sa.AddField("QTDEEMBAL", _Tab.QTDEEMBAL);
            sa.AddField("UNDCOMPRA", _Tab.UNDCOMPRA);
            sa.AddField("ESTOMIN", _Tab.ESTOMIN);
            sa.AddField("ESTOATU", _Tab.ESTOATU);
            sa.AddField("QTDETOTAL", _Tab.QTDETOTAL);
            sa.AddField("CODTRIB", _Tab.CODTRIB);
            sa.AddField("BASETOTICMS", _Tab.BASETOTICMS);
            sa.AddField("PERCDESC", _Tab.PERCDESC);
            sa.AddField("PERCFRETE", _Tab.PERCFRETE);
            sa.AddField("PERCDESPACES", _Tab.PERCDESPACES);
            sa.AddField("PERCDESPFIN", _Tab.PERCDESPFIN);
            sa.AddField("PERCICMSCR", _Tab.PERCICMSCR);
            sa.AddField("PERCSEGUR", _Tab.PERCSEGUR);
            sa.AddField("PERCSUBS", _Tab.PERCSUBS);
            sa.AddField("PRECOCUSTO", _Tab.PRECOCUSTO);
            sa.AddField("PRECOREAL", _Tab.PRECOREAL);
            sa.AddField("UNIDADE", _Tab.UNIDADE);
            sa.AddField("VLRDESC", _Tab.VLRDESC);
            sa.AddField("VLRDESPACES", _Tab.VLRDESPACES);
            sa.AddField("VLRDESPFIN", _Tab.VLRDESPFIN);
            sa.AddField("VLRFRETE", _Tab.VLRFRETE);
            sa.AddField("VLRICMSCR", _Tab.VLRICMSCR);
            sa.AddField("VLRIPI", _Tab.VLRIPI);
            sa.AddField("VLRSEGUR", _Tab.VLRSEGUR);
            sa.AddField("VLRSUBS", _Tab.VLRSUBS);
            sa.AddField("VLRTOTAL", _Tab.VLRTOTAL);
            sa.AddField("VLRUNCAIXA", _Tab.VLRUNCAIXA);
            sa.AddField("VLRUNEMBAL", _Tab.VLRUNEMBAL);
            sa.AddField("VLRTOTICMS", _Tab.VLRTOTICMS);
            sa.AddField("QTDE", _Tab.QTDE);
            sa.AddField("VALORMOEDA", _Tab.VALORMOEDA);
            sa.AddField("VLRFINAL",_Tab.VLRFINAL);
            sa.AddField("DTCOTACAO", enmTypeDateField.Date, _Tab.DTCOTACAO);
            sa.AddField("DTCOTFORN", enmTypeDateField.Date, _Tab.DTCOTFORN);
            sa.AddField("VLRLIQUIDO", _Tab.VLRLIQUIDO);
            sa.AddField("PERCREDUCAO", _Tab.PERCREDUCAO);
            sa.AddField("PERCIPI", _Tab.PERCIPI);
            sa.AddField("TOTCUSTO", _Tab.TOTCUSTO);
            sa.AddField("QTDETOTORIGEM", _Tab.QTDETOTORIGEM);
            sa.AddField("PREFERENCIAL", _Tab.PREFERENCIAL);

            // Insert names IDCOTFORNITEM as the key column and, unlike the header's Save, reads no
            // generated id back into Tab.
            if (tp == enmCrud.Inserir)
                return sa.Insert("IDCOTFORNITEM");
            else
                return sa.Update(" where IDCOTFORNITEM = " + _Tab.IDCOTFORNITEM.ToString());
        }

        /// <summary>
        /// Recomputes Tab from QTDEEMBAL, QTDETOTAL, VLRUNCAIXA, the PERC fields and VALORMOEDA;
        /// the steps must stay in this order, since later lines read values set by earlier ones.
        /// </summary>
        public void Calcula()
        {
            // A zero multiplier would make VLRFINAL 0, so it is treated as 1 and stored.
            if (this.Tab.VALORMOEDA == 0)
            {
                this.Tab.VALORMOEDA = 1;
            }

            // Math.Round on a decimal with 0 digits rounds halves to the even number: 30 units in
            // packages of 12 give 2.5, so 2 packages, while 42 units give 3.5, so 4.
            this.Tab.QTDE = this.Tab.QTDEEMBAL != 0 ? Math.Round(this.Tab.QTDETOTAL / this.Tab.QTDEEMBAL,0) : 0;
            // QTDETOTAL is then snapped to whole packages, 2 × 12 = 24; with QTDEEMBAL 0 both QTDE
            // and QTDETOTAL become 0.
            this.Tab.QTDETOTAL = this.Tab.QTDE * this.Tab.QTDEEMBAL;

            // Package price spread over its units: 120 for 12 units gives 10; a zero QTDEEMBAL
            // gives 0 instead of dividing by zero.
            this.Tab.VLRUNEMBAL = this.Tab.QTDEEMBAL != 0 ? this.Tab.VLRUNCAIXA / this.Tab.QTDEEMBAL : 0;
            // PERCDESC 5 on 10 gives VLRDESC 0.5 and VLRLIQUIDO 9.5.
            this.Tab.VLRDESC = this.Tab.VLRUNEMBAL * this.Tab.PERCDESC / 100;
            this.Tab.VLRLIQUIDO = this.Tab.VLRUNEMBAL - this.Tab.VLRDESC;

            // Line total is the unit count times the unit price: 2 packages of 12 at 10 give 240.
            this.Tab.VLRTOTAL = this.Tab.VLRUNEMBAL * this.Tab.QTDETOTAL;
            // VLRTOTAL reduced by PERCREDUCAO percent: 240 with 20 gives 240 × 0.8 = 192, and
            // PERCREDUCAO 0 leaves it equal to VLRTOTAL.
            this.Tab.BASETOTICMS = this.Tab.VLRTOTAL * (1 - (this.Tab.PERCREDUCAO / 100));

            // Custo subtracts this amount while it adds the six below through Tributos; all are
            // per unit, from VLRUNEMBAL, so PERCICMSCR 12 on 10 gives 1.2.
            this.Tab.VLRICMSCR = this.Tab.VLRUNEMBAL * this.Tab.PERCICMSCR / 100;
            
            this.Tab.VLRSUBS = this.Tab.VLRUNEMBAL * this.Tab.PERCSUBS / 100;
            this.Tab.VLRFRETE = this.Tab.VLRUNEMBAL * this.Tab.PERCFRETE / 100;
            this.Tab.VLRIPI = this.Tab.VLRUNEMBAL * this.Tab.PERCIPI / 100;
            this.Tab.VLRSEGUR = this.Tab.VLRUNEMBAL * this.Tab.PERCSEGUR / 100;
            this.Tab.VLRDESPFIN = this.Tab.VLRUNEMBAL * this.Tab.PERCDESPFIN / 100;
            this.Tab.VLRDESPACES = this.Tab.VLRUNEMBAL * this.Tab.PERCDESPACES / 100;

            // Runs last because Custo reads the amounts set above: a Custo of 10.3 gives 10.3 with
            // VALORMOEDA 1 and 20.6 with 2.
            this.Tab.VLRFINAL = this.Custo * this.Tab.VALORMOEDA;


        }

    }
}
