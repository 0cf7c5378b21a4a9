/*
 * Holds one supplier quotation header row and saves it to the CDCOTFORN table together with its
 * item rows. CDCOTFORN is a plain record of the row's values, and bsCDCOTFORN wraps it with the
 * connection and SQL assistant passed to the mdlCrud base. Open loads only the header by key. Save
 * fills the assistant with every column except the key, then inserts or updates. When the header
 * write succeeds, Save stamps the header key on each item wrapper and inserts the items.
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
    /// The two dates default to the moment the object is built, not to a database value.
    /// </summary>
    public class CDCOTFORN
    {
        private int _IDCOTFORN = 0;
        private int _CODCOTACAO = 0;
        private int _CODFORN = 0;
        private int _CODCOND = 0;
        private int _PRAZOENTR = 0;
        private DateTime _DTCOTACAO = DateTime.Now;
        private DateTime _DTCOTFORN = DateTime.Now;

        #region PROPRIEDADES

        public int IDCOTFORN { get { return _IDCOTFORN; } set { this._IDCOTFORN = value; } } 
        public int CODCOTACAO { get { return _CODCOTACAO; } set { this._CODCOTACAO = value; } } 
        public int CODFORN { get { return _CODFORN; } set { this._CODFORN = value; } } 
        public int CODCOND { get { return _CODCOND; } set { this._CODCOND = value; } } 
        public int PRAZOENTR { get { return _PRAZOENTR; } set { this._PRAZOENTR = value; } } 
        public DateTime DTCOTACAO { get { return _DTCOTACAO; } set { this._DTCOTACAO = value; } } 
        public DateTime DTCOTFORN { get { return _DTCOTFORN; } set { this._DTCOTFORN = value; } } 
        
        /// <summary>
        /// Copies all seven values, including IDCOTFORN, so the target then refers to the same row
        /// as the source.
        /// </summary>
        public void Assign(CDCOTFORN tb) 
        { 
            IDCOTFORN = tb.IDCOTFORN;
            CODCOTACAO = tb.CODCOTACAO;
            CODFORN = tb.CODFORN;
            CODCOND = tb.CODCOND;
            PRAZOENTR = tb.PRAZOENTR;
            DTCOTACAO = tb.DTCOTACAO;
            DTCOTFORN = tb.DTCOTFORN;
        }
        #endregion

    }


    /// <summary>
    /// Saves a supplier quotation header together with its item rows.
    /// </summary>
    public class bsCDCOTFORN : mdlCrud
    {
        private CDCOTFORN _Tab = new CDCOTFORN();
        /// <summary>
        /// Each wrapper's IDCOTFORN is overwritten by Save with the header key before the item is
        /// inserted.
        /// </summary>
        private List<bsCDCOTFORNITEM> _Itens = new List<bsCDCOTFORNITEM>();

        public bsCDCOTFORN(Draberix.Database.DatabaseConnection adb, SqlAssistant asa)
            :base(adb, asa)
        {
        }
        public CDCOTFORN Tab { get { return _Tab; } set { this._Tab = value; } }

        public List<bsCDCOTFORNITEM> Itens { get { return _Itens; } set { this._Itens = value; } }
       
        /// <summary>
        /// Leaves Tab unchanged when no row matches; items are not loaded here.
        /// </summary>
        public override void Open(int id)
        {
            DataSet ds;
            ds = db.AsDataset(" Select * from CDCOTFORN where IDCOTFORN = " + id.ToString());
            if (ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
            {
                Tab.IDCOTFORN = ConvertValue.ToInt("IDCOTFORN", ds);
                Tab.CODCOTACAO = ConvertValue.ToInt("CODCOTACAO", ds);
                Tab.CODFORN = ConvertValue.ToInt("CODFORN", ds);
                Tab.CODCOND = ConvertValue.ToInt("CODCOND", ds);
                Tab.PRAZOENTR = ConvertValue.ToInt("PRAZOENTR", ds);
                Tab.DTCOTACAO = ConvertValue.ToDateTime("DTCOTACAO", ds);
                Tab.DTCOTFORN = ConvertValue.ToDateTime("DTCOTFORN", ds);
            }
        }

        /// <summary>
        /// Copies only the header values; this object's Itens list is left as it was.
        /// </summary>
        public void Assign(bsCDCOTFORN bs)
        {
            Tab.Assign(bs.Tab);
            
        }

        public override bool Save(enmCrud tp)
        {

            // The assistant is kept between calls, so it is cleared before the table and fields
            // are set again.
            sa.Clear();
            sa.Table = "CDCOTFORN";
            // IDCOTFORN is never sent as a field: on insert it comes back from sa.Insert, and on
            // update it is used in the where clause.
            sa.AddField("CODCOTACAO", Tab.CODCOTACAO);
            sa.AddField("CODFORN", Tab.CODFORN);
            sa.AddField("CODCOND", Tab.CODCOND);
            sa.AddField("PRAZOENTR", Tab.PRAZOENTR);
            // Both dates go through getDbDateValue with FullDate on the global connection, not on
            // the db field.
            sa.AddField("DTCOTACAO", Global.Dados.db.getDbDateValue(enmTypeDateField.FullDate, Tab.DTCOTACAO));
            sa.AddField("DTCOTFORN", Global.Dados.db.getDbDateValue(enmTypeDateField.FullDate, Tab.DTCOTFORN));
            
            bool r = false;
            if (tp == enmCrud.Insert)
            {
                int id;
                // The new key is written back so the item rows below can point to it.
                r = sa.Insert(out id, "IDCOTFORN");
                Tab.IDCOTFORN = id;
            }
            else
            {
                // Any tp other than Insert is handled as an update keyed on the current IDCOTFORN.
                r = sa.Update(" where IDCOTFORN = " + Tab.IDCOTFORN.ToString());
                // Existing item rows are deleted only when the header was written and the new list
                // is non-empty; an empty list keeps the old items in the database.
                if (r && !Itens.IsNullOrEmpty())
                    db.ToModify("DELETE FROM CDCOTFORNITEM WHERE IDCOTFORN = " + Tab.IDCOTFORN.ToString());
            }

            // The items are written only when the header was; a failed item makes the result false.
            if (r) 
            { 
                // Save runs before the && test, so every item is still attempted after a failure.
                // For example, with three items where the second fails, r turns false and the
                // third is still inserted.
                for (int i= 0; i < Itens.Count;i++) 
                { 
                    Itens[i].Tab.IDCOTFORN = Tab.IDCOTFORN; 
                    r = Itens[i].Save(enmCrud.Insert) && r; 
                } 
                return r; 
            } 
            else 
            {
                return false;
            }
        }
    }
}
