/*
 * Loads, edits and writes one CDCOTACAOITEM row through the db and sa helpers inherited from
 * mdlCrud. Open copies the row with a given ID into the Tab record, Save writes Tab back as an
 * insert or an update, and CalculaQtdeTotal derives QTDETOTAL from two other Tab fields. Save
 * writes QTDETOTAL as it is stored, so CalculaQtdeTotal has to run after QTDE or QTDEEMBAL change
 * and before Save.
 */
using Draberix.Database;
using System.Data;

using Draberix.Sql_Assistant;
using Draberix.Class;
namespace VELRIVEX.CRUD
{
    public class bsCDCOTACAOITEM : mdlCrud
    {
        #region [ Constructor ]

        public bsCDCOTACAOITEM(DatabaseConnection adb, SqlAssistant asa)
            : base(adb, asa)
        {

        }

        #endregion

        #region [ METODOS ]

        /// <summary>
        /// Record that Open fills, Save reads and Assign overwrites; the setter swaps in the
        /// caller's object instead.
        /// </summary>
        private CDCOTACAOITEM _Tab = new CDCOTACAOITEM();
        public CDCOTACAOITEM Tab
        {
            get { return _Tab; }
            set { _Tab = value; }
        }



        public override void Open(int ID)
        {
            DataSet dt = db.AsDataset(" Select * from CDCOTACAOITEM where ID = " + ID.ToString());
            // When the query returns no table or no row, Open leaves Tab exactly as it was and
            // raises no error.
            if (dt.Tables.Count != 0)
            {
                if (dt.Tables[0].Rows.Count != 0)
                {
                    _Tab.ID = ConvertValue.ToInt("ID", dt);
                    _Tab.CODCOTACAO = ConvertValue.ToInt("CODCOTACAO", dt);
                    _Tab.CODBARRA = ConvertValue.ToString("CODBARRA", dt);
                    _Tab.DESCRNF = ConvertValue.ToString("DESCRNF", dt);
                    _Tab.QTDEEMBAL = ConvertValue.ToDecimal("QTDEEMBAL", dt);
                    _Tab.UNDCOMPRA = ConvertValue.ToString("UNDCOMPRA", dt);
                    _Tab.UNIDADE = ConvertValue.ToString("UNIDADE", dt);
                    _Tab.ESTOMIN = ConvertValue.ToDecimal("ESTOMIN", dt);
                    _Tab.ESTOATU = ConvertValue.ToDecimal("ESTOATU", dt);
                    _Tab.QTDETOTAL = ConvertValue.ToDecimal("QTDETOTAL", dt);
                    _Tab.QTDE = ConvertValue.ToDecimal("QTDE", dt);
                    _Tab.IDCOTACAOONLINE = ConvertValue.ToString("IDCOTACAOONLINE", dt);
                }
            }
        }


        public void Assign(bsCDCOTACAOITEM bs)
        {
            _Tab.Assign(bs.Tab);
        }


        /// <summary>
        /// ID is not added as a field: a new row passes "ID" to Insert, and an update uses Tab.ID
        /// only in the where clause, so Tab.ID must be set by Open or by the caller before an
        /// update.
        /// </summary>
        public override bool Save(enmCrud tp)
        {
            sa.Clear();
            sa.Table = "CDCOTACAOITEM";
            sa.AddField("CODCOTACAO", _Tab.CODCOTACAO);
            sa.AddField("CODBARRA", _Tab.CODBARRA);
            sa.AddField("DESCRNF", _Tab.DESCRNF);
            sa.AddField("QTDEEMBAL", _Tab.QTDEEMBAL);
            sa.AddField("UNDCOMPRA", _Tab.UNDCOMPRA);
            sa.AddField("ESTOMIN", _Tab.ESTOMIN);
            sa.AddField("ESTOATU", _Tab.ESTOATU);
            sa.AddField("QTDETOTAL", _Tab.QTDETOTAL);
            sa.AddField("UNIDADE", _Tab.UNIDADE);
            sa.AddField("QTDE", _Tab.QTDE);
            sa.AddField("IDCOTACAOONLINE", _Tab.IDCOTACAOONLINE);

            if (tp == enmCrud.New)
                return sa.Insert("ID");
            else
                return sa.Update(" where ID = " + _Tab.ID.ToString());
        }

        public void CalculaQtdeTotal()
        {
            // Example: QTDE 3 and QTDEEMBAL 12 give QTDETOTAL 36.
            Tab.QTDETOTAL = Tab.QTDE * Tab.QTDEEMBAL;
        }
        #endregion
    }


}
