/*
 * Exercises the data layer below the screens on a rebuilt test database. It covers the session
 * loaded at start-up, the save/open/edit cycle of quotations, purchase orders and supplier replies
 * with their items, and the item calculations on their own. It also covers SqlAssistant inserts
 * and updates and ConvertValue's parsing. The save tests write, read back through a second object,
 * then delete the header and check that a failing edit leaves the item rows in place.
 */
using System;
using Draberix.Class;
using Draberix.Database;
using Draberix.Sql_Assistant;
using VELRIVEX.CRUD;
using Xunit;

namespace VELRIVEX.Tests
{
    public class DadosTests
    {
        /// <summary>
        /// Builds an unsaved quotation item and lets CalculaQtdeTotal derive QTDETOTAL from QTDE
        /// and QTDEEMBAL; 3 and 6 give 18.
        /// </summary>
        private static bsCDCOTACAOITEM ItemCotacao(string codbarra, decimal qtde, decimal qtdeEmbal)
        {
            bsCDCOTACAOITEM i = new bsCDCOTACAOITEM(Global.Dados.db, Global.Dados.sa);
            i.Tab.CODBARRA = codbarra;
            i.Tab.QTDE = qtde;
            i.Tab.QTDEEMBAL = qtdeEmbal;
            i.CalculaQtdeTotal();
            return i;
        }

        [Fact]
        public void Inicio_PreencheSessaoComEmpresaUsuarioEParametros()
        {
            DatabaseConnection db = BancoTeste.Novo();
            // BancoTeste.Novo also logs in, so the session already holds the store, the user and
            // the parameters read from the database.
            Assert.Equal("12345678000195", ((Draberix.Solus.bsLoginSolus.CustomLogin)Global.Dados.SlsLgn).Loja.CNPJ);
            Assert.Equal(1, Global.aLoja.ToInt());
            Assert.Equal(2, Global.Dados.Param.Geral.DigitsValor);
            Assert.True(Global.Dados.Param.Compras.CompraGeraPrevisao);
            Assert.Equal(2m, Global.Dados.Param.Financeiro.PercentualJuros);
            Assert.False(Global.Dados.simplesNacional);
            // The server clock is only checked to lie within one minute of the local clock.
            Assert.InRange(db.DateTimeServer(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void Cotacao_GravaComItensReabreEAlteraTrocandoOsItens()
        {
            DatabaseConnection db = BancoTeste.Novo();
            bsCDCOTACAO cot = new bsCDCOTACAO(db, Global.Dados.sa);
            cot.Tab.DTCOTACAO = new DateTime(2026, 3, 10, 15, 30, 0);
            cot.Tab.OBS = "Reposição";
            cot.Tab.STATUS = "AB";
            cot.Itens.Add(ItemCotacao("7891000100103", 3, 6));
            cot.Itens.Add(ItemCotacao("7891000200209", 2, 10));
            // Add assigns CODCOTACAO, and the generator's next value in tg_pesq mode is one above
            // it.
            Assert.True(cot.Save(enmCrud.Add));
            Assert.NotEqual(0, cot.Tab.CODCOTACAO);
            Assert.Equal(cot.Tab.CODCOTACAO + 1, Global.Dados.dbu.GeneratorID("CDCOTACAO", "CODCOTACAO", enmTypeGenerator.tg_pesq));

            bsCDCOTACAO lida = new bsCDCOTACAO(db, Global.Dados.sa);
            lida.Open(cot.Tab.CODCOTACAO);
            // The time of day stored in DTCOTACAO is dropped, and the date reads back as midnight
            // of 10 March.
            Assert.Equal(new DateTime(2026, 3, 10), lida.Tab.DTCOTACAO);
            Assert.Equal("Reposição", lida.Tab.OBS);
            Assert.Equal(2, lida.Itens.Count);
            Assert.Equal(18m, lida.Itens[0].Tab.QTDETOTAL);
            Assert.Equal("7891000200209", lida.Itens[1].Tab.CODBARRA);

            // Setting QTDE to 0 on the first item makes the edit remove that row: after saving
            // only Feijao remains, with 5 × 10 = 50.
            lida.Itens[0].Tab.QTDE = 0;
            lida.Itens[0].CalculaQtdeTotal();
            lida.Itens[1].Tab.QTDE = 5;
            lida.Itens[1].CalculaQtdeTotal();
            lida.Tab.OBS = "Alterada";
            Assert.True(lida.Save(enmCrud.Edit));

            bsCDCOTACAO outra = new bsCDCOTACAO(db, Global.Dados.sa);
            outra.Open(cot.Tab.CODCOTACAO);
            Assert.Equal("Alterada", outra.Tab.OBS);
            Assert.Single(outra.Itens);
            Assert.Equal(50m, outra.Itens[0].Tab.QTDETOTAL);
            Assert.Equal(1, db.SQL("SELECT COUNT(*) FROM CDCOTACAOITEM").ToInt());
            // A different time (08:00) on the same day still matches, because the date is compared
            // as a date value.
            Assert.Equal(1, db.SQL("SELECT COUNT(*) FROM CDCOTACAO WHERE DTCOTACAO = "
                + Global.Dados.dbu.QuotedStr(db.getDbDateValue(enmTypeDateField.date, new DateTime(2026, 3, 10, 8, 0, 0)))).ToInt());

            // Cabeçalho apagado em outra estação: a alteração falha e não leva os itens.
            db.ToModify("DELETE FROM CDCOTACAO");
            // Once the header is gone the edit returns false, and the single item row is not
            // touched.
            Assert.False(outra.Save(enmCrud.Edit));
            Assert.Equal(1, db.SQL("SELECT COUNT(*) FROM CDCOTACAOITEM").ToInt());
        }

        [Fact]
        public void PedidoDeCompra_GravaComItensEReabre()
        {
            DatabaseConnection db = BancoTeste.Novo();
            bsCDPEDCOMPRA ped = new bsCDPEDCOMPRA(db, Global.Dados.sa);
            ped.Tab.CODFORN = 1;
            ped.Tab.CODCOND = 1;
            ped.Tab.STATUS = "AB";
            ped.Tab.CODUSUARIO = Global.Dados.SlsLgn.CodUsuario;
            // DTBAIXA and HRBAIXA get the same instant. On read-back DTBAIXA keeps only the date,
            // while HRBAIXA keeps 14:05.
            ped.Tab.DTBAIXA = ped.Tab.HRBAIXA = new DateTime(2026, 3, 10, 14, 5, 0);
            foreach (string codbarra in new[] { "7891000100103", "7891000200209" })
            {
                bsCDPEDCOMPRAITEM item = new bsCDPEDCOMPRAITEM(db, Global.Dados.sa);
                item.Tab.CODBARRA = codbarra;
                item.Tab.QTDE = 2;
                item.Tab.QTDEEMBAL = 6;
                item.Tab.VLRUNCAIXA = 60;
                // Each item is 2 boxes × 60 = 120. SomaItens then adds the items into the header,
                // giving 240.
                item.Calculos();
                ped.Itens.Add(item);
            }
            ped.SomaItens();
            Assert.True(ped.Save(enmCrud.New));

            bsCDPEDCOMPRA lido = new bsCDPEDCOMPRA(db, Global.Dados.sa);
            lido.Open(ped.Tab.CODPEDCOMPRA);
            Assert.Equal(240m, lido.Tab.VLRTOTAL);
            Assert.Equal(1, lido.Tab.CODUSUARIO);
            Assert.Equal(new DateTime(2026, 3, 10, 14, 5, 0), lido.Tab.HRBAIXA);
            Assert.Equal(new DateTime(2026, 3, 10), lido.Tab.DTBAIXA);
            Assert.Equal(2, lido.Itens.Count);
            // The expected values are 2 × 6 = 12 units and 60 / 6 = 10 per unit.
            Assert.Equal(12m, lido.Itens[1].Tab.QTDETOTAL);
            Assert.Equal(10m, lido.Itens[1].Tab.VLRUNEMBAL);
            // The item row is stored with BAIXADO "N" without the test setting it.
            Assert.Equal("N", db.SQL("SELECT BAIXADO FROM CDPEDCOMPRAITEM WHERE CODITEM = " + lido.Itens[0].Tab.CODITEM).ToString());

            db.ToModify("DELETE FROM CDPEDCOMPRA");
            // As with quotations, the failed edit after the header delete leaves both item rows.
            Assert.False(lido.Save(enmCrud.Edit));
            Assert.Equal(2, db.SQL("SELECT COUNT(*) FROM CDPEDCOMPRAITEM").ToInt());
        }

        [Fact]
        public void RespostaDoFornecedor_GravaComItensCalculados()
        {
            DatabaseConnection db = BancoTeste.Novo();
            bsCDCOTFORN resp = new bsCDCOTFORN(db, Global.Dados.sa);
            resp.Tab.CODCOTACAO = 1;
            resp.Tab.CODFORN = 2;
            resp.Tab.PRAZOENTR = 7;
            resp.Tab.DTCOTFORN = new DateTime(2026, 3, 11);
            bsCDCOTFORNITEM item = new bsCDCOTFORNITEM(db, Global.Dados.sa);
            item.Tab.CODBARRA = "7891000100103";
            item.Tab.QTDETOTAL = 25;
            item.Tab.QTDEEMBAL = 12;
            item.Tab.VLRUNCAIXA = 120;
            item.Tab.PERCFRETE = 10;
            item.Tab.PERCICMSCR = 18;
            item.Calcula();
            // The reply is first inserted with no items. The later Edit is what writes the added
            // item.
            Assert.True(resp.Save(enmCrud.Insert));
            // A resposta gravada sem itens recebe-os na alteração.
            resp.Itens.Add(item);
            Assert.True(resp.Save(enmCrud.Edit));

            bsCDCOTFORN lida = new bsCDCOTFORN(db, Global.Dados.sa);
            lida.Open(resp.Tab.IDCOTFORN);
            Assert.Equal(7, lida.Tab.PRAZOENTR);
            Assert.Equal(new DateTime(2026, 3, 11), lida.Tab.DTCOTFORN);
            bsCDCOTFORNITEM lido = new bsCDCOTFORNITEM(db, Global.Dados.sa);
            // The item is found through its parent's IDCOTFORN and opened separately.
            lido.Open(db.SQL("SELECT IDCOTFORNITEM FROM CDCOTFORNITEM WHERE IDCOTFORN = " + resp.Tab.IDCOTFORN).ToInt());
            Assert.Equal(9.2m, lido.Tab.VLRFINAL);
        }

        [Fact]
        public void ItemDoFornecedor_CalculaEmbalagensInteirasECusto()
        {
            // Calcula runs with no database or assistant, so the calculation depends only on Tab.
            bsCDCOTFORNITEM item = new bsCDCOTFORNITEM(null, null);
            item.Tab.QTDETOTAL = 25;
            item.Tab.QTDEEMBAL = 12;
            item.Tab.VLRUNCAIXA = 120;
            item.Tab.PERCFRETE = 10;
            item.Tab.PERCICMSCR = 18;
            item.Tab.PERCDESC = 5;
            item.Calcula();
            Assert.Equal(1m, item.Tab.VALORMOEDA);
            // 25 units in packages of 12 become 2 whole packages, and QTDETOTAL is rewritten to
            // 24. VLRUNEMBAL is 120 / 12 = 10, and VLRTOTAL is 24 × 10 = 240.
            Assert.Equal(2m, item.Tab.QTDE);
            Assert.Equal(24m, item.Tab.QTDETOTAL);
            Assert.Equal(10m, item.Tab.VLRUNEMBAL);
            Assert.Equal(9.5m, item.Tab.VLRLIQUIDO);
            Assert.Equal(240m, item.Tab.VLRTOTAL);
            // VLRFINAL is expected to be 9.2 both here, with a 5% discount, and in the reply test
            // without one.
            Assert.Equal(9.2m, item.Tab.VLRFINAL);

            item.Tab.QTDEEMBAL = 0;
            item.Calcula();
            // A package size of zero yields zero packages and a zero unit value instead of a
            // division error.
            Assert.Equal((0m, 0m), (item.Tab.QTDE, item.Tab.VLRUNEMBAL));
        }

        [Theory]
        [InlineData(10, 1200, 10, 9.5, 912, 164.16)]
        [InlineData(0, 0, 0, 0, 0, 0)]
        public void ItemDoPedido_Calculos(decimal qtde, decimal total, decimal unitario, decimal efetivo, decimal baseIcms, decimal icms)
        {
            bsCDPEDCOMPRAITEM item = new bsCDPEDCOMPRAITEM(null, null);
            item.Tab.QTDE = qtde;
            item.Tab.QTDEEMBAL = 12;
            item.Tab.VLRUNCAIXA = 120;
            item.Tab.VLRDESC = qtde * 6;
            item.Tab.ALIQICMS = 18;
            item.PercReducao = 20;
            item.Calculos();
            Assert.Equal(total, item.Tab.VLRTOTAL);
            Assert.Equal(unitario, item.Tab.VLRUNEMBAL);
            Assert.Equal(efetivo, item.Tab.PRECOEFETIVO);
            Assert.Equal(baseIcms, item.BaseICMS);
            Assert.Equal(icms, item.Tab.VLRTOTICMS);
            Assert.Equal(qtde == 0 ? 0 : 5m, item.Tab.PERCDESC);
        }

        [Fact]
        public void SqlAssistant_InsertDevolveChaveNuloEUpdateSemEspaco()
        {
            DatabaseConnection db = BancoTeste.Novo();
            SqlAssistant sa = new SqlAssistant(db, "PRODFORN");
            sa.AddField("CODFORN", 1);
            sa.AddField("CODBARRA", "7891000100103");
            sa.AddField("CODPRODFORN", (string)null);
            int id1, id2;
            // Each Insert returns the key of column ID through out, and a second insert of the
            // same fields gets the next key.
            Assert.True(sa.Insert(out id1, "ID"));
            Assert.True(sa.Insert(out id2, "ID"));
            Assert.Equal(id1 + 1, id2);
            // A null string value is stored as SQL NULL, not as text.
            Assert.Equal(1, db.SQL("SELECT COUNT(*) FROM PRODFORN WHERE CODPRODFORN IS NULL AND ID = " + id2).ToInt());

            sa.Clear();
            sa.AddField("CODPRODFORN", "A'1");
            // The where clause is accepted without a leading space, and the quote inside "A'1" is
            // stored literally.
            Assert.True(sa.Update("where ID = " + id1));
            Assert.Equal("A'1", db.SQL("SELECT CODPRODFORN FROM PRODFORN WHERE ID = " + id1).ToString());
            // An update that matches no row returns false, and so does a statement on a table that
            // does not exist.
            Assert.False(sa.Update(" where ID = 0"));
            Assert.False(db.ToModify("UPDATE TABELA_INEXISTENTE SET X = 1"));
        }

        [Theory]
        [InlineData("2026-03-10T15:30:00")]
        [InlineData("2026-03-10 15:30:00")]
        [InlineData("10/03/2026 15:30:00")]
        public void ConvertValue_LeDatasDoBancoEDigitadas(string texto)
        {
            BancoTeste.Novo();
            // ISO with T, ISO with a space, and day-first text all give the same instant. An
            // eight-digit yyyyMMdd string gives the date alone.
            Assert.Equal(new DateTime(2026, 3, 10, 15, 30, 0), ConvertValue.ToDateTime(texto));
            Assert.Equal(new DateTime(2026, 3, 10), ConvertValue.ToDateTime("20260310"));
        }

        [Fact]
        public void ConvertValue_ColunaAusenteLeVazioEFlagsSN()
        {
            DatabaseConnection db = BancoTeste.Novo();
            System.Data.DataSet ds = db.AsDataset("SELECT SIMPLESNACIONAL, CNPJ FROM EMPRESA");
            // A column missing from the dataset reads as 0, and CNPJ asked with 5 reads as an
            // empty string.
            Assert.Equal(0, ConvertValue.ToInt("NAOEXISTE", ds));
            Assert.Equal("", ConvertValue.ToString("CNPJ", 5, ds));
            // SIMPLESNACIONAL is a flag column read as false here, and the literal "S" reads as
            // true.
            Assert.False(ConvertValue.ToBool("SIMPLESNACIONAL", ds));
            Assert.True(ConvertValue.ToBool("S"));
            Assert.True(db.SQL("SELECT 1 FROM EMPRESA").ToBool());
            // A query with no rows reads as an empty string.
            Assert.Equal("", db.SQL("SELECT CNPJ FROM EMPRESA WHERE 1 = 0").ToString());
            // Text in the format with dot thousands and comma decimals becomes 1234.5.
            Assert.Equal(1234.5m, "1.234,50".ToDecimal());
        }
    }
}
