/*
 * Declares a plain data holder with a flat set of backing fields, one pass-through property per
 * field, and a single Assign method that copies another instance. No property computes, checks or
 * links any value. Every total, base, rate and price is therefore whatever a caller last stored,
 * and keeping them consistent is left to whoever sets them.
 */
namespace VELRIVEX.CRUD
{
    #region [ Classe ]
    /// <summary>
    /// One row of CDPEDCOMPRAITEM, a line of a purchase order, with its quantities, tax rates and
    /// bases, percentages, costs and prices. Numbers default to 0 and strings to empty.
    /// </summary>
    public class CDPEDCOMPRAITEM
    {
        /// <summary>
        /// CODITEM and CODPEDCOMPRA start at 0, and the class itself never assigns them. A new
        /// instance carries 0 in both until a caller sets them or Assign copies them from another
        /// row.
        /// </summary>
        private int _CODITEM = 0;
        private int _CODPEDCOMPRA = 0;
        /// <summary>
        /// String fields start as "", but the setters accept null, so a property set to null reads
        /// back null. Only string properties that were never set are sure to hold empty strings.
        /// </summary>
        private string _CODBARRA = "";
        private int _CODPROD = 0;
        private string _DESCRICAO = "";
        /// <summary>
        /// Decimal fields start at 0, so a value that was never set cannot be told apart from a
        /// real zero quantity, rate or price.
        /// </summary>
        private decimal _QTDE = 0;
        private decimal _QTDEEMBAL = 0;
        private string _UNIDADE = "";
        private decimal _PERCDESC = 0;
        private decimal _QTDERECEBIDA = 0;
        private decimal _QTDETOTAL = 0;
        /// <summary>
        /// BAIXADO starts false and changes only when a caller sets it or Assign copies it.
        /// </summary>
        private bool _BAIXADO = false;
        /// <summary>
        /// CODTRIB, like CODPROD and CODALIQ, is a plain int; the class does not check that it
        /// refers to anything.
        /// </summary>
        private int _CODTRIB = 0;
        private decimal _ALIQICMS = 0;
        private decimal _ALIQIPI = 0;
        private decimal _BASEICMS = 0;
        private decimal _BASEICMSUN = 0;
        private decimal _BASEIPI = 0;
        private decimal _BASESUBS = 0;
        private decimal _MARGBRUT = 0;
        private decimal _MARGLIQ = 0;
        private decimal _PERCFRETE = 0;
        private decimal _PERCDESPACES = 0;
        private decimal _PERCFIN = 0;
        private decimal _PERICMSDEB = 0;
        private decimal _PERCICMSCR = 0;
        private decimal _PERCOFINS = 0;
        private decimal _PERCPIS = 0;
        private decimal _PERCSEGUR = 0;
        private decimal _PERCSUBS = 0;
        private decimal _PERCDESPFIXAS = 0;
        private decimal _PERCDESPVAR = 0;
        private decimal _PRECOCUSTO = 0;
        private decimal _PRECOEFETIVO = 0;
        private decimal _PRECOREAL = 0;
        private decimal _PRECOVENDA = 0;
        /// <summary>
        /// Each VLR field is stored on its own, and setting one property never changes another. The
        /// fields agree with each other only as far as the caller keeps them so.
        /// </summary>
        private decimal _VLRUNEMBAL = 0;
        private decimal _VLRTOTAL = 0;
        private decimal _VLRCOFINS = 0;
        private decimal _VLRDESC = 0;
        private decimal _VLRDESPACES = 0;
        private decimal _VLRDESPFIN = 0;
        private decimal _VLRFRETE = 0;
        private decimal _VLRICMS = 0;
        private decimal _VLRICMSCR = 0;
        private decimal _VLRICMSDEB = 0;
        private decimal _VLRIPI = 0;
        private decimal _VLRMARGBRUT = 0;
        private decimal _VLRPIS = 0;
        private decimal _VLRSEGUR = 0;
        private decimal _VLRSUBS = 0;
        private decimal _VLRUNCAIXA = 0;
        private decimal _VLRTOTIPI = 0;
        private decimal _VLRTOTSUBS = 0;
        private decimal _VLRTOTICMS = 0;
        private decimal _VLRDESPFIXAS = 0;
        private decimal _VLRDESPVAR = 0;
        /// <summary>
        /// ISS and UNDCOMPRA are strings, unlike the numeric fields around them, so they start as
        /// "" rather than 0.
        /// </summary>
        private string _ISS = "";
        private string _UNDCOMPRA = "";
        private decimal _ULTPRECOVEND = 0;
        private decimal _ULTPRECOCUSTO = 0;
        /// <summary>
        /// CODALIQ is an int, while ALIQICMS and ALIQIPI are decimals; the class links the code to
        /// neither.
        /// </summary>
        private int _CODALIQ = 0;
        private decimal _PERCREDUC = 0;
		

        /// <summary>
        /// Every property reads and writes its backing field with no rounding, range check or
        /// trimming. Negative quantities, percentages above 100 and decimals with many places are
        /// stored exactly as given.
        /// </summary>
        public int CODITEM { get { return this._CODITEM; } set { this._CODITEM = value; } }
        public int CODPEDCOMPRA { get { return this._CODPEDCOMPRA; } set { this._CODPEDCOMPRA = value; } }
        public string CODBARRA { get { return this._CODBARRA; } set { this._CODBARRA = value; } }
        public int CODPROD { get { return this._CODPROD; } set { this._CODPROD = value; } }
        public string DESCRICAO { get { return this._DESCRICAO; } set { this._DESCRICAO = value; } }
        /// <summary>
        /// QTDE, QTDEEMBAL, QTDERECEBIDA and QTDETOTAL are four separate decimals with no rule
        /// between them, so QTDERECEBIDA may hold more than QTDE.
        /// </summary>
        public decimal QTDE { get { return this._QTDE; } set { this._QTDE = value; } }
        public decimal QTDEEMBAL { get { return this._QTDEEMBAL; } set { this._QTDEEMBAL = value; } }
        public string UNIDADE { get { return this._UNIDADE; } set { this._UNIDADE = value; } }
        public decimal PERCDESC { get { return this._PERCDESC; } set { this._PERCDESC = value; } }
        public decimal QTDERECEBIDA { get { return this._QTDERECEBIDA; } set { this._QTDERECEBIDA = value; } }
        public decimal QTDETOTAL { get { return this._QTDETOTAL; } set { this._QTDETOTAL = value; } }
        public bool BAIXADO { get { return this._BAIXADO; } set { this._BAIXADO = value; } }
        public int CODTRIB { get { return this._CODTRIB; } set { this._CODTRIB = value; } }
        public decimal ALIQICMS { get { return this._ALIQICMS; } set { this._ALIQICMS = value; } }
        public decimal ALIQIPI { get { return this._ALIQIPI; } set { this._ALIQIPI = value; } }
        public decimal BASEICMS { get { return this._BASEICMS; } set { this._BASEICMS = value; } }
        public decimal BASEICMSUN { get { return this._BASEICMSUN; } set { this._BASEICMSUN = value; } }
        public decimal BASEIPI { get { return this._BASEIPI; } set { this._BASEIPI = value; } }
        public decimal BASESUBS { get { return this._BASESUBS; } set { this._BASESUBS = value; } }
        public decimal MARGBRUT { get { return this._MARGBRUT; } set { this._MARGBRUT = value; } }
        public decimal MARGLIQ { get { return this._MARGLIQ; } set { this._MARGLIQ = value; } }
        public decimal PERCFRETE { get { return this._PERCFRETE; } set { this._PERCFRETE = value; } }
        public decimal PERCDESPACES { get { return this._PERCDESPACES; } set { this._PERCDESPACES = value; } }
        public decimal PERCFIN { get { return this._PERCFIN; } set { this._PERCFIN = value; } }
        public decimal PERICMSDEB { get { return this._PERICMSDEB; } set { this._PERICMSDEB = value; } }
        public decimal PERCICMSCR { get { return this._PERCICMSCR; } set { this._PERCICMSCR = value; } }
        public decimal PERCOFINS { get { return this._PERCOFINS; } set { this._PERCOFINS = value; } }
        public decimal PERCPIS { get { return this._PERCPIS; } set { this._PERCPIS = value; } }
        public decimal PERCSEGUR { get { return this._PERCSEGUR; } set { this._PERCSEGUR = value; } }
        public decimal PERCSUBS { get { return this._PERCSUBS; } set { this._PERCSUBS = value; } }
        public decimal PERCDESPFIXAS { get { return this._PERCDESPFIXAS; } set { this._PERCDESPFIXAS = value; } }
        public decimal PERCDESPVAR { get { return this._PERCDESPVAR; } set { this._PERCDESPVAR = value; } }
        public decimal PRECOCUSTO { get { return this._PRECOCUSTO; } set { this._PRECOCUSTO = value; } }
        public decimal PRECOEFETIVO { get { return this._PRECOEFETIVO; } set { this._PRECOEFETIVO = value; } }
        public decimal PRECOREAL { get { return this._PRECOREAL; } set { this._PRECOREAL = value; } }
        public decimal PRECOVENDA { get { return this._PRECOVENDA; } set { this._PRECOVENDA = value; } }
        public decimal VLRUNEMBAL { get { return this._VLRUNEMBAL; } set { this._VLRUNEMBAL = value; } }
        public decimal VLRTOTAL { get { return this._VLRTOTAL; } set { this._VLRTOTAL = value; } }
        public decimal VLRCOFINS { get { return this._VLRCOFINS; } set { this._VLRCOFINS = value; } }
        public decimal VLRDESC { get { return this._VLRDESC; } set { this._VLRDESC = value; } }
        public decimal VLRDESPACES { get { return this._VLRDESPACES; } set { this._VLRDESPACES = value; } }
        public decimal VLRDESPFIN { get { return this._VLRDESPFIN; } set { this._VLRDESPFIN = value; } }
        public decimal VLRFRETE { get { return this._VLRFRETE; } set { this._VLRFRETE = value; } }
        public decimal VLRICMS { get { return this._VLRICMS; } set { this._VLRICMS = value; } }
        public decimal VLRICMSCR { get { return this._VLRICMSCR; } set { this._VLRICMSCR = value; } }
        public decimal VLRICMSDEB { get { return this._VLRICMSDEB; } set { this._VLRICMSDEB = value; } }
        public decimal VLRIPI { get { return this._VLRIPI; } set { this._VLRIPI = value; } }
        public decimal VLRMARGBRUT { get { return this._VLRMARGBRUT; } set { this._VLRMARGBRUT = value; } }
        public decimal VLRPIS { get { return this._VLRPIS; } set { this._VLRPIS = value; } }
        public decimal VLRSEGUR { get { return this._VLRSEGUR; } set { this._VLRSEGUR = value; } }
        public decimal VLRSUBS { get { return this._VLRSUBS; } set { this._VLRSUBS = value; } }
        public decimal VLRUNCAIXA { get { return this._VLRUNCAIXA; } set { this._VLRUNCAIXA = value; } }
        public decimal VLRTOTIPI { get { return this._VLRTOTIPI; } set { this._VLRTOTIPI = value; } }
        public decimal VLRTOTSUBS { get { return this._VLRTOTSUBS; } set { this._VLRTOTSUBS = value; } }
        public decimal VLRTOTICMS { get { return this._VLRTOTICMS; } set { this._VLRTOTICMS = value; } }
        public decimal VLRDESPFIXAS { get { return this._VLRDESPFIXAS; } set { this._VLRDESPFIXAS = value; } }
        public decimal VLRDESPVAR { get { return this._VLRDESPVAR; } set { this._VLRDESPVAR = value; } }
        public string ISS { get { return this._ISS; } set { this._ISS = value; } }
        public string UNDCOMPRA { get { return this._UNDCOMPRA; } set { this._UNDCOMPRA = value; } }
        /// <summary>
        /// ULTPRECOVEND and ULTPRECOCUSTO are separate from PRECOVENDA and PRECOCUSTO, so updating
        /// one pair leaves the other untouched.
        /// </summary>
        public decimal ULTPRECOVEND { get { return this._ULTPRECOVEND; } set { this._ULTPRECOVEND = value; } }
        public decimal ULTPRECOCUSTO { get { return this._ULTPRECOCUSTO; } set { this._ULTPRECOCUSTO = value; } }
        public int CODALIQ { get { return this._CODALIQ; } set { this._CODALIQ = value; } }
        public decimal PERCREDUC { get { return this._PERCREDUC; } set { this._PERCREDUC = value; } }

        /// <summary>
        /// Copies every field of tb into this row, including CODITEM and CODPEDCOMPRA. The copy
        /// therefore points at the same stored row and order unless those two fields are changed
        /// afterwards.
        /// </summary>
        public void Assign(CDPEDCOMPRAITEM tb)
        {
            // A null tb throws NullReferenceException here, before any field is changed. Passing
            // the same instance copies each value onto itself and leaves it unchanged.
            CODITEM = tb.CODITEM;
            CODPEDCOMPRA = tb.CODPEDCOMPRA;
            // Strings are copied as references, which has no side effects because strings are
            // immutable. Decimals, ints and the bool are value types, so the two rows share no
            // state afterwards.
            CODBARRA = tb.CODBARRA;
            CODPROD = tb.CODPROD;
            DESCRICAO = tb.DESCRICAO;
            // The order of these assignments does not matter, since no setter reads or changes
            // another field.
            QTDE = tb.QTDE;
            QTDEEMBAL = tb.QTDEEMBAL;
            UNIDADE = tb.UNIDADE;
            PERCDESC = tb.PERCDESC;
            QTDERECEBIDA = tb.QTDERECEBIDA;
            QTDETOTAL = tb.QTDETOTAL;
            BAIXADO = tb.BAIXADO;
            CODTRIB = tb.CODTRIB;
            ALIQICMS = tb.ALIQICMS;
            ALIQIPI = tb.ALIQIPI;
            BASEICMS = tb.BASEICMS;
            BASEICMSUN = tb.BASEICMSUN;
            BASEIPI = tb.BASEIPI;
            BASESUBS = tb.BASESUBS;
            MARGBRUT = tb.MARGBRUT;
            MARGLIQ = tb.MARGLIQ;
            PERCFRETE = tb.PERCFRETE;
            PERCDESPACES = tb.PERCDESPACES;
            PERCFIN = tb.PERCFIN;
            PERICMSDEB = tb.PERICMSDEB;
            PERCICMSCR = tb.PERCICMSCR;
            PERCOFINS = tb.PERCOFINS;
            PERCPIS = tb.PERCPIS;
            PERCSEGUR = tb.PERCSEGUR;
            PERCSUBS = tb.PERCSUBS;
            PERCDESPFIXAS = tb.PERCDESPFIXAS;
            PERCDESPVAR = tb.PERCDESPVAR;
            PRECOCUSTO = tb.PRECOCUSTO;
            PRECOEFETIVO = tb.PRECOEFETIVO;
            PRECOREAL = tb.PRECOREAL;
            PRECOVENDA = tb.PRECOVENDA;
            VLRUNEMBAL = tb.VLRUNEMBAL;
            VLRTOTAL = tb.VLRTOTAL;
            VLRCOFINS = tb.VLRCOFINS;
            VLRDESC = tb.VLRDESC;
            VLRDESPACES = tb.VLRDESPACES;
            VLRDESPFIN = tb.VLRDESPFIN;
            VLRFRETE = tb.VLRFRETE;
            VLRICMS = tb.VLRICMS;
            VLRICMSCR = tb.VLRICMSCR;
            VLRICMSDEB = tb.VLRICMSDEB;
            VLRIPI = tb.VLRIPI;
            VLRMARGBRUT = tb.VLRMARGBRUT;
            VLRPIS = tb.VLRPIS;
            VLRSEGUR = tb.VLRSEGUR;
            VLRSUBS = tb.VLRSUBS;
            VLRUNCAIXA = tb.VLRUNCAIXA;
            VLRTOTIPI = tb.VLRTOTIPI;
            VLRTOTSUBS = tb.VLRTOTSUBS;
            VLRTOTICMS = tb.VLRTOTICMS;
            VLRDESPFIXAS = tb.VLRDESPFIXAS;
            VLRDESPVAR = tb.VLRDESPVAR;
            ISS = tb.ISS;
            UNDCOMPRA = tb.UNDCOMPRA;
            ULTPRECOVEND = tb.ULTPRECOVEND;
            ULTPRECOCUSTO = tb.ULTPRECOCUSTO;
            CODALIQ = tb.CODALIQ;
            // Every property must have a line here. A property added to the class but not to
            // Assign keeps the target's old value after a copy, with no error raised.
            PERCREDUC = tb.PERCREDUC;
        }
    }

    #endregion
}
