/*
 * Loads and saves one CDCOTACAO header together with its item list. Open reads the header by
 * CODCOTACAO and, if found, rebuilds Itens by opening one bsCDCOTACAOITEM for each ID found in
 * CDCOTACAOITEM for that code. Save writes the header through the SqlAssistant, then inserts each
 * item with a nonzero QTDETOTAL under the header's CODCOTACAO. Items opened here share this
 * object's db and sa, so the header statement must be finished before any item rebuilds the
 * assistant's field list.
 */
using System;
using Draberix.Sql_Assistant;
using Draberix.Database;
using Draberix.Class;
using System.Data;
using System.Collections.Generic;

namespace VELRIVEX.CRUD
{
    public class bsCDCOTACAO : mdlCrud
    {

        /// <summary>
        /// Header values: Open fills this instance in place, Save reads it, and an insert writes
        /// the new CODCOTACAO back into it.
        /// </summary>
        private CDCOTACAO _Tab = new CDCOTACAO();

        private List<bsCDCOTACAOITEM> _Itens = new List<bsCDCOTACAOITEM>();

        public bsCDCOTACAO(DatabaseConnection adb, SqlAssistant asa)
            : base(adb, asa)
        {
        }

        public CDCOTACAO Tab {get { return _Tab; } set { _Tab = value; } }
        public List<bsCDCOTACAOITEM> Itens  {get { return _Itens; } set { _Itens = value; }}

        /// <summary>
        /// Linear scan of Itens using ordinal, case-sensitive string equality on CODBARRA; an empty
        /// list gives false, and a null codbarra matches an item whose CODBARRA is null.
        /// </summary>
        public bool ProdutoExiste(string codbarra)
        {
            for (int x = 0; x < _Itens.Count; x++)
            {
                if (codbarra == _Itens[x].Tab.CODBARRA)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// When no header row matches, neither Tab nor Itens is changed, so earlier contents
        /// remain.
        /// </summary>
        public override void Open(int ID)
        {
            DataSet d = base.db.AsDataset(" Select * from CDCOTACAO where CODCOTACAO = " + ID.ToString());
            if ((d.Tables.Count > 0) && (d.Tables[0].Rows.Count > 0))
            {
                _Tab.CODCOTACAO = ConvertValue.ToInt("CODCOTACAO", d);
                _Tab.DTCOTACAO = ConvertValue.ToDateTime("DTCOTACAO", d);
                _Tab.OBS = ConvertValue.ToString("OBS", d);
                _Tab.STATUS = ConvertValue.ToString("STATUS", d);

                DataSet dsItens = base.db.AsDataset("SELECT ID FROM CDCOTACAOITEM WHERE CODCOTACAO = " + Tab.CODCOTACAO.ToString() );
                // Cleared before refilling so items from a previous Open do not remain.
                Itens.Clear();
                for(int x = 0; x < dsItens.Tables[0].Rows.Count;x++)
                {
                    bsCDCOTACAOITEM tb = new bsCDCOTACAOITEM(base.db, base.sa);
                    // Each item runs its own query by ID, so a header with 5 items issues 5 more
                    // queries after this list.
                    tb.Open(ConvertValue.ToInt("ID", x, dsItens));

                    this.Itens.Add(tb);
                }
            }
        }

        /// <summary>
        /// On update, once the header is written every existing item row is deleted and the items
        /// are inserted again, so item ids change on each save.
        /// </summary>
        public override bool Save(enmCrud tp)
        {
            // sa is shared with items created by Open, so it is cleared and its table set before
            // the header fields are added.
            sa.Clear();
            sa.Table = "CDCOTACAO";
            sa.AddField("DTCOTACAO", enmTypeDateField.Date, _Tab.DTCOTACAO);
            sa.AddField("OBS", _Tab.OBS);
            sa.AddField("STATUS", _Tab.STATUS);

            Boolean IsSave = false;

            if (tp == enmCrud.Inserir)
            {
                // The generated key comes back through id and goes into Tab before the items are
                // saved, because each item takes its CODCOTACAO from Tab.
                Int32 id = 0;
                IsSave = sa.Insert(out id, "CODCOTACAO");
                _Tab.CODCOTACAO = id;
            }
            else
            {
                IsSave = sa.Update(" where CODCOTACAO = " + _Tab.CODCOTACAO.ToString());

                // The items are deleted only once the header update succeeded, so a failed update
                // keeps them.
                if (IsSave)
                    db.ToModify("DELETE FROM CDCOTACAOITEM WHERE CODCOTACAO = " + _Tab.CODCOTACAO.ToString());
            }
            if (IsSave)
            {
                for (Int32 x = 0; x < this.Itens.Count;x++ )
                {
                    // Items with QTDETOTAL 0 are not inserted; on update their old rows were
                    // already deleted, so they drop out of the stored header.
                    if(this.Itens[x].Tab.QTDETOTAL != 0)
                    {
                        this.Itens[x].Tab.CODCOTACAO = this.Tab.CODCOTACAO;
                        // Save is called before the &&, so every item is attempted even after one
                        // fails, and the result is false if any item failed.
                        IsSave = this.Itens[x].Save(enmCrud.Inserir) && IsSave;
                    }
                }
                return IsSave;
            }
            else
            {
                return false;
            }
        }

    }
}
