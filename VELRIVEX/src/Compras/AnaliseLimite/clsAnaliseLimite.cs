/*
 * Decides whether a purchase fits within date-ranged purchase limits. The constructor loads an
 * active payment condition and splits the total into installments dated by the condition's day
 * offsets. It then finds the limit period covering each due date and marks the purchase released
 * only if every installment leaves a positive balance. The steps run in a fixed order inside the
 * constructor: PesquisaCondicao, PesquisaParcelas, SomaParcelasPeriodo, VerificaCompraLiberada.
 * Each step reads the state the previous one left in Condicao and arrParcelas, and callers read
 * the outcome through CompraLiberada and arrParcelas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Draberix.Class;
using Draberix.Database;
using Draberix.Solus.Financeiro;

namespace VELRIVEX.Compras.AnaliseLimite
{
    public class clsAnaliseLimite
    {
        #region ENUMS
        /// <summary>
        /// Weekend due-date policy applied by FormataData: keep the date as is, move it back to the
        /// Friday, or move it forward to the Monday.
        /// </summary>
        private enum VencimentoEnum
        {
            vcMantemDia = 0,
            vcVoltarProximoDiaUtil = 1,
            vcAvancarProximoDiaUtil = 2
        };
        #endregion

        #region CLASSES
        /// <summary>
        /// A limit period row. The defaults (ID 0, both dates today, zero limit) are exactly what
        /// RetornaPeriodo returns when no period covers a date.
        /// </summary>
        public class clsPeriodo
        {
            public int ID = 0;
            public DateTime DataDe = DateTime.Now.Date;
            public DateTime DataAte = DateTime.Now.Date;
            public decimal VlrLimite = 0;
        }

        /// <summary>
        /// An active payment condition row. QtdParc is the number of installments, and
        /// Venc1..Venc12 are the day offsets from the emission date for installments one to twelve.
        /// </summary>
        public class cls_Condicao
        {
            public int CodCond = 0;
            public int QtdParc = 0;
            public int Venc1 = 0;
            public int Venc2 = 0;
            public int Venc3 = 0;
            public int Venc4 = 0;
            public int Venc5 = 0;
            public int Venc6 = 0;
            public int Venc7 = 0;
            public int Venc8 = 0;
            public int Venc9 = 0;
            public int Venc10 = 0;
            public int Venc11 = 0;
            public int Venc12 = 0;
            public string Descricao = "";
        }

        //Cria classe para listar as parcelas com suas respectivas informações
        public class clsParcela
        {
            public clsPeriodo Periodo = new clsPeriodo();
            public bool blnLiberaCompra = false;
            /// <summary>
            /// The period limit minus this installment's group sum and its expected entries, set by
            /// SomaParcelasPeriodo.
            /// </summary>
            public decimal VlrSaldoDisponivel = 0;
            public decimal VlrSomaParcelasPeriodo = 0;
            /// <summary>
            /// Amount FinanceiroBL.SomaTitulos returns for the period's date range; it counts
            /// against the limit together with the installments.
            /// </summary>
            public decimal VlrEntrPrev = 0;
            public decimal VlrParcela = 0;
            public DateTime Vencimento = DateTime.Now;
        }
        #endregion
        #region PROPERTIES
        /// <summary>
        /// Holds the analysis result, which is complete once the constructor returns.
        /// </summary>
        public bool CompraLiberada { get { return blnCompraLiberada; }  }

        /// <summary>
        /// PesquisaParcelas fills this list with one entry per installment, in installment order.
        /// SomaParcelasPeriodo then fills in the balance fields of each entry.
        /// </summary>
        public List<clsParcela> arrParcelas = new List<clsParcela>();
        
        #endregion

        #region OBJETOS
        private Draberix.Forms.Progress progresso = null;
        private cls_Condicao Condicao = null;
        /// <summary>
        /// The constructor sets this to vcMantemDia. Under that value FormataData returns weekend
        /// dates unchanged.
        /// </summary>
        private VencimentoEnum VencConfig = VencimentoEnum.vcMantemDia;
        #endregion

        #region VARIÁVEIS GLOBAIS
        /// <summary>
        /// Read from the database server when the field initializers run, before the constructor
        /// body. It is therefore available as the fallback emission date and as the reference
        /// "today" inside FormataData.
        /// </summary>
        private DateTime dtServidor = Global.Dados.db.DateTimeServer();
        private DateTime dtEmissao = DateTime.Now;
        private decimal dcmValorTotal = 0;
        /// <summary>
        /// Recomputed by VerificaCompraLiberada from the per-installment flags.
        /// </summary>
        private bool blnCompraLiberada = true;
        #endregion

        #region MÉTODOS
        /// <summary>
        /// Maximo is the number of steps; the constructor passes 4, one for each analysis step.
        /// </summary>
        private void CriaProgresso(int Maximo)
        {
            progresso = new Draberix.Forms.Progress(Maximo);
            progresso.Show();
        }
        private void AtualizaProgresso()
        {
            if (progresso != null)
            {
            }
        }
        private void IncrementaProgresso()
        {
            if (progresso != null)
            {
                progresso.Show();
                AtualizaProgresso();
            }
        }

        /// <summary>
        /// Setting the field to null makes any further call a no-op.
        /// </summary>
        private void FechaProgresso()
        {
            if (progresso != null)
            {
                progresso.Close();
                progresso = null;
            }
        }
        #endregion

        #region CONSTRUTOR
        /// <summary>
        /// Runs the whole analysis, and ValorTotal is split across the condition's installments. It
        /// throws when the emission date is blank, or when the condition is missing, inactive or
        /// has no installments.
        /// </summary>
        public clsAnaliseLimite(string DataEmissao, int CodCond, decimal ValorTotal)
        {
            if (DataEmissao.Trim() != "")
            {
                try
                {
                    dtEmissao = DateTime.Parse(DataEmissao);
                }
                catch
                {
                    // A date that can't be parsed does not fail the analysis; the server date is
                    // used instead.
                    dtEmissao = dtServidor;
                }
            }
            else
            {
                throw new Exception("A data de emissão não está preenchida. Favor verificar!");
            }
            dcmValorTotal = ValorTotal;

            VencConfig = VencimentoEnum.vcMantemDia;

            CriaProgresso(4);
            AtualizaProgresso();

            // The finally block closes the progress window even when a step throws.
            try
            {
                PesquisaCondicao(CodCond);
                IncrementaProgresso();

                // Condicao is null when the terms code is missing or inactive.
                if (Condicao == null || Condicao.QtdParc <= 0)
                {
                    throw new Exception("A condição de pagamento não existe, está inativa ou não tem parcelas. Favor verificar!");
                }
                // Order matters here. SomaParcelasPeriodo needs the periods and amounts set by
                // this call, and VerificaCompraLiberada reads the flags SomaParcelasPeriodo sets.
                PesquisaParcelas(Condicao);
                IncrementaProgresso();

                SomaParcelasPeriodo();
                IncrementaProgresso();

                VerificaCompraLiberada();
                IncrementaProgresso();
            }
            finally
            {
                FechaProgresso();
            }
        }
        #endregion

        /// <summary>
        /// Adjusts a weekend due date according to VencConfig. A Saturday moves +2 to Monday or −1
        /// to Friday, and a Sunday moves +1 to Monday or −2 to Friday. Weekdays, and every date
        /// under vcMantemDia, come back as given.
        /// </summary>
        private DateTime FormataData(DateTime DtVenc)
        {
            DateTime data = DtVenc;

            switch (DtVenc.DayOfWeek)
            {
                case DayOfWeek.Monday: case DayOfWeek.Tuesday: case DayOfWeek.Wednesday: case DayOfWeek.Thursday: case DayOfWeek.Friday:
                    data = DtVenc;
                    break;
                default:
                    break;
            }

            if (DtVenc.DayOfWeek == DayOfWeek.Saturday)
            {
                switch (VencConfig)
                {
                    case VencimentoEnum.vcMantemDia:
                        data = DtVenc;
                        break;
                    case VencimentoEnum.vcAvancarProximoDiaUtil:
                        data = DtVenc.AddDays(2);
                        break;
                    case VencimentoEnum.vcVoltarProximoDiaUtil:
                        data = DtVenc.AddDays(-1);
                        break;
                    default:
                        break;
                }
            }
            else if (DtVenc.DayOfWeek == DayOfWeek.Sunday)
            {
                switch (VencConfig)
                {
                    case VencimentoEnum.vcMantemDia:
                        data = DtVenc;
                        break;
                    case VencimentoEnum.vcAvancarProximoDiaUtil:
                        data = DtVenc.AddDays(1);
                        break;
                    case VencimentoEnum.vcVoltarProximoDiaUtil:
                        data = DtVenc.AddDays(-2);
                        break;
                    default:
                        break;
                }
            }
            // This branch applies when the adjusted date is earlier than the server date and the
            // server date falls on a weekend. Both moving policies then recompute from the
            // original DtVenc, adding 2 days on a server Saturday or 1 on a server Sunday.
            if (data < dtServidor)
            {
                if (dtServidor.DayOfWeek == DayOfWeek.Saturday)
                {
                    switch (VencConfig)
                    {
                        case VencimentoEnum.vcAvancarProximoDiaUtil:
                            data = DtVenc.AddDays(2);
                            break;
                        case VencimentoEnum.vcVoltarProximoDiaUtil:
                            data = DtVenc.AddDays(2);
                            break;
                        default:
                            break;
                    }
                }
                else if (dtServidor.DayOfWeek == DayOfWeek.Sunday)
                {
                    switch (VencConfig)
                    {
                        case VencimentoEnum.vcAvancarProximoDiaUtil:
                            data = DtVenc.AddDays(1);
                            break;
                        case VencimentoEnum.vcVoltarProximoDiaUtil:
                            data = DtVenc.AddDays(1);
                            break;
                        default:
                            break;
                    }
                }
            }
            return data;
        }


        #region CRIA PARCELAS A PARTIR DA CONDIÇÃO
        //verifica se a compra é liberada a partir do saldo disponível
        private void VerificaCompraLiberada()
        {
            // Starts from true and falls to false at the first blocked installment. An empty list
            // would leave it true, but the constructor rejects conditions with no installments.
            blnCompraLiberada = true;
            foreach (clsParcela parc in arrParcelas)
            {
                if (parc.blnLiberaCompra == false)
                {
                    blnCompraLiberada = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Builds one clsParcela per installment of the condition. For each one it sets the due
        /// date, the amount, the covering limit period and the expected entries within that period.
        /// </summary>
        private void PesquisaParcelas(cls_Condicao aCondicao)
        {
            DateTime VencTemp = System.DateTime.Now;
            decimal ValorTemp = 0;

            //ajusta o valor da parcela arredondado para 2 casas decimais
            decimal valorExato = dcmValorTotal / aCondicao.QtdParc;
            // The exact share is rounded to two decimals through formatting. For example, 100 over
            // 3 installments gives 33.333…, which becomes 33.33.
            decimal valorParcela = ConvertValue.ToDecimal(valorExato.ToString("#,##0.00"));
            //calcula a diferença das parcelas arrendondadas para adicionar a diferença na primeira PARC_COMPRA
            decimal diferenca = 0;
            // Continuing the example, 100 − 33.33 × 3 leaves 0.01, so the first installment is
            // 33.34. The difference can also be negative: 200 over 3 rounds to 66.67 each, leaving
            // −0.01, so the first installment is 66.66.
            diferenca = dcmValorTotal - (valorParcela * aCondicao.QtdParc);

            clsPeriodo Per = null;

            char[] lancTelas = "EM".ToCharArray();
            decimal VlrEntr = 0;

            // The list is cleared so that a repeated call does not append to earlier results.
            arrParcelas.Clear();
            for (int aux = 0; aux <= (aCondicao.QtdParc - 1); aux++)
            {
                // Only the first twelve installments have their own offset. From the thirteenth
                // on, the default case leaves VencTemp at the previous installment's date.
                switch (aux)
                {
                    case 0:
                        if (aCondicao.Venc1 == 0)
                        {
                            VencTemp = dtEmissao;
                        }
                        else
                        {
                            VencTemp = dtEmissao.AddDays(aCondicao.Venc1);
                        }
                        VencTemp = FormataData(VencTemp);
                        break;
                    case 1:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc2));
                        break;
                    case 2:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc3));
                        break;
                    case 3:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc4));
                        break;
                    case 4:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc5));
                        break;
                    case 5:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc6));
                        break;
                    case 6:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc7));
                        break;
                    case 7:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc8));
                        break;
                    case 8:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc9));
                        break;
                    case 9:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc10));
                        break;
                    case 10:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc11));
                        break;
                    case 11:
                        VencTemp = FormataData(dtEmissao.AddDays(aCondicao.Venc12));
                        break;
                    default:
                        break;
                }

                //adiciona o valor da diferença à PRIMEIRA PARCELA!!
                //assim, a PRIMEIRA PARCELA poderá ser diferente das demais parcelas
                ValorTemp = (aux == 0 ? valorParcela + diferenca : valorParcela);
                
                //verifica o período da parcela
                Per = RetornaPeriodo(VencTemp);
                // lancTelas is passed unchanged as a filter. The sum covers the whole period found
                // for the due date, or only today's date when no period was found, because
                // clsPeriodo defaults both dates to today.
                VlrEntr = FinanceiroBL.SomaTitulos(new FinanceiroBL.stSomaTitulo() { db = Global.Dados.db, dbu = Global.Dados.dbu, LancTelas = lancTelas, VencDe = Per.DataDe, VencAte = Per.DataAte });


                //insere as informações na LIST
                clsParcela parc = new clsParcela();
                parc.Vencimento = VencTemp;
                parc.VlrParcela = ValorTemp;
                parc.VlrEntrPrev = VlrEntr;
                parc.Periodo = Per;
                arrParcelas.Add(parc);
            }
        }

        /// <summary>
        /// Loads the condition into Condicao, or leaves it null. The constructor treats null as an
        /// error.
        /// </summary>
        private void PesquisaCondicao(int CodCond)
        {
            Condicao = null;

            DataSet ds = new DataSet();
            string sSql = "";
            sSql = "SELECT CODCOND, DESCRICAO, QTDPARC, VENC1, VENC2, VENC3, VENC4, VENC5, VENC6, VENC7, VENC8, VENC9, VENC10, VENC11, VENC12 " +
                   "FROM CDCONDPGTO " +
                   "WHERE INATIVO = 'N' AND CODCOND = " + CodCond.ToString();
            // Only rows with INATIVO = 'N' match. When there is no matching row, Condicao stays
            // null.
            ds = Global.Dados.db.AsDataset(sSql, "CDCONDPGTO");
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first returned row is used.
                    Condicao = new cls_Condicao();
                    Condicao.CodCond = ConvertValue.ToInt(ds.Tables[0].Rows[0]["CODCOND"].ToString());
                    Condicao.Descricao = ds.Tables[0].Rows[0]["DESCRICAO"].ToString();
                    Condicao.QtdParc = ConvertValue.ToInt(ds.Tables[0].Rows[0]["QTDPARC"].ToString());
                    Condicao.Venc1 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC1"].ToString());
                    Condicao.Venc2 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC2"].ToString());
                    Condicao.Venc3 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC3"].ToString());
                    Condicao.Venc4 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC4"].ToString());
                    Condicao.Venc5 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC5"].ToString());
                    Condicao.Venc6 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC6"].ToString());
                    Condicao.Venc7 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC7"].ToString());
                    Condicao.Venc8 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC8"].ToString());
                    Condicao.Venc9 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC9"].ToString());
                    Condicao.Venc10 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC10"].ToString());
                    Condicao.Venc11 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC11"].ToString());
                    Condicao.Venc12 = ConvertValue.ToInt(ds.Tables[0].Rows[0]["VENC12"].ToString());
                }
            }
        }
        #endregion

        #region PROCURA PARCELAS SIMILARES
        //totaliza o valor de todas as parcelas com o mesmo mês de vencimento e período
        private void SomaParcelasPeriodo()
        {
            int Mes = 0;
            int IDPeriodo = 0;
            decimal VlrSomaParcelasPeriodo = 0;
            List<clsParcela> arrParcTemp = new List<clsParcela>();
            // This assignment points arrParcTemp at the same list, so the inner loop walks
            // arrParcelas itself. No copy is made.
            arrParcTemp = arrParcelas;

            foreach (clsParcela parc in arrParcelas)
            {
                Mes = parc.Vencimento.Month;
                IDPeriodo = parc.Periodo.ID;

                VlrSomaParcelasPeriodo = 0;
                foreach (clsParcela parcTmp in arrParcTemp)
                {
                    // Grouping uses the month number alone, not the year, together with the period
                    // ID, and each installment counts itself. Installments with no period all
                    // share ID 0.
                    if (parcTmp.Vencimento.Month == Mes && parcTmp.Periodo.ID == IDPeriodo)
                    {
                        VlrSomaParcelasPeriodo += parcTmp.VlrParcela;
                    }
                }
                parc.VlrSomaParcelasPeriodo = VlrSomaParcelasPeriodo;
                // Example: a limit of 1000, two installments of 300 in the same month and period,
                // and 350 of expected entries give a group sum of 600. The balance is then 1000 −
                // 950 = 50.
                parc.VlrSaldoDisponivel = parc.Periodo.VlrLimite - (parc.VlrSomaParcelasPeriodo + parc.VlrEntrPrev);
                // Only a strictly positive balance releases the installment. A zero balance blocks
                // it, as does a missing period, whose limit is 0.
                parc.blnLiberaCompra = (parc.VlrSaldoDisponivel > 0 ? true : false);
            }
        }
        #endregion

        /// <summary>
        /// Finds the PEDCOMPRALMT row whose DATADE..DATAATE range contains the date, inclusive at
        /// both ends. If no row matches, it returns a default clsPeriodo.
        /// </summary>
        private clsPeriodo RetornaPeriodo(DateTime Data_Parcela)
        {
            string sData = "";
            // The date is formatted the way the database expects and then quoted, so it can be
            // concatenated into the SQL.
            sData = Global.Dados.dbu.QuotedStr(Global.Dados.db.getDbDateValue(enmTypeDateField.FullDate, Data_Parcela));

            string sSql = "SELECT * FROM PEDCOMPRALMT WHERE DATADE <= " + sData + " AND DATAATE >= " + sData;

            DataSet ds = Global.Dados.db.AsDataset(sSql, "PEDCOMPRALMT");

            clsPeriodo Per = new clsPeriodo();
            Per.ID = 0;
            Per.VlrLimite = 0;
            // If there is no matching row, ID 0 and a zero limit remain. SomaParcelasPeriodo then
            // blocks the installment.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                Per.ID = Draberix.Class.ConvertValue.ToInt("IDPEDCOMPRALMT", ds);
                Per.DataDe = Draberix.Class.ConvertValue.ToDateTime("DATADE", ds);
                Per.DataAte = Draberix.Class.ConvertValue.ToDateTime("DATAATE", ds);
                Per.VlrLimite = Draberix.Class.ConvertValue.ToDecimal("VLRLIMITE", ds);
            }

            return Per;
        }
    }
}
