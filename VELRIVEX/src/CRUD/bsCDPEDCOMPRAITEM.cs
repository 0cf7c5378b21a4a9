/*
 * Two table wrappers built on mdlCrud, one for CDPEDCOMPRAITEM rows and one for PRODFORN rows,
 * each keeping the current row in a Tab object. Open reads one row by key through the inherited db
 * and ConvertValue and copies its columns into Tab. Save rebuilds the shared sa assistant with
 * Tab's columns and inserts or updates by key. For item rows, Calculos derives quantities, totals,
 * the ICMS base, unit prices, cost and percentage columns from values already in Tab and from
 * wrapper fields set by the caller. The CalcVlr methods turn those percentages back into values
 * without storing them.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Draberix.Class;
using Draberix.Database;
using Draberix.Sql_Assistant;

namespace VELRIVEX.CRUD
{
    /// <summary>
    /// Holds one CDPEDCOMPRAITEM row in _Tab plus wrapper-only decimals; Open and Save persist only
    /// _Tab, so the wrapper decimals start at zero on every new instance.
    /// </summary>
    public class bsCDPEDCOMPRAITEM : mdlCrud
    {
        private CDPEDCOMPRAITEM _Tab = new CDPEDCOMPRAITEM();

        private List<bsCDPEDCOMPRAITEM> _Itens = new List<bsCDPEDCOMPRAITEM>();
        /// <summary>
        /// BaseICMS and CustoTotal are outputs of Calculos, while the percentage fields below are
        /// partly inputs and partly outputs; Save writes none of them.
        /// </summary>
        private decimal _BaseICMS = 0;
        private decimal _CustoTotal = 0;
        private decimal _PercIPI = 0;

        private decimal _PercDespFin = 0;

        /// <summary>
        /// Used only for Tab.VLRICMS at the end of Calculos; it is separate from Tab.ALIQICMS,
        /// which drives Tab.VLRTOTICMS.
        /// </summary>
        private decimal _PercAliqICMS = 0;
        /// <summary>
        /// Reduction applied to TotalCaixa in Calculos: 20 keeps 80% of the total as BaseICMS, and
        /// 0 keeps all of it.
        /// </summary>
        decimal _PercReducao = 0;

        public bsCDPEDCOMPRAITEM(DatabaseConnection adb, SqlAssistant asa)
            : base(adb, asa)
        {
        }
        public decimal PercAliqICMS { get { return _PercAliqICMS; } set { _PercAliqICMS = value; } }

        public CDPEDCOMPRAITEM Tab
        {
            get { return _Tab; }
            set { _Tab = value; }
        }


        /// <summary>
        /// Recomputed from Tab on every read, so it follows VLRTOTAL after Calculos changes it; for
        /// example, 500 total less 20 discount gives 480.
        /// </summary>
        public decimal TotalCaixa
        {
            get { return Tab.VLRTOTAL - Tab.VLRDESC; }

        }
        public decimal BaseICMS
        {
            get { return _BaseICMS; }
            set { _BaseICMS = value; }
        }
        public decimal CustoTotal
        {
            get { return _CustoTotal; }
            set { _CustoTotal = value; }
            
        }
        public decimal PercIPI
        {
            get { return _PercIPI; }
            set { _PercIPI = value; }
           
        }
        public decimal PercDespFin
        {
            get { return _PercDespFin; }
            set { _PercDespFin = value; }
            
        }
        public decimal PercReducao
        {
            get { return _PercReducao; }
            set { _PercReducao = value; }
        }
        public List<bsCDPEDCOMPRAITEM> Itens
        {
            get { return _Itens; }
            set { _Itens = value; }
        }
        /// <summary>
        /// The key is joined into the SQL text as an integer; when no table or no row comes back,
        /// Tab keeps whatever values it held before, and the wrapper decimals are never loaded
        /// here.
        /// </summary>
        public override void Open(int ID)
        {
            DataSet d = db.AsDataset(" Select * from CDPEDCOMPRAITEM where CODITEM = " + ID.ToString());
            if (d.Tables.Count != 0)
                if (d.Tables[0].Rows.Count != 0)
                {
                    _Tab.CODITEM = ConvertValue.ToInt("CODITEM", d);
                    _Tab.CODPEDCOMPRA = ConvertValue.ToInt("CODPEDCOMPRA", d);
                    _Tab.CODBARRA = ConvertValue.ToString("CODBARRA", d);
                    _Tab.CODPROD = ConvertValue.ToInt("CODPROD", d);
                    _Tab.DESCRICAO = ConvertValue.ToString("DESCRICAO", d);
                    _Tab.QTDE = ConvertValue.ToDecimal("QTDE", d);
                    _Tab.QTDEEMBAL = ConvertValue.ToDecimal("QTDEEMBAL", d);
                    _Tab.UNIDADE = ConvertValue.ToString("UNIDADE", d);
                    _Tab.PERCDESC = ConvertValue.ToDecimal("PERCDESC", d);
                    _Tab.QTDERECEBIDA = ConvertValue.ToDecimal("QTDERECEBIDA", d);
                    _Tab.QTDETOTAL = ConvertValue.ToDecimal("QTDETOTAL", d);
                    _Tab.BAIXADO = ConvertValue.ToBool("BAIXADO", d);
                    _Tab.CODTRIB = ConvertValue.ToInt("CODTRIB", d);
                    _Tab.ALIQICMS = ConvertValue.ToDecimal("ALIQICMS", d);
                    _Tab.ALIQIPI = ConvertValue.ToDecimal("ALIQIPI", d);
                    _Tab.BASEICMS = ConvertValue.ToDecimal("BASEICMS", d);
                    _Tab.BASEICMSUN = ConvertValue.ToDecimal("BASEICMSUN", d);
                    _Tab.BASEIPI = ConvertValue.ToDecimal("BASEIPI", d);
                    _Tab.BASESUBS = ConvertValue.ToDecimal("BASESUBS", d);
                    _Tab.MARGBRUT = ConvertValue.ToDecimal("MARGBRUT", d);
                    _Tab.MARGLIQ = ConvertValue.ToDecimal("MARGLIQ", d);
                    _Tab.PERCFRETE = ConvertValue.ToDecimal("PERCFRETE", d);
                    _Tab.PERCDESPACES = ConvertValue.ToDecimal("PERCDESPACES", d);
                    _Tab.PERCFIN = ConvertValue.ToDecimal("PERCFIN", d);
                    _Tab.PERICMSDEB = ConvertValue.ToDecimal("PERICMSDEB", d);
                    _Tab.PERCICMSCR = ConvertValue.ToDecimal("PERCICMSCR", d);
                    _Tab.PERCOFINS = ConvertValue.ToDecimal("PERCOFINS", d);
                    _Tab.PERCPIS = ConvertValue.ToDecimal("PERCPIS", d);
                    _Tab.PERCSEGUR = ConvertValue.ToDecimal("PERCSEGUR", d);
                    _Tab.PERCSUBS = ConvertValue.ToDecimal("PERCSUBS", d);
                    _Tab.PERCDESPFIXAS = ConvertValue.ToDecimal("PERCDESPFIXAS", d);
                    _Tab.PERCDESPVAR = ConvertValue.ToDecimal("PERCDESPVAR", d);
                    _Tab.PRECOCUSTO = ConvertValue.ToDecimal("PRECOCUSTO", d);
                    _Tab.PRECOEFETIVO = ConvertValue.ToDecimal("PRECOEFETIVO", d);
                    _Tab.PRECOREAL = ConvertValue.ToDecimal("PRECOREAL", d);
                    _Tab.PRECOVENDA = ConvertValue.ToDecimal("PRECOVENDA", d);
                    _Tab.VLRUNEMBAL = ConvertValue.ToDecimal("VLRUNEMBAL", d);
                    _Tab.VLRTOTAL = ConvertValue.ToDecimal("VLRTOTAL", d);
                    _Tab.VLRCOFINS = ConvertValue.ToDecimal("VLRCOFINS", d);
                    _Tab.VLRDESC = ConvertValue.ToDecimal("VLRDESC", d);
                    _Tab.VLRDESPACES = ConvertValue.ToDecimal("VLRDESPACES", d);
                    _Tab.VLRDESPFIN = ConvertValue.ToDecimal("VLRDESPFIN", d);
                    _Tab.VLRFRETE = ConvertValue.ToDecimal("VLRFRETE", d);
                    _Tab.VLRICMS = ConvertValue.ToDecimal("VLRICMS", d);
                    _Tab.VLRICMSCR = ConvertValue.ToDecimal("VLRICMSCR", d);
                    _Tab.VLRICMSDEB = ConvertValue.ToDecimal("VLRICMSDEB", d);
                    _Tab.VLRIPI = ConvertValue.ToDecimal("VLRIPI", d);
                    _Tab.VLRMARGBRUT = ConvertValue.ToDecimal("VLRMARGBRUT", d);
                    _Tab.VLRPIS = ConvertValue.ToDecimal("VLRPIS", d);
                    _Tab.VLRSEGUR = ConvertValue.ToDecimal("VLRSEGUR", d);
                    _Tab.VLRSUBS = ConvertValue.ToDecimal("VLRSUBS", d);
                    _Tab.VLRUNCAIXA = ConvertValue.ToDecimal("VLRUNCAIXA", d);
                    _Tab.VLRTOTIPI = ConvertValue.ToDecimal("VLRTOTIPI", d);
                    _Tab.VLRTOTSUBS = ConvertValue.ToDecimal("VLRTOTSUBS", d);
                    _Tab.VLRTOTICMS = ConvertValue.ToDecimal("VLRTOTICMS", d);
                    _Tab.VLRDESPFIXAS = ConvertValue.ToDecimal("VLRDESPFIXAS", d);
                    _Tab.VLRDESPVAR = ConvertValue.ToDecimal("VLRDESPVAR", d);
                    _Tab.ISS = ConvertValue.ToString("ISS", d);
                    _Tab.UNDCOMPRA = ConvertValue.ToString("UNDCOMPRA", d);
                    _Tab.ULTPRECOVEND = ConvertValue.ToDecimal("ULTPRECOVEND", d);
                    _Tab.ULTPRECOCUSTO = ConvertValue.ToDecimal("ULTPRECOCUSTO", d);
                    _Tab.CODALIQ = ConvertValue.ToInt("CODALIQ", d);
                    _Tab.PERCREDUC = ConvertValue.ToDecimal("PERCREDUC", d);

                }
        }

        /// <summary>
        /// Copies only the row through CDPEDCOMPRAITEM.Assign; BaseICMS, CustoTotal and the wrapper
        /// percentages of the source are not carried over.
        /// </summary>
        public void Assign(bsCDPEDCOMPRAITEM bs)
        {
            _Tab.Assign(bs.Tab);

        }
        /// <summary>
        /// Every column except CODITEM and BAIXADO is added first, so sa must be cleared to drop
        /// fields left from an earlier call on the same assistant.
        /// </summary>
        public override bool Save(enmCrud tp)
        {
            sa.Clear();

            sa.Table = "CDPEDCOMPRAITEM";

            sa.AddField("CODPEDCOMPRA", _Tab.CODPEDCOMPRA);
            sa.AddField("CODBARRA", _Tab.CODBARRA);
            sa.AddField("CODPROD", _Tab.CODPROD);
            sa.AddField("DESCRICAO", _Tab.DESCRICAO);
            sa.AddField("QTDE", _Tab.QTDE);
            sa.AddField("QTDEEMBAL", _Tab.QTDEEMBAL);
            sa.AddField("UNIDADE", _Tab.UNIDADE);
            sa.AddField("PERCDESC", _Tab.PERCDESC);
            sa.AddField("QTDERECEBIDA", _Tab.QTDERECEBIDA);
            sa.AddField("QTDETOTAL", _Tab.QTDETOTAL);
            sa.AddField("CODTRIB", _Tab.CODTRIB);
            sa.AddField("ALIQICMS", _Tab.ALIQICMS);
            sa.AddField("ALIQIPI", _Tab.ALIQIPI);
            sa.AddField("BASEICMS", _Tab.BASEICMS);
            sa.AddField("BASEICMSUN", _Tab.BASEICMSUN);
            sa.AddField("BASEIPI", _Tab.BASEIPI);
            sa.AddField("BASESUBS", _Tab.BASESUBS);
            sa.AddField("MARGBRUT", _Tab.MARGBRUT);
            sa.AddField("MARGLIQ", _Tab.MARGLIQ);
            sa.AddField("PERCFRETE", _Tab.PERCFRETE);
            sa.AddField("PERCDESPACES", _Tab.PERCDESPACES);
            sa.AddField("PERCFIN", _Tab.PERCFIN);
            sa.AddField("PERICMSDEB", _Tab.PERICMSDEB);
            sa.AddField("PERCICMSCR", _Tab.PERCICMSCR);
            sa.AddField("PERCOFINS", _Tab.PERCOFINS);
            sa.AddField("PERCPIS", _Tab.PERCPIS);
            sa.AddField("PERCSEGUR", _Tab.PERCSEGUR);
            sa.AddField("PERCSUBS", _Tab.PERCSUBS);
            sa.AddField("PERCDESPFIXAS", _Tab.PERCDESPFIXAS);
            sa.AddField("PERCDESPVAR", _Tab.PERCDESPVAR);
            sa.AddField("PRECOCUSTO", _Tab.PRECOCUSTO);
            sa.AddField("PRECOEFETIVO", _Tab.PRECOEFETIVO);
            sa.AddField("PRECOREAL", _Tab.PRECOREAL);
            sa.AddField("PRECOVENDA", _Tab.PRECOVENDA);
            sa.AddField("VLRUNEMBAL", _Tab.VLRUNEMBAL);
            sa.AddField("VLRTOTAL", _Tab.VLRTOTAL);
            sa.AddField("VLRCOFINS", _Tab.VLRCOFINS);
            sa.AddField("VLRDESC", _Tab.VLRDESC);
            sa.AddField("VLRDESPACES", _Tab.VLRDESPACES);
            sa.AddField("VLRDESPFIN", _Tab.VLRDESPFIN);
            sa.AddField("VLRFRETE", _Tab.VLRFRETE);
            sa.AddField("VLRICMS", _Tab.VLRICMS);
            sa.AddField("VLRICMSCR", _Tab.VLRICMSCR);
            sa.AddField("VLRICMSDEB", _Tab.VLRICMSDEB);
            sa.AddField("VLRIPI", _Tab.VLRIPI);
            sa.AddField("VLRMARGBRUT", _Tab.VLRMARGBRUT);
            sa.AddField("VLRPIS", _Tab.VLRPIS);
            sa.AddField("VLRSEGUR", _Tab.VLRSEGUR);
            sa.AddField("VLRSUBS", _Tab.VLRSUBS);
            sa.AddField("VLRUNCAIXA", _Tab.VLRUNCAIXA);
            sa.AddField("VLRTOTIPI", _Tab.VLRTOTIPI);
            sa.AddField("VLRTOTSUBS", _Tab.VLRTOTSUBS);
            sa.AddField("VLRTOTICMS", _Tab.VLRTOTICMS);
            sa.AddField("VLRDESPFIXAS", _Tab.VLRDESPFIXAS);
            sa.AddField("VLRDESPVAR", _Tab.VLRDESPVAR);
            sa.AddField("ISS", _Tab.ISS);
            sa.AddField("UNDCOMPRA", _Tab.UNDCOMPRA);
            sa.AddField("ULTPRECOVEND", _Tab.ULTPRECOVEND);
            sa.AddField("ULTPRECOCUSTO", _Tab.ULTPRECOCUSTO);
            sa.AddField("CODALIQ", _Tab.CODALIQ);
            sa.AddField("PERCREDUC", _Tab.PERCREDUC);
            // BAIXADO is written only here and always as false, so an update leaves the stored
            // BAIXADO as it is and also overwrites the in-memory flag only on insert.
            if (tp == enmCrud.Inserting)
            {
                _Tab.BAIXADO = false;
                sa.AddField("BAIXADO", _Tab.BAIXADO);
                // The key returned by Insert stays in this local; Tab.CODITEM is not updated from
                // it.
                Int32 retId = 0;

                return sa.Insert(out retId, "CODITEM");
            }
            else
                return sa.Update(" where CODITEM = " + _Tab.CODITEM.ToString());


        }
        /// <summary>
        /// Order matters: QTDETOTAL and VLRTOTAL must be set before TotalCaixa and the unit prices
        /// read them. Example: QTDE 10, QTDEEMBAL 12, VLRUNCAIXA 50, VLRDESC 20, PercReducao 0,
        /// ALIQICMS 18 gives QTDETOTAL 120, VLRTOTAL 500, TotalCaixa 480, BaseICMS 480, VLRTOTICMS
        /// 86.4.
        /// </summary>
        public void Calculos()
        {
            decimal fVLRUNIDICMSCR = 0;
            decimal fACRESCIMOSRATEADOS = 0;

            Tab.QTDETOTAL = Tab.QTDEEMBAL * Tab.QTDE;

            Tab.VLRTOTAL = Tab.VLRUNCAIXA * Tab.QTDE;

            // With the example and PercReducao 20, the base becomes 480 × 0.8 = 384.
            BaseICMS = TotalCaixa * ( (100 - _PercReducao) /100);
            
            Tab.VLRTOTICMS = BaseICMS * (Tab.ALIQICMS / 100);

            // A zero total quantity would divide by zero, so all three unit values fall back to
            // zero instead.
            if (Tab.QTDETOTAL != 0)
            {
                // Per-unit figures from the example: VLRUNEMBAL 500 / 120 ≈ 4.1667 and
                // PRECOEFETIVO 480 / 120 = 4.
                Tab.VLRUNEMBAL = Tab.VLRTOTAL / Tab.QTDETOTAL;

                Tab.PRECOEFETIVO = TotalCaixa / Tab.QTDETOTAL;
                // The stored ICMS credit is a total spread per unit; for example, 24 / 120 = 0.2.
                fVLRUNIDICMSCR = Tab.VLRICMSCR / Tab.QTDETOTAL;
            }
            else
            {
                Tab.VLRUNEMBAL = 0;
                Tab.PRECOEFETIVO = 0;
                fVLRUNIDICMSCR = 0;

            }

            //PRECO CUSTO = PRECO EFETIVO – VALOR UNITARIO ICMS CREDITO + ACRESCIMO RATEADOS
            fACRESCIMOSRATEADOS = Tab.VLRSUBS + Tab.VLRFRETE + Tab.VLRIPI + Tab.VLRSEGUR + Tab.VLRDESPFIN + Tab.VLRDESPACES;

            // Continuing the example with additions summing to 0.5, PRECOCUSTO = 4 − 0.2 + 0.5 =
            // 4.3 and PRECOREAL = 3.8.
            Tab.PRECOCUSTO = Tab.PRECOEFETIVO - fVLRUNIDICMSCR + fACRESCIMOSRATEADOS;
            Tab.PRECOREAL = Tab.PRECOEFETIVO - fVLRUNIDICMSCR;

            // The example gives 120 × 4.3 = 516.
            CustoTotal = Tab.QTDETOTAL * Tab.PRECOCUSTO;

              // Here VLRDESC is the input and PERCDESC the output: 20 / 500 × 100 = 4.
              // CalcVlrDesconto goes the other way.
              Tab.PERCDESC = Tab.VLRTOTAL != 0 ? (Tab.VLRDESC / Tab.VLRTOTAL) * 100 : 0;

            // Credit percentage is taken against the ICMS base: 24 / 480 × 100 = 5; a zero base
            // gives 0.
            Tab.PERCICMSCR = BaseICMS != 0 ? (Tab.VLRICMSCR / BaseICMS) * 100 : 0;

            // These percentages are measured against the unit PRECOEFETIVO, the same scale at
            // which the values enter PRECOCUSTO; for example, freight 0.2 on 4 gives 5.
            Tab.PERCSUBS = Tab.PRECOEFETIVO != 0 ? (Tab.VLRSUBS / Tab.PRECOEFETIVO) * 100 : 0;
            Tab.PERCFRETE = Tab.PRECOEFETIVO != 0 ? (Tab.VLRFRETE / Tab.PRECOEFETIVO) * 100 : 0;
            // PercIPI is kept only on the wrapper, while PercDespFin is also copied to
            // Tab.PERCFIN, so only the latter is saved.
            PercIPI = Tab.PRECOEFETIVO != 0 ? (Tab.VLRIPI / Tab.PRECOEFETIVO) * 100 : 0;
            Tab.PERCSEGUR = Tab.PRECOEFETIVO != 0 ? (Tab.VLRSEGUR / Tab.PRECOEFETIVO) * 100 : 0;

            PercDespFin = Tab.PRECOEFETIVO != 0 ? (Tab.VLRDESPFIN / Tab.PRECOEFETIVO) * 100 : 0;
            Tab.PERCFIN = PercDespFin;
            Tab.PERCDESPACES = Tab.PRECOEFETIVO != 0 ? (Tab.VLRDESPACES / Tab.PRECOEFETIVO) * 100 : 0;

            // Uses the wrapper's PercAliqICMS; if the caller never set it, VLRICMS becomes 0
            // regardless of Tab.ALIQICMS.
            Tab.VLRICMS = BaseICMS * (PercAliqICMS / 100);

        }

        /// <summary>
        /// Each CalcVlr method returns base × percentage / 100 and writes nothing; the bases
        /// BaseICMS and PRECOEFETIVO come from the last Calculos run. Example: PERCDESC 4 on
        /// VLRTOTAL 500 gives 20.
        /// </summary>
        public decimal CalcVlrDesconto()
        {
            return Tab.VLRTOTAL * (Tab.PERCDESC / 100);
        }
        /// <summary>
        /// Inverse of the credit percentage step: 480 × 5 / 100 = 24.
        /// </summary>
        public decimal CalcVlrICMS()
        {
            return BaseICMS * (Tab.PERCICMSCR / 100);
        }

        public decimal CalcVlrSubs()
        {
            return Tab.PRECOEFETIVO * (Tab.PERCSUBS / 100);
        }

        public decimal CalcVlrFrete()
        {
            return Tab.PRECOEFETIVO * (Tab.PERCFRETE / 100);
        }
        /// <summary>
        /// Reads the wrapper's PercIPI, which is 0 after Open until Calculos or the setter fills
        /// it.
        /// </summary>
        public decimal CalcVlrIPI()
        {
            return Tab.PRECOEFETIVO * (PercIPI / 100);
        }
        public decimal CalcVlrSeguro()
        {
            return Tab.PRECOEFETIVO * (Tab.PERCSEGUR / 100);
        }
        /// <summary>
        /// Like CalcVlrIPI, this reads the wrapper field, not Tab.PERCFIN, so it is 0 on a freshly
        /// opened item until Calculos runs.
        /// </summary>
        public decimal CalcVlrDespFinanc()
        {
            return Tab.PRECOEFETIVO * (PercDespFin / 100);

        }
        public decimal CalcVlrDespAces()
        {
            return Tab.PRECOEFETIVO * (Tab.PERCDESPACES / 100);
        }

        

    }

    /// <summary>
    /// In-memory row for PRODFORN with four columns; numbers default to 0 and strings to "".
    /// </summary>
    public class PRODFORN
    {
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public int CODFORN
        {
            get { return _CODFORN; }
            set { _CODFORN = value; }
        }
        public string CODBARRA
        {
            get { return _CODBARRA; }
            set { _CODBARRA = value; }
        }
        public string CODPRODFORN
        {
            get { return _CODPRODFORN; }
            set { _CODPRODFORN = value; }
        }
        int _ID = 0;
        int _CODFORN = 0;
        string _CODBARRA = "";
        string _CODPRODFORN = "";

        /// <summary>
        /// Copies all four values, including the key ID.
        /// </summary>
        public void Assign(PRODFORN tb)
        {
            ID = tb.ID;
            CODFORN = tb.CODFORN;
            CODBARRA = tb.CODBARRA;
            CODPRODFORN = tb.CODPRODFORN;
        }

    }
    /// <summary>
    /// Same Open/Save pattern as the item wrapper, over the PRODFORN table keyed by ID.
    /// </summary>
    public class bsPRODFORN : mdlCrud
    {
        PRODFORN _Tab = new PRODFORN();
        public bsPRODFORN(DatabaseConnection adb, SqlAssistant asa)
            : base(adb, asa)
        {
        }
        public PRODFORN Tab
        {
            get { return _Tab; }
            set { _Tab = value; }
        }
        /// <summary>
        /// A missing row leaves Tab with its previous values.
        /// </summary>
        public override void Open(int ID)
        {
            DataSet d = db.AsDataset(" Select * from PRODFORN where ID = " + ID.ToString());
            if (d.Tables.Count != 0)
                if (d.Tables[0].Rows.Count != 0)
                {
                    _Tab.ID = ConvertValue.ToInt("ID", d);
                    _Tab.CODFORN = ConvertValue.ToInt("CODFORN", d);
                    _Tab.CODBARRA = ConvertValue.ToString("CODBARRA", d);
                    _Tab.CODPRODFORN = ConvertValue.ToString("CODPRODFORN", d);


                }
        }

        public void Assign(bsPRODFORN bs)
        {
            _Tab.Assign(bs.Tab);
        }
        /// <summary>
        /// ID is never added as a field: on insert it is named as the key column for sa.Insert, and
        /// on update it only forms the where clause.
        /// </summary>
        public override bool Save(enmCrud tp)
        {
            sa.Clear();
            sa.Table = "PRODFORN";
            sa.AddField("CODFORN", _Tab.CODFORN);
            sa.AddField("CODBARRA", _Tab.CODBARRA);
            sa.AddField("CODPRODFORN", _Tab.CODPRODFORN);

            if (tp == enmCrud.Inserting)
                return sa.Insert("ID");
            else
                return sa.Update(" where ID = " + _Tab.ID.ToString());
        }

    }

}
