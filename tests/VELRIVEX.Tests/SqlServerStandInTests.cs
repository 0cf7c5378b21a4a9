using System;
using System.Data;
using Draberix.Class;
using Draberix.Database;
using Draberix.Sql_Assistant;
using VELRIVEX.CRUD;
using Xunit;

namespace VELRIVEX.Tests
{
    /// <summary>
    /// The program's T-SQL (CotaFácil screen, data layer) run as the screens run it, on the schema
    /// and starting rows that ship with the program.
    /// </summary>
    public class SqlServerStandInTests
    {
        private static DatabaseConnection db { get { return Global.Dados.db; } }

        public SqlServerStandInTests()
        {
            BancoTeste.Novo();
        }

        /// <summary>Quotation with two items, saved as frmCotaFacil saves the leftover quotation.</summary>
        private static int NovaCotacao()
        {
            bsCDCOTACAO cotacao = new bsCDCOTACAO(db, Global.Dados.sa);
            cotacao.Tab.DTCOTACAO = new DateTime(2026, 12, 14, 15, 30, 0);
            cotacao.Tab.OBS = "Produtos não cotados";
            cotacao.Tab.STATUS = "AB";
            foreach (string codbarra in new[] { "7891000100103", "7894900011517" })
            {
                bsCDCOTACAOITEM item = new bsCDCOTACAOITEM(db, Global.Dados.sa);
                item.Tab.CODBARRA = codbarra;
                item.Tab.QTDE = 2;
                item.Tab.QTDEEMBAL = 6;
                item.Tab.QTDETOTAL = 12;
                cotacao.Itens.Add(item);
            }
            Assert.True(cotacao.Save(enmCrud.INC));
            return cotacao.Tab.CODCOTACAO;
        }

        [Fact]
        public void Cotacao_GravaComChaveGeradaEDataSemHora()
        {
            int proxima = Global.Dados.dbu.GeneratorID("CDCOTACAO", "CODCOTACAO");
            int cod = NovaCotacao();

            Assert.Equal(proxima, cod);
            DataSet ds = db.AsDataset("SELECT * FROM CDCOTACAO WHERE CODCOTACAO = " + cod);
            Assert.Equal(new DateTime(2026, 12, 14), ConvertValue.ToDateTime("DTCOTACAO", ds));
            Assert.Equal("Produtos não cotados", ConvertValue.ToString("OBS", ds));
        }

        [Fact]
        public void CotaFacil_UltimaIntegracao_AntesEDepoisDeEnviar()
        {
            const string sql = "select isnull((select max(DATA_INTEGRACAO) from CDCOTACAO), '19000101')";
            Assert.Equal(new DateTime(1900, 1, 1), db.SQL(sql).ToDateTime());

            int cod = NovaCotacao();
            Assert.True(db.ToModify($"update CDCOTACAO set DATA_INTEGRACAO = GETDATE() where CODCOTACAO = {cod}"));

            Assert.InRange(db.SQL(sql).ToDateTime(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Theory]
        [InlineData(4, 3)]
        [InlineData(13, 0)]
        public void CotaFacil_PrazosAlteradosDesdeAUltimaIntegracao(int dia, int esperados)
        {
            for (int cond = 1; cond <= 4; cond++)
                db.ToModify($"update CDCONDPGTO set IdCotacaoOnline = 'P{cond}' where CODCOND = '{cond}'");
            db.ToModify("update CDCONDPGTO set DTALTER = '2026-01-02 00:00:00' where CODCOND = 1");
            DateTime ultimaIntegracao = new DateTime(2026, 1, dia, 10, 0, 0);

            DataSet ds = db.AsDataset($" select " +
                    $"   IdCotacaoOnline, CODCOND, DESCRICAO, QTDPARC " +
                    $" from CDCONDPGTO " +
                    $@" where	(DTALTER >= '{ultimaIntegracao}'" +
                    $" or isnull(IdCotacaoOnline, '') = '')");

            Assert.Equal(esperados, ds.Tables[0].Rows.Count);
        }

        [Fact]
        public void CotaFacil_GruposDosItens_DescricaoFamiliaEGrupo()
        {
            int cod = NovaCotacao();
            DateTime ultimaIntegracao = new DateTime(1900, 1, 1);

            DataSet ds = db.AsDataset(@"
	select	
		  distinct 
			  gr.IDGRUPO 
			, gr.IdCotacaoOnline 
			, ltrim(ge.DESCRICAO) 
				+ ' - ' + ltrim(gr.GRUPO)                  as descricao 
	from	
		CDCOTACAO as c 
	join	CDCOTACAOITEM as ci 
	on		ci.CODCOTACAO = c.CODCOTACAO 
	join	CDPRODUTOS as p 
	on		p.CODBARRA = ci.CODBARRA 
	join	CDGENEROS as ge 
	on		ge.CODGENERO = p.CODGENERO 
	join	CDGRUPOS as gr 
	on		gr.CODGENERO = ge.CODGENERO 
	and		gr.CODGRUPO = p.CODGRUPO " +
                $"	where	c.CODCOTACAO = {cod} " +
                $"  and		(ge.DTALTER >= '{ultimaIntegracao}' " +
                $"  or		gr.DTALTER >= '{ultimaIntegracao}'" +
                "   or      isnull(gr.IdCotacaoOnline, '') = '') " +
                " order by gr.IDGRUPO");

            Assert.Equal("ALIMENTOS - MERCEARIA", ConvertValue.ToString("descricao", 0, ds));
            Assert.Equal("BEBIDAS - REFRIGERANTES", ConvertValue.ToString("descricao", 1, ds));
        }

        [Fact]
        public void CotaFacil_IntegracaoDosItens_AtualizaSoOItemDoProduto()
        {
            int cod = NovaCotacao();
            db.ToModify("update CDPRODUTOS set IdCotacaoOnline = 'PROD-5' where CODPROD = '5'");

            Assert.True(db.ToModify("	update	i" +
                "				   	set		IdCotacaoOnline = 'ITEM-77' " +
                "	from	CDCOTACAOITEM as i" +
                "		   	join	CDPRODUTOS as p" +
                "			   	on		p.CODBARRA = i.CODBARRA" +
                "		   	" +
                $"	where	CODCOTACAO = {cod} " +
                $"	and		p.IdCotacaoOnline = 'PROD-5' "));

            DataSet ds = db.AsDataset($"SELECT CODBARRA, IdCotacaoOnline FROM CDCOTACAOITEM WHERE CODCOTACAO = {cod} ORDER BY CODBARRA");
            Assert.Equal("", ConvertValue.ToString("IdCotacaoOnline", 0, ds));
            Assert.Equal("ITEM-77", ConvertValue.ToString("IdCotacaoOnline", 1, ds));
        }

        [Fact]
        public void CotaFacil_ItemExcluido_SaiDaListaDepoisDeExcluidoNaPlataforma()
        {
            int cod = NovaCotacao();
            db.AsDataset($"insert into CD_ITEMS_COTACAO_EXCLUIDOS values({cod}, 'it''em-1')");

            Assert.True(db.ToModify($"delete CD_ITEMS_COTACAO_EXCLUIDOS where ID_COTACAO = {cod} and ID_COTACAO_ONLINE  = 'it''em-1'"));
            Assert.Equal(0, db.AsDataset($"	select	distinct  *  from	CD_ITEMS_COTACAO_EXCLUIDOS  where	ID_COTACAO = {cod} ").Tables[0].Rows.Count);
        }

        [Fact]
        public void CotaFacil_ItensNaoPedidos_TopSemPedidosGerados()
        {
            int cod = NovaCotacao();
            db.ToModify("update CDFORNECEDOR set IdCotacaoOnline = 'F-2' where CODFORN = '2'");

            Assert.Equal(2, db.SQL("select top 1 CODFORN from CDFORNECEDOR where IdCotacaoOnline = 'F-2'").ToInt());
            Assert.True(db.SQL($"	select	top 1 1 	from	CDCOTACAOITEM as ci 	where	CODCOTACAO = {cod} " +
                "	and		CODBARRA not in ( 		select CODBARRA 		from CDPEDCOMPRAITEM 		where CODPEDCOMPRA in ()) ").ToBool());
        }

        [Fact]
        public void AnaliseLimite_PeriodoNoUltimoDia()
        {
            string sData = Global.Dados.dbu.QuotedStr(db.getDbDateValue(enmTypeDateField.FullDate, new DateTime(2026, 12, 31, 18, 0, 0)));

            DataSet ds = db.AsDataset("SELECT * FROM PEDCOMPRALMT WHERE DATADE <= " + sData + " AND DATAATE >= " + sData, "PEDCOMPRALMT");

            Assert.Equal(1, ConvertValue.ToInt("IDPEDCOMPRALMT", ds));
            Assert.Equal(50000m, ConvertValue.ToDecimal("VLRLIMITE", ds));
        }

        [Fact]
        public void PedidosEmAberto_UmaLinhaPorItemEPrimeiraColunaRepetida()
        {
            Insere("CDPEDCOMPRA", "STATUS", "AB", "CODFORN", 1);
            int ped = Global.Dados.dbu.GeneratorID("CDPEDCOMPRA", "CODPEDCOMPRA") - 1;
            for (int i = 0; i < 2; i++)
                Insere("CDPEDCOMPRAITEM", "CODPEDCOMPRA", ped, "CODBARRA", "7891000100103");

            DataSet linhas = db.AsDataset("SELECT PC.CODPEDCOMPRA, F.RAZAOSOCIAL, PC.DTEMISSAO, PC.DTENTREGA, PC.VLRTOTAL FROM CDPEDCOMPRA PC INNER JOIN CDFORNECEDOR F ON (F.CODFORN = PC.CODFORN) INNER JOIN CDPEDCOMPRAITEM PCI ON (PCI.CODPEDCOMPRA = PC.CODPEDCOMPRA) WHERE PCI.CODBARRA = '7891000100103' AND PC.STATUS = 'AB' ");
            Assert.Equal(2, linhas.Tables[0].Rows.Count);

            Insere("CDCOTFORNITEM", "CODBARRA", "7891000100103", "DESCRNF", "ARROZ DO FORNECEDOR");
            DataSet oferta = db.AsDataset("SELECT * FROM CDCOTFORNITEM F INNER JOIN CDPRODUTOS P ON P.CODBARRA = F.CODBARRA");
            Assert.Equal("ARROZ DO FORNECEDOR", ConvertValue.ToString("DESCRNF", oferta));
            Assert.Equal("ARROZ TIPO 1 5KG", ConvertValue.ToString("DESCRICAO", oferta));
        }

        private static void Insere(string tabela, string campo1, object valor1, string campo2, object valor2)
        {
            SqlAssistant sa = Global.Dados.sa;
            sa.Clear();
            sa.Table = tabela;
            sa.AddField(campo1, valor1);
            sa.AddField(campo2, valor2);
            Assert.True(sa.Insert(""));
        }
    }
}
