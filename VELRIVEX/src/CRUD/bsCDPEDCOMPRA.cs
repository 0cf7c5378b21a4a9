/*
 * Holds a purchase order header together with its item list, and loads and saves both against the
 * CDPEDCOMPRA and CDPEDCOMPRAITEM tables. CDPEDCOMPRA is the plain record for the header, and
 * bsCDPEDCOMPRA wraps it with the inherited db and sa helpers and keeps a list of
 * bsCDPEDCOMPRAITEM objects. Open reads the header, then builds each item by opening it by CODITEM
 * and running its Calculos. Save writes the header first and only then the items, each as a new
 * row stamped with the header's CODPEDCOMPRA.
 */
using System;
using System.Collections.Generic;
using Draberix.Database;
using Draberix.Sql_Assistant;
using System.Data;
using Draberix.Class;

namespace VELRIVEX.CRUD
{
    #region [ Classe ]
    public class CDPEDCOMPRA
    {
        private int _CODPEDCOMPRA = 0;
        /// <summary>
        /// Each date field starts at the moment the record is created, so a date nobody sets is
        /// saved as that time rather than left empty.
        /// </summary>
        private DateTime _DTEMISSAO = DateTime.Now;
        private DateTime _DTENTREGA = DateTime.Now;
        private string _STATUS = "";
        private int _CODFORN = 0;
        private int _CODCOND;
        private decimal _VLRTOTAL = 0;
        private string _OBS = "";
        private int _CODFORMA;
        private int _CODUSUARIO = 0;
        private DateTime _DTBAIXA = DateTime.Now;
        private DateTime _HRBAIXA = DateTime.Now;
        private string _IDCOTACAOONLINE = "";
        public int CODPEDCOMPRA { get { return this._CODPEDCOMPRA; } set { this._CODPEDCOMPRA = value; } }
        public DateTime DTEMISSAO { get { return this._DTEMISSAO; } set { this._DTEMISSAO = value; } }
        public DateTime DTENTREGA { get { return this._DTENTREGA; } set { this._DTENTREGA = value; } }
        public string STATUS { get { return this._STATUS; } set { this._STATUS = value; } }
        public int CODFORN { get { return this._CODFORN; } set { this._CODFORN = value; } }
        public int CODCOND { get { return this._CODCOND; } set { this._CODCOND = value; } }
        public decimal VLRTOTAL { get { return this._VLRTOTAL; } set { this._VLRTOTAL = value; } }
        public string OBS { get { return this._OBS; } set { this._OBS = value; } }
        public int CODFORMA { get { return this._CODFORMA; } set { this._CODFORMA = value; } }
        public int CODUSUARIO { get { return this._CODUSUARIO; } set { this._CODUSUARIO = value; } }
        public DateTime DTBAIXA { get { return this._DTBAIXA; } set { this._DTBAIXA = value; } }
        public DateTime HRBAIXA { get { return this._HRBAIXA; } set { this._HRBAIXA = value; } }
        public string IDCOTACAOONLINE { get { return this._IDCOTACAOONLINE; } set { this._IDCOTACAOONLINE = value; } }
    }

    #endregion
    public class bsCDPEDCOMPRA : mdlCrud
    {

        #region [ Constructor ]

        public bsCDPEDCOMPRA(DatabaseConnection adb, SqlAssistant asa)
            : base(adb, asa)
        {

        }

        #endregion

        #region [ METODOS ]

        private CDPEDCOMPRA _Tab = new CDPEDCOMPRA();
        public CDPEDCOMPRA Tab
        {
            get { return _Tab; }
            set { _Tab = value; }
        }
        /// <summary>
        /// Items of this order. Open appends to this list without clearing it first, and Save
        /// writes every entry in list order.
        /// </summary>
        private List<bsCDPEDCOMPRAITEM> _Itens = new List<bsCDPEDCOMPRAITEM>();

        public List<bsCDPEDCOMPRAITEM> Itens
        {
            get { return _Itens; }
            set { _Itens = value; }
        }

        /// <summary>
        /// Linear search using exact, case-sensitive string comparison on CODBARRA; an empty list
        /// gives false.
        /// </summary>
        public bool ProdutoExiste(string codbarra)
        {
            for (int i = 0; i < _Itens.Count; i++)
            {
                if (codbarra == _Itens[i].Tab.CODBARRA)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Resets VLRTOTAL and adds each item's TotalCaixa, so an empty list gives zero. Save
        /// stores VLRTOTAL as it is and does not call this itself. Example: items of 10.50 and 4.25
        /// give 14.75.
        /// </summary>
        public void SomaItens()
        {
            Tab.VLRTOTAL = Decimal.Zero;
            for (int i = 0; i < Itens.Count; i++)
            {
                Tab.VLRTOTAL += Itens[i].TotalCaixa;
            }
        }

        public override void Open(int ID)
        {
            DataSet dt = db.AsDataset(" Select * from CDPEDCOMPRA where CODPEDCOMPRA = " + ID.ToString());

            // The item query uses the CODPEDCOMPRA read from the header result, not the ID
            // argument.
            DataSet dItem = db.AsDataset(@"SELECT CODITEM, CODBARRA, DESCRICAO, UNIDADE, QTDETOTAL, VLRUNEMBAL, VLRTOTAL 
                                          FROM CDPEDCOMPRAITEM 
                                          WHERE CODPEDCOMPRA = " + ConvertValue.ToInt("CODPEDCOMPRA", dt));
            if (dt.Tables.Count != 0)
            {
                if (dt.Tables[0].Rows.Count != 0)
                {
                    _Tab.CODPEDCOMPRA = ConvertValue.ToInt("CODPEDCOMPRA", dt);
                    _Tab.DTEMISSAO = ConvertValue.ToDateTime("DTEMISSAO", dt);
                    _Tab.DTENTREGA = ConvertValue.ToDateTime("DTENTREGA", dt);
                    _Tab.STATUS = ConvertValue.ToString("STATUS", dt);
                    _Tab.CODFORN = ConvertValue.ToInt("CODFORN", dt);
                    _Tab.CODCOND = ConvertValue.ToInt("CODCOND", dt);
                    _Tab.VLRTOTAL = ConvertValue.ToDecimal("VLRTOTAL", dt);
                    _Tab.OBS = ConvertValue.ToString("OBS", dt);
                    _Tab.CODFORMA = ConvertValue.ToInt("CODFORMA", dt);
                    _Tab.CODUSUARIO = ConvertValue.ToInt("CODUSUARIO", dt);
                    _Tab.DTBAIXA = ConvertValue.ToDateTime("DTBAIXA", dt);
                    _Tab.HRBAIXA = ConvertValue.ToDateTime("HRBAIXA", dt);
                    _Tab.IDCOTACAOONLINE = ConvertValue.ToString("IDCOTACAOONLINE", dt);
                }
            }

            if (dItem.Tables.Count != 0)
            {
                if (dItem.Tables[0].Rows.Count != 0)
                {
                    for (int i = 0; i < dItem.Tables[0].Rows.Count; i++)
                    {
                        // Each item gets the db and sa from Global.Dados rather than this object's
                        // own, and is opened by CODITEM, so every item row costs one more query.
                        bsCDPEDCOMPRAITEM bItem = new bsCDPEDCOMPRAITEM(Global.Dados.db, Global.Dados.sa);
                        bItem.Open(ConvertValue.ToInt("CODITEM", i, dItem));
                        bItem.Calculos();
                        this.Itens.Add(bItem);
                    }
                }
            }
        }

        public override bool Save(enmCrud tp)
        {
            sa.Clear();
            sa.Table = "CDPEDCOMPRA";
            // DTEMISSAO, DTENTREGA and DTBAIXA are written as dates only, while HRBAIXA is written
            // with its time part.
            sa.AddField("DTEMISSAO", enmTypeDateField.Date, _Tab.DTEMISSAO);
            sa.AddField("DTENTREGA", enmTypeDateField.Date, _Tab.DTENTREGA);
            sa.AddField("STATUS", _Tab.STATUS);
            sa.AddField("CODFORN", _Tab.CODFORN);
            sa.AddField("CODCOND", _Tab.CODCOND);
            sa.AddField("VLRTOTAL", _Tab.VLRTOTAL);
            sa.AddField("OBS", _Tab.OBS);
            sa.AddField("CODFORMA", _Tab.CODFORMA);
            sa.AddField("CODUSUARIO", _Tab.CODUSUARIO);
            sa.AddField("DTBAIXA", enmTypeDateField.Date, _Tab.DTBAIXA);
            sa.AddField("HRBAIXA", enmTypeDateField.DateTime, _Tab.HRBAIXA);
            sa.AddField("IDCOTACAOONLINE", _Tab.IDCOTACAOONLINE);

            bool gravou = false;
            if (tp == enmCrud.New)
            {
                int CODPEDCOMPRA = 0;
                // Insert returns the generated CODPEDCOMPRA through the out parameter, and storing
                // it in Tab lets the item loop below stamp each item with the new key.
                gravou = sa.Insert(out CODPEDCOMPRA, "CODPEDCOMPRA");
                this.Tab.CODPEDCOMPRA = CODPEDCOMPRA;
            }
            else
            {
                // On an update, once the header is written all stored items are deleted and then
                // inserted again from Itens. The result of this delete does not affect the return
                // value.
                gravou = sa.Update(" where CODPEDCOMPRA = " + _Tab.CODPEDCOMPRA.ToString());
                bool ok = gravou && this.db.ToModify("DELETE FROM CDPEDCOMPRAITEM WHERE CODPEDCOMPRA = " + _Tab.CODPEDCOMPRA);
            }

            // Items are saved only when the header was saved. The method returns false when an
            // item save fails.
            if (gravou)
            {
                for (int i = 0; i < Itens.Count; i++)
                {
                    // Items loaded by Open keep their old CODPEDCOMPRA unless it is overwritten
                    // here, and this also gives them the key of a header that was just inserted.
                    Itens[i].Tab.CODPEDCOMPRA = Tab.CODPEDCOMPRA;
                    // The item Save is evaluated before && so later items are still written after
                    // an earlier one fails. Example: with three items and the second failing, the
                    // third is still saved and the method returns false.
                    gravou = Itens[i].Save(enmCrud.New) && gravou;
                }
                return gravou;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
