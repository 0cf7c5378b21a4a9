/*
 * Exchanges quotation data with the remote CotServer service through the shared Server instance.
 * EnviaDados reads the local company, active payment terms, active suppliers, open quotations
 * (STATUS 'AB') and their items, packs them into one PacoteDados and uploads it. RecebeDados
 * downloads the suppliers' answers for the logged-in store's CNPJ, replaces any stored answers for
 * each quotation, and inserts new supplier quote headers and items. LimpaDados clears the
 * server-side data for that same CNPJ. Errors are shown to the user and reported as false, except
 * in LimpaDados.
 */
using System.Collections.Generic;
using System.Data;
using Draberix.Class;
using Draberix.Dialog;
using VELRIVEX.CRUD;
using Draberix.Sql_Assistant;

namespace VELRIVEX
{
    public static class FncCotacao
    {
        /// <summary>
        /// A single client shared by EnviaDados, RecebeDados and LimpaDados.
        /// </summary>
        public static CotServer.CotServer Server = new CotServer.CotServer();
      
        public static bool EnviaDados()
        {
            try
            {
                CotServer.PacoteDados dados = new CotServer.PacoteDados();
                // Company fields use the ConvertValue overloads without a row index, unlike the
                // per-row loops below.
                System.Data.DataSet ds = Global.Dados.db.AsDataset("SELECT * FROM EMPRESA");
                
                // Preenche a Empresa
                dados.Empresa = new CotServer.CAD_EMPRESAS();
                dados.Empresa.RAZAOSOCIAL = ConvertValue.ToString("RAZAOSOCIAL", ds);
                dados.Empresa.CNPJ = ConvertValue.ToString("CNPJ", ds);
                dados.Empresa.ENDERECO = ConvertValue.ToString("ENDERECO", ds);
                dados.Empresa.BAIRRO = ConvertValue.ToString("BAIRRO", ds);
                dados.Empresa.CIDADE = ConvertValue.ToString("CIDADE", ds);
                dados.Empresa.CEP = ConvertValue.ToString("CEP", ds);
                dados.Empresa.UF = ConvertValue.ToString("ESTADO", ds);

                // Preenche Condicoes de Pagamento ativas
                ds = Global.Dados.db.AsDataset("SELECT * FROM CDCONDPGTO WHERE INATIVO <> 'S'");
                // Each array is sized to its result set, and it is only assigned when the query
                // returned a table.
                if (ds.Tables.Count > 0)
                {
                    dados.Condicoes = new VELRIVEX.CotServer.CAD_CONDPGTO[ds.Tables[0].Rows.Count];
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dados.Condicoes[i] = new VELRIVEX.CotServer.CAD_CONDPGTO();
                        dados.Condicoes[i].CODCONDICAO = ConvertValue.ToInt("CODCOND", i, ds);
                        dados.Condicoes[i].DESCRICAO = ConvertValue.ToString("DESCRICAO", i, ds);
                    }
                }


                // Preenche fornecedores ativos
                ds = Global.Dados.db.AsDataset("SELECT * FROM CDFORNECEDOR WHERE INATIVO <> 'S'");
                if (ds.Tables.Count > 0)
                {
                    dados.Fornecedores = new CotServer.CAD_FORNECEDORES[ds.Tables[0].Rows.Count];
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dados.Fornecedores[i] = new CotServer.CAD_FORNECEDORES();
                        dados.Fornecedores[i].CODFORNECEDOR = ConvertValue.ToInt("CODFORN", i, ds);
                        dados.Fornecedores[i].RAZAOSOCIAL = ConvertValue.ToString("RAZAOSOCIAL", i, ds);
                        dados.Fornecedores[i].FANTASIA = ConvertValue.ToString("FANTASIA", i, ds);
                        dados.Fornecedores[i].CNPJ = ConvertValue.ToString("CNPJ", i, ds);
                        dados.Fornecedores[i].RG = ConvertValue.ToString("RG", i, ds);
                        dados.Fornecedores[i].SENHA = ConvertValue.ToString("SENHA", i, ds);
                    }
                }

                //Preenche listas de produtos ativos
                ds = Global.Dados.db.AsDataset("SELECT * FROM CDCOTACAO WHERE STATUS = 'AB'");
                if (ds.Tables.Count > 0)
                {
                    // With no open quotations the user is warned and nothing is sent, although the
                    // queries above have already run.
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        Msg.Warning("Não há cotações para serem enviadas");
                        return false;
                    }
                    dados.Cotacoes = new CotServer.CAD_COTACAO[ds.Tables[0].Rows.Count];
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dados.Cotacoes[i] = new CotServer.CAD_COTACAO();
                        dados.Cotacoes[i].CODCOTACAO = ConvertValue.ToInt("CODCOTACAO", i, ds);
                        dados.Cotacoes[i].DTEMISSAO = ConvertValue.ToDateTime("DTCOTACAO", i, ds);
                        dados.Cotacoes[i].OBS = ConvertValue.ToString("OBS", i, ds);
                        dados.Cotacoes[i].STATUS = ConvertValue.ToString("STATUS", i, ds);
                    }
                }

                //Preenche os Itens das Listagem de Produtos que estao ativas
                ds = Global.Dados.db.AsDataset(" SELECT I.*, A.PERCENTUAL FROM CDCOTACAOITEM I INNER JOIN CDCOTACAO C ON C.CODCOTACAO = I.CODCOTACAO INNER JOIN CDPRODUTOS P ON P.CODBARRA = I.CODBARRA INNER JOIN CDALIQUOTA A ON A.CODALIQ = P.CODALIQ WHERE C.STATUS = 'AB'");
                // If open quotations exist but none of their items match the joins, the method
                // returns false without a message and nothing is uploaded.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        return false;
                    }
                    
                    dados.ItensCotacoes = new CotServer.CAD_COTACAOITEM[ds.Tables[0].Rows.Count];
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dados.ItensCotacoes[i] = new CotServer.CAD_COTACAOITEM();
                        dados.ItensCotacoes[i].CODCOTACAOITEM = ConvertValue.ToInt("ID", i, ds);
                        dados.ItensCotacoes[i].CODBARRA = ConvertValue.ToString("CODBARRA", i, ds);
                        dados.ItensCotacoes[i].DESCRICAO = ConvertValue.ToString("DESCRNF", i, ds);
                        dados.ItensCotacoes[i].UNDCOMPRA = ConvertValue.ToString("UNDCOMPRA", i, ds);
                        dados.ItensCotacoes[i].CODCOTACAO = ConvertValue.ToInt("CODCOTACAO", i, ds);
                        dados.ItensCotacoes[i].ALIQICMS = ConvertValue.ToDecimal("PERCENTUAL", i, ds);
                        dados.ItensCotacoes[i].QTD_CAIXA = ConvertValue.ToDecimal("QTDE", i, ds);
                        dados.ItensCotacoes[i].QTD_EMB = ConvertValue.ToDecimal("QTDEEMBAL", i, ds);
                    }
                }

                // Upload happens only after every section has been filled, so a failure in any
                // query reaches the catch before anything is sent.
                Server.setDados(dados);
                return true;
            }
            catch (System.Exception ex)
            {
                // Any failure is shown as an error message and reported as false instead of being
                // rethrown.
                Msg.Error(ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Returns, in their original order, the items whose CODCOTFORN matches, as a new array; it
        /// is empty if none match.
        /// </summary>
        private static CotServer.CAD_COTFORNITEM[] getCotFornItem(int codCotForn, CotServer.CAD_COTFORNITEM[] itens)
        {
            List<CotServer.CAD_COTFORNITEM> list = new List<CotServer.CAD_COTFORNITEM>();
            for (int i = 0; i < itens.Length; i++)
            {
                if (itens[i].CODCOTFORN == codCotForn)
                {
                    list.Add(itens[i]);
                }
            }
            CotServer.CAD_COTFORNITEM[] itensForn = new CotServer.CAD_COTFORNITEM[list.Count];
            for (int i = 0; i < list.Count; i++) {
                itensForn[i] = list[i];
            }
            return itensForn;
        }

        /// <summary>
        /// Imports supplier answers: for each returned supplier quote it saves a CDCOTFORN header
        /// and then one CDCOTFORNITEM per answered item.
        /// </summary>
        public static bool RecebeDados()
        {
            try
            {
                // The server is queried by the CNPJ of the store in the current login.
                CotServer.PacoteRetorno dados = Server.getDados(((Draberix.Solus.bsLoginSolus.CustomLogin)Global.Dados.SlsLgn).Loja.CNPJ);

                for (int i = 0; i < dados.CotForn.Length; i++)
                {
                    // FindIndex returns the first entry with this CODCOTACAO, so old answers are
                    // deleted only the first time a quotation appears. For CODCOTACAO values [7,
                    // 7, 9], indexes 0 and 2 delete, but index 1 does not, so it cannot remove the
                    // header just inserted for index 0.
                    if (System.Array.FindIndex(dados.CotForn, c => c.CODCOTACAO == dados.CotForn[i].CODCOTACAO) == i)
                    {
                        DataSet ds = Global.Dados.db.AsDataset("SELECT * FROM CDCOTFORN WHERE CODCOTACAO =" + dados.CotForn[i].CODCOTACAO.ToString());
                        if (ds.Tables.Count > 0)
                        {
                            for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                            {
                                // Items are deleted before their header row for each stored
                                // IDCOTFORN.
                                Global.Dados.db.ToModify("DELETE FROM CDCOTFORNITEM WHERE IDCOTFORN = " + ConvertValue.ToInt("IDCOTFORN", j, ds).ToString());
                                Global.Dados.db.ToModify("DELETE FROM CDCOTFORN WHERE IDCOTFORN = " + ConvertValue.ToInt("IDCOTFORN", j, ds).ToString());
                            }
                        }
                    }

                    bsCDCOTFORN ObjCdCotForn = new bsCDCOTFORN(Global.Dados.db,Global.Dados.sa);
                    ObjCdCotForn.Tab.CODCOND = dados.CotForn[i].CODCONDICAO;
                    ObjCdCotForn.Tab.CODCOTACAO = dados.CotForn[i].CODCOTACAO;
                    ObjCdCotForn.Tab.CODFORN = dados.CotForn[i].CODFORNECEDOR;
                    // The quotation date is copied from the local CDCOTACAO row, not taken from
                    // the server package.
                    ObjCdCotForn.Tab.DTCOTACAO = Global.Dados.db.SQL(" select DTCOTACAO from cdcotacao  where codcotacao = " + ObjCdCotForn.Tab.CODCOTACAO.ToString()).ToDateTime();
                    ObjCdCotForn.Tab.DTCOTFORN = dados.CotForn[i].DTEMISSAO;
                    ObjCdCotForn.Tab.PRAZOENTR = dados.CotForn[i].PRAZO;
                    // The header is saved before its items because each item below takes IDCOTFORN
                    // from ObjCdCotForn.Tab after this Save.
                    ObjCdCotForn.Save(enmCrud.Insert);
                    
                    // Items are matched to their header by the server-side CODCOTFORN, not by the
                    // local IDCOTFORN.
                    CotServer.CAD_COTFORNITEM[] listCotFornItem = getCotFornItem(dados.CotForn[i].CODCOTFORN, dados.CotFornItem);
                    for (int j = 0; j < listCotFornItem.Length; j++)
                    {
                        DataSet ds = Global.Dados.db.AsDataset("SELECT * FROM CDCOTACAOITEM WHERE ID = " + listCotFornItem[j].CODCOTACAOITEM.ToString());
                        bsCDCOTFORNITEM ObjCdCotFornItem = new bsCDCOTFORNITEM(Global.Dados.db , Global.Dados.sa);
                        // Product data and total quantity come from the local quotation item with
                        // the same ID. Quantities per package, percentages and the box price come
                        // from the supplier's answer.
                        ObjCdCotFornItem.Tab.IDCOTFORN = ObjCdCotForn.Tab.IDCOTFORN;
                        ObjCdCotFornItem.Tab.CODBARRA = ConvertValue.ToString("CODBARRA", ds);
                        ObjCdCotFornItem.Tab.DESCRNF = ConvertValue.ToString("DESCRNF", ds);
                        ObjCdCotFornItem.Tab.UNDCOMPRA = ConvertValue.ToString("UNDCOMPRA", ds);
                        ObjCdCotFornItem.Tab.UNIDADE = ConvertValue.ToString("UNIDADE", ds);
                        ObjCdCotFornItem.Tab.QTDETOTAL = ConvertValue.ToDecimal("QTDETOTAL", ds);
                        ObjCdCotFornItem.Tab.QTDEEMBAL = listCotFornItem[j].QTD_EMBAL;
                        ObjCdCotFornItem.Tab.PERCDESC = listCotFornItem[j].PERC_DESC;
                        ObjCdCotFornItem.Tab.PERCDESPACES = listCotFornItem[j].PERC_DESPACES;
                        ObjCdCotFornItem.Tab.PERCDESPFIN = listCotFornItem[j].PERC_DESPFIN;
                        ObjCdCotFornItem.Tab.PERCFRETE = listCotFornItem[j].PERC_FRETE;
                        ObjCdCotFornItem.Tab.PERCICMSCR = listCotFornItem[j].PERC_ICMSCRED;
                        ObjCdCotFornItem.Tab.PERCIPI = listCotFornItem[j].PERC_IPI;
                        ObjCdCotFornItem.Tab.PERCREDUCAO = listCotFornItem[j].PERC_REDUCAO;
                        ObjCdCotFornItem.Tab.PERCSEGUR = listCotFornItem[j].PERC_SEGUR;
                        ObjCdCotFornItem.Tab.PERCSUBS = listCotFornItem[j].PERC_SUBST;
                        ObjCdCotFornItem.Tab.VLRUNCAIXA = listCotFornItem[j].VLR_CAIXA; 

                        // Calcula runs after all inputs are set and before the insert, so whatever
                        // it derives is stored with the row.
                        ObjCdCotFornItem.Calcula();
                        ObjCdCotFornItem.Save(enmCrud.Insert);
                    }
                }

                // Clearing the server data is optional, and the method returns true whether or not
                // the user agrees.
                if(Msg.Question("Deseja apagar os dados do web site ?")){
                    Server.limpaDados(((Draberix.Solus.bsLoginSolus.CustomLogin)Global.Dados.SlsLgn).Loja.CNPJ);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Msg.Error(ex.Message);
                return false;
            }
        }
        
        public static bool LimpaDados()
        {
            // There is no try/catch here, so a server failure reaches the caller as an exception.
            return Server.limpaDados(((Draberix.Solus.bsLoginSolus.CustomLogin)Global.Dados.SlsLgn).Loja.CNPJ);
        }
    }
}
