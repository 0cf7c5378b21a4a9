/*
 * Record classes and insert helpers for three financial tables: a forecast header, the financial
 * entries and their apportionments. Each bs class derives from mdlCrud and keeps the row to write
 * in Tab. Its Save clears the assistant, sets the table, adds each column and inserts. Two of the
 * Saves copy the generated key back into Tab. A caller can therefore save LANC_PREVISOES, put its
 * key into LANC_FIN.IDLANCPREVISOES, save the entry, and use its IDLANCFIN for rateios.
 */
using System;
using Draberix.Database;
using Draberix.Sql_Assistant;

namespace Draberix.Solus.Data
{
    /// <summary>
    /// Lançamento financeiro (título a pagar ou a receber).
    /// </summary>
    public class LANC_FIN
    {
        public int IDLANCFIN { get; set; }
        public string IDLANCTELAS { get; set; }
        public int IDREF { get; set; }
        public int IDLANCPREVISOES { get; set; }
        public string STATUS { get; set; }
        public int CODLOJA { get; set; }
        public int CODFORN { get; set; }
        public int CODOPERACAO { get; set; }
        public int CODFORMA { get; set; }
        public int NRSEQPARC { get; set; }
        public string NRTITULO { get; set; }
        public string HISTORICO { get; set; }
        public string TIPOTRANS { get; set; }
        public DateTime DTENTRADA { get; set; }
        public DateTime DTVENC { get; set; }
        public decimal VLRTITULO { get; set; }
        public decimal VLRINICIAL { get; set; }
        public decimal PERJUROS { get; set; }
    }

    public class bsLANC_FIN : mdlCrud
    {
        /// <summary>
        /// Tab starts as an empty record, so callers can fill its properties directly. Numbers
        /// default to 0, dates to DateTime.MinValue and strings to null.
        /// </summary>
        public bsLANC_FIN(DatabaseConnection adb, SqlAssistant asa)
            : base(adb, asa)
        {
            Tab = new LANC_FIN();
        }

        public LANC_FIN Tab { get; set; }

        /// <summary>
        /// Inclui o lançamento e guarda em Tab.IDLANCFIN a chave gerada.
        /// </summary>
        public bool Save()
        {
            // Clearing comes first, so fields added by any earlier use of sa don't carry into this
            // insert.
            sa.Clear();
            sa.Table = "LANC_FIN";
            sa.AddField("IDLANCTELAS", Tab.IDLANCTELAS);
            sa.AddField("IDREF", Tab.IDREF);
            sa.AddField("IDLANCPREVISOES", Tab.IDLANCPREVISOES);
            sa.AddField("STATUS", Tab.STATUS);
            sa.AddField("CODLOJA", Tab.CODLOJA);
            sa.AddField("CODFORN", Tab.CODFORN);
            sa.AddField("CODOPERACAO", Tab.CODOPERACAO);
            sa.AddField("CODFORMA", Tab.CODFORMA);
            sa.AddField("NRSEQPARC", Tab.NRSEQPARC);
            sa.AddField("NRTITULO", Tab.NRTITULO);
            sa.AddField("HISTORICO", Tab.HISTORICO);
            sa.AddField("TIPOTRANS", Tab.TIPOTRANS);
            sa.AddField("DTENTRADA", enmTypeDateField.Date, Tab.DTENTRADA);
            sa.AddField("DTVENC", enmTypeDateField.Date, Tab.DTVENC);
            sa.AddField("VLRTITULO", Tab.VLRTITULO);
            sa.AddField("VLRINICIAL", Tab.VLRINICIAL);
            sa.AddField("PERJUROS", Tab.PERJUROS);
            // IDLANCFIN itself is never added. Insert reports the generated value through id, and
            // it is copied to Tab even when ok is false, so check the return value before using
            // Tab.IDLANCFIN.
            int id;
            bool ok = sa.Insert(out id, "IDLANCFIN");
            Tab.IDLANCFIN = id;
            return ok;
        }
    }

    /// <summary>
    /// Cabeçalho que agrupa os lançamentos de uma previsão.
    /// </summary>
    public class LANC_PREVISOES
    {
        public int IDLANCPREVISOES { get; set; }
    }

    public class bsLANC_PREVISOES : mdlCrud
    {
        public bsLANC_PREVISOES(DatabaseConnection adb, SqlAssistant asa)
            : base(adb, asa)
        {
            Tab = new LANC_PREVISOES();
        }

        public LANC_PREVISOES Tab { get; set; }

        /// <summary>
        /// Inclui a previsão com a data do servidor e guarda em Tab.IDLANCPREVISOES a chave gerada.
        /// </summary>
        public bool Save()
        {
            sa.Clear();
            sa.Table = "LANC_PREVISOES";
            // The timestamp comes from db.DateTimeServer(), not the local clock. It is the only
            // column written, because LANC_PREVISOES carries nothing but its key.
            sa.AddField("DTCADAST", enmTypeDateField.DateTime, db.DateTimeServer());
            int id;
            // As in bsLANC_FIN, the key is copied into Tab whatever the result, so only a true
            // return makes it meaningful.
            bool ok = sa.Insert(out id, "IDLANCPREVISOES");
            Tab.IDLANCPREVISOES = id;
            return ok;
        }
    }

    /// <summary>
    /// Rateio de um lançamento por centro de custo e conta do plano de contas.
    /// </summary>
    public class LANC_FIN_RATEIOS
    {
        public int IDLANCFIN { get; set; }
        public int IDCUSTO { get; set; }
        public int IDPLANOCONTAS { get; set; }
        public decimal VLRRATEIO { get; set; }
    }

    public class bsLANC_FIN_RATEIOS : mdlCrud
    {
        public bsLANC_FIN_RATEIOS(DatabaseConnection adb, SqlAssistant asa)
            : base(adb, asa)
        {
            Tab = new LANC_FIN_RATEIOS();
        }

        public LANC_FIN_RATEIOS Tab { get; set; }

        /// <summary>
        /// Unlike the other two Saves, this one passes only the key column name and reads no
        /// generated id back, so Tab never receives a key after the insert.
        /// </summary>
        public bool Save()
        {
            sa.Clear();
            sa.Table = "LANC_FIN_RATEIOS";
            sa.AddField("IDLANCFIN", Tab.IDLANCFIN);
            sa.AddField("IDCUSTO", Tab.IDCUSTO);
            sa.AddField("IDPLANOCONTAS", Tab.IDPLANOCONTAS);
            sa.AddField("VLRRATEIO", Tab.VLRRATEIO);
            return sa.Insert("IDLANCFINRATEIOS");
        }
    }
}
