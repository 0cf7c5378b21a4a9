/*
 * Holds the values of one CDCOTFORNITEM row, the record that bsCDCOTFORNITEM loads, saves and
 * recalculates. Each column is a private field with a default and a plain property: strings start
 * empty, numbers zero, both dates at construction time and PREFERENCIAL at "N". The decimals split
 * into inputs and derived values: bsCDCOTFORNITEM.Calcula reads QTDEEMBAL, VLRUNCAIXA and every
 * PERC field, and writes QTDE, QTDETOTAL, BASETOTICMS and the VLR fields except VLRUNCAIXA and
 * VLRTOTICMS. Assign copies every field from another instance.
 */
using System;

namespace VELRIVEX.CRUD
{
    public class CDCOTFORNITEM
    {
        /// <summary>
        /// Row key: bsCDCOTFORNITEM.Open selects by it and Save uses it in the update's where
        /// clause, but Save never sends it as a column.
        /// </summary>
        private int _IDCOTFORNITEM = 0;
        private int _IDCOTFORN = 0;
        private string _CODBARRA = "";
        private string _DESCRNF = "";
        /// <summary>
        /// Units per package: Calcula divides QTDETOTAL and VLRUNCAIXA by it, and when it is 0 both
        /// quotients become 0 instead of throwing.
        /// </summary>
        private decimal _QTDEEMBAL = 0;
        private string _UNDCOMPRA = "";
        private decimal _ESTOMIN = 0;
        private decimal _ESTOATU = 0;
        /// <summary>
        /// Total units; Calcula snaps it to a whole number of packages, so 25 units with QTDEEMBAL
        /// 12 become 2 packages and QTDETOTAL 24.
        /// </summary>
        private decimal _QTDETOTAL = 0;
        private int _CODTRIB = 0;
        private decimal _BASETOTICMS = 0;
        /// <summary>
        /// The PERC fields hold percentages on a 0 to 100 scale: Calcula divides each by 100, so 5
        /// means five percent of VLRUNEMBAL.
        /// </summary>
        private decimal _PERCDESC = 0;
        private decimal _PERCFRETE = 0;
        private decimal _PERCDESPACES = 0;
        private decimal _PERCDESPFIN = 0;
        private decimal _PERCICMSCR = 0;
        private decimal _PERCSEGUR = 0;
        private decimal _PERCSUBS = 0;
        /// <summary>
        /// Calcula neither reads nor writes PRECOCUSTO or PRECOREAL; only Open, Save and Assign
        /// touch them in this code.
        /// </summary>
        private decimal _PRECOCUSTO = 0;
        private decimal _PRECOREAL = 0;
        private string _UNIDADE = "";
        /// <summary>
        /// Each VLR field that pairs with a PERC field is a per-unit amount, VLRUNEMBAL times that
        /// percentage over 100, set by Calcula.
        /// </summary>
        private decimal _VLRDESC = 0;
        private decimal _VLRDESPACES = 0;
        private decimal _VLRDESPFIN = 0;
        private decimal _VLRFRETE = 0;
        private decimal _VLRICMSCR = 0;
        private decimal _VLRIPI = 0;
        private decimal _VLRSEGUR = 0;
        private decimal _VLRSUBS = 0;
        /// <summary>
        /// Line total, set by Calcula as VLRUNEMBAL times QTDETOTAL, so the discount in VLRDESC
        /// does not lower it.
        /// </summary>
        private decimal _VLRTOTAL = 0;
        /// <summary>
        /// Input price per package; Calcula derives VLRUNEMBAL from it and leaves it unchanged.
        /// </summary>
        private decimal _VLRUNCAIXA = 0;
        private decimal _VLRUNEMBAL = 0;
        /// <summary>
        /// VLRTOTICMS, like TOTCUSTO and QTDETOTORIGEM below, is loaded, saved and copied but not
        /// computed by Calcula.
        /// </summary>
        private decimal _VLRTOTICMS = 0;
        /// <summary>
        /// Whole number of packages; Calcula sets it from QTDETOTAL divided by QTDEEMBAL, rounded
        /// to 0 decimals.
        /// </summary>
        private decimal _QTDE = 0;
        /// <summary>
        /// Multiplier for VLRFINAL; Calcula replaces 0 by 1 and stores that 1, so a row saved right
        /// after Calcula holds 1 rather than 0.
        /// </summary>
        private decimal _VALORMOEDA = 0;
        private decimal _VLRFINAL = 0;
        /// <summary>
        /// Both dates default to the moment the object is created, so a new row saved without
        /// setting them gets that time; Save sends them with enmTypeDateField.Date.
        /// </summary>
        private DateTime _DTCOTACAO = DateTime.Now;
        private DateTime _DTCOTFORN = DateTime.Now;
        /// <summary>
        /// Unit price after VLRDESC; Calcula sets it, but VLRFINAL is built from VLRUNEMBAL, not
        /// from this value.
        /// </summary>
        private decimal _VLRLIQUIDO = 0;
        /// <summary>
        /// Percentage taken off VLRTOTAL to get BASETOTICMS: 20 turns 240 into 192.
        /// </summary>
        private decimal _PERCREDUCAO = 0;
        private decimal _PERCIPI = 0;
        private decimal _TOTCUSTO = 0;
        private decimal _QTDETOTORIGEM = 0;
        /// <summary>
        /// Defaults to the string "N"; in this code it is only stored, loaded and copied.
        /// </summary>
        private string _PREFERENCIAL = "N";


        public int IDCOTFORNITEM{get { return _IDCOTFORNITEM; } set { _IDCOTFORNITEM = value; }}

        public int IDCOTFORN {get { return _IDCOTFORN; } set { _IDCOTFORN = value; }}

        public string CODBARRA {get { return _CODBARRA; } set { _CODBARRA = value; }}

        public string DESCRNF {get { return _DESCRNF; } set { _DESCRNF = value; }}

        public decimal QTDEEMBAL {get { return _QTDEEMBAL; } set { _QTDEEMBAL = value; }}

        public string UNDCOMPRA {get { return _UNDCOMPRA; } set { _UNDCOMPRA = value; }}

        public decimal ESTOMIN {get { return _ESTOMIN; } set { _ESTOMIN = value; }}

        public decimal ESTOATU {get { return _ESTOATU; } set { _ESTOATU = value; }}

        public decimal QTDETOTAL {get { return _QTDETOTAL; } set { _QTDETOTAL = value; }}

        public int CODTRIB {get { return _CODTRIB; } set { _CODTRIB = value; }}

        public decimal BASETOTICMS {get { return _BASETOTICMS; } set { _BASETOTICMS = value; }}

        public decimal PERCDESC {get { return _PERCDESC; } set { _PERCDESC = value; }}

        public decimal PERCFRETE {get { return _PERCFRETE; } set { _PERCFRETE = value; }}

        public decimal PERCDESPACES {get { return _PERCDESPACES; } set { _PERCDESPACES = value; }}

        public decimal PERCDESPFIN {get { return _PERCDESPFIN; } set { _PERCDESPFIN = value; }}

        public decimal PERCICMSCR {get { return _PERCICMSCR; } set { _PERCICMSCR = value; }}

        public decimal PERCSEGUR {get { return _PERCSEGUR; } set { _PERCSEGUR = value; }}

        public decimal PERCSUBS {get { return _PERCSUBS; } set { _PERCSUBS = value; }}

        public decimal PRECOCUSTO {get { return _PRECOCUSTO; } set { _PRECOCUSTO = value; }}

        public decimal PRECOREAL {get { return _PRECOREAL; } set { _PRECOREAL = value; }}

        public string UNIDADE {get { return _UNIDADE; } set { _UNIDADE = value; }}

        public decimal VLRDESC {get { return _VLRDESC; } set { _VLRDESC = value; }}

        public decimal VLRDESPACES {get { return _VLRDESPACES; } set { _VLRDESPACES = value; }}

        public decimal VLRDESPFIN {get { return _VLRDESPFIN; } set { _VLRDESPFIN = value; }}

        public decimal VLRFRETE {get { return _VLRFRETE; } set { _VLRFRETE = value; }}

        public decimal VLRICMSCR {get { return _VLRICMSCR; } set { _VLRICMSCR = value; }}

        public decimal VLRIPI {get { return _VLRIPI; } set { _VLRIPI = value; }}

        public decimal VLRSEGUR {get { return _VLRSEGUR; } set { _VLRSEGUR = value; }}

        public decimal VLRSUBS {get { return _VLRSUBS; } set { _VLRSUBS = value; }}

        public decimal VLRTOTAL {get { return _VLRTOTAL; } set { _VLRTOTAL = value; }}

        public decimal VLRUNCAIXA {get { return _VLRUNCAIXA; } set { _VLRUNCAIXA = value; }}

        public decimal VLRUNEMBAL {get { return _VLRUNEMBAL; } set { _VLRUNEMBAL = value; }}

        public decimal VLRTOTICMS {get { return _VLRTOTICMS; } set { _VLRTOTICMS = value; }}

        public decimal QTDE {get { return _QTDE; } set { _QTDE = value; }}

        public decimal VALORMOEDA {get { return _VALORMOEDA; } set { _VALORMOEDA = value; }}

        public decimal VLRFINAL {get { return _VLRFINAL; } set { _VLRFINAL = value; }}

        public DateTime DTCOTACAO {get { return _DTCOTACAO; } set { _DTCOTACAO = value; }}

        public DateTime DTCOTFORN {get { return _DTCOTFORN; } set { _DTCOTFORN = value; }}

        public decimal VLRLIQUIDO {get { return _VLRLIQUIDO; } set { _VLRLIQUIDO = value; }}

        public decimal PERCREDUCAO{get{return _PERCREDUCAO;} set { _PERCREDUCAO = value; }}

        public decimal PERCIPI {get {return _PERCIPI; } set { _PERCIPI = value; }}

        public decimal TOTCUSTO {get { return _TOTCUSTO; } set { _TOTCUSTO = value; }}

        public decimal QTDETOTORIGEM {get {return _QTDETOTORIGEM;} set {_QTDETOTORIGEM = value;} }

        public string PREFERENCIAL { get { return _PREFERENCIAL; } set { _PREFERENCIAL = value; } }

        /// <summary>
        /// Copies all 44 properties from tb, the key included, so the two instances match
        /// afterwards; nothing is recalculated, and a null tb throws NullReferenceException.
        /// </summary>
        public void Assign(CDCOTFORNITEM tb)
        {
            this.IDCOTFORNITEM = tb.IDCOTFORNITEM;
            this.IDCOTFORN = tb.IDCOTFORN;
            this.CODBARRA = tb.CODBARRA;
            this.DESCRNF = tb.DESCRNF;
            this.QTDEEMBAL = tb.QTDEEMBAL;
            this.UNDCOMPRA = tb.UNDCOMPRA;
            this.ESTOMIN = tb.ESTOMIN;
            this.ESTOATU = tb.ESTOATU;
            this.QTDETOTAL = tb.QTDETOTAL;
            this.CODTRIB = tb.CODTRIB;
            this.BASETOTICMS = tb.BASETOTICMS;
            this.PERCDESC = tb.PERCDESC;
            this.PERCFRETE = tb.PERCFRETE;
            this.PERCDESPACES = tb.PERCDESPACES;
            this.PERCDESPFIN = tb.PERCDESPFIN;
            this.PERCICMSCR = tb.PERCICMSCR;
            this.PERCSEGUR = tb.PERCSEGUR;
            this.PERCSUBS = tb.PERCSUBS;
            this.PRECOCUSTO = tb.PRECOCUSTO;
            this.PRECOREAL = tb.PRECOREAL;
            this.UNIDADE = tb.UNIDADE;
            this.VLRDESC = tb.VLRDESC;
            this.VLRDESPACES = tb.VLRDESPACES;
            this.VLRDESPFIN = tb.VLRDESPFIN;
            this.VLRFRETE = tb.VLRFRETE;
            this.VLRICMSCR = tb.VLRICMSCR;
            this.VLRIPI = tb.VLRIPI;
            this.VLRSEGUR = tb.VLRSEGUR;
            this.VLRSUBS = tb.VLRSUBS;
            this.VLRTOTAL = tb.VLRTOTAL;
            this.VLRUNCAIXA = tb.VLRUNCAIXA;
            this.VLRUNEMBAL = tb.VLRUNEMBAL;
            this.VLRTOTICMS = tb.VLRTOTICMS;
            this.QTDE = tb.QTDE;
            this.VALORMOEDA = tb.VALORMOEDA;
            this.VLRFINAL = tb.VLRFINAL;
            this.DTCOTACAO = tb.DTCOTACAO;
            this.DTCOTFORN = tb.DTCOTFORN;
            this.VLRLIQUIDO = tb.VLRLIQUIDO;
            this.PERCREDUCAO = tb.PERCREDUCAO;
            this.PERCIPI = tb.PERCIPI;
            this.TOTCUSTO = tb.TOTCUSTO;
            this.QTDETOTORIGEM = tb.QTDETOTORIGEM;
            this.PREFERENCIAL = tb.PREFERENCIAL;
        }
    }
}
