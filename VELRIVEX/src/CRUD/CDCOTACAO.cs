/*
 * Holds the header values that bsCDCOTACAO reads from and writes to table CDCOTACAO, each as a
 * property over a private field; the date defaults to construction time and strings to empty.
 */
using System;

namespace VELRIVEX.CRUD
{
    public class CDCOTACAO
    {
        private int _CODCOTACAO = 0;
        private DateTime _DTCOTACAO = DateTime.Now;
        private string _OBS = "";
        private string _STATUS = "";

        public int CODCOTACAO { get { return _CODCOTACAO; } set { _CODCOTACAO = value; } }
        public DateTime DTCOTACAO { get { return _DTCOTACAO; } set { _DTCOTACAO = value; } }
        public string OBS { get { return _OBS; } set { _OBS = value; } }
        public string STATUS { get { return _STATUS; } set { _STATUS = value; } }


    }
}
