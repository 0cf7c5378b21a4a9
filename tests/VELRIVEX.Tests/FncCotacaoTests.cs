/*
 * Runs the cotação cycle of FncCotacao against a Servidor started on a free loopback port. An open
 * cotação is sent, a supplier's answer is posted over HTTP, the answers are received into
 * CDCOTFORN and CDCOTFORNITEM, and the site is cleared. The constructor resets the test database
 * and points the static FncCotacao.Server.Url at the new server, so every test relies on that
 * setup running first. xUnit builds a new instance per test, so each test gets its own server and
 * port, and Dispose stops it. Roteiro scripts the message boxes that receiving raises.
 */
extern alias CotServerStandIn;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using Draberix.Class;
using VELRIVEX.CotServer;
using Xunit;

namespace VELRIVEX.Tests
{
    /// <summary>
    /// Site de cotações (FncCotacao) contra o substituto do site numa porta livre: envio, resposta do fornecedor, recebimento e limpeza.
    /// </summary>
    public class FncCotacaoTests : IDisposable
    {
        const string Pergunta = "Deseja apagar os dados do web site ?";
        readonly CotServerStandIn::CotServerStandIn.Servidor site;
        readonly string url;

        /// <summary>
        /// Binding a listener to port 0 lets the system pick a free port. The port is read and
        /// released before Servidor binds it, and the same number builds both the page address and
        /// the service address.
        /// </summary>
        public FncCotacaoTests()
        {
            BancoTeste.Novo();
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            site = new CotServerStandIn::CotServerStandIn.Servidor(porta);
            site.Iniciar();
            url = "http://127.0.0.1:" + porta + "/";
            FncCotacao.Server.Url = url + "CotServer.asmx";
        }

        public void Dispose()
        {
            site.Parar();
        }

        /// <summary>
        /// Seeds the one open cotação (code 1, status AB) with item 10. The answers posted by
        /// Responde refer to these two codes, and the item's total of 25 units drives the box count
        /// expected later.
        /// </summary>
        static void AbreCotacao()
        {
            Global.Dados.db.ToModify("INSERT INTO CDCOTACAO (CODCOTACAO, DTCOTACAO, STATUS) VALUES (1, '2026-12-01T00:00:00', 'AB')");
            Global.Dados.db.ToModify("INSERT INTO CDCOTACAOITEM (ID, CODCOTACAO, CODBARRA, DESCRNF, QTDE, QTDEEMBAL, QTDETOTAL, UNDCOMPRA, UNIDADE) "
                + "VALUES (10, 1, '7891000100103', 'ARROZ T1 5KG', 4, 6, 25, 'FD', 'UN')");
        }

        /// <summary>
        /// O fornecedor responde no site: caixa de 6 a 60,00, desconto 5%, frete 10%, crédito de ICMS 18%, IPI 5%.
        /// </summary>
        HttpStatusCode Responde(string cnpj, string senha, int condicao)
        {
            // CODCOTACAO 1 and CODCOTACAOITEM 10 must match the rows from AbreCotacao; CODCONDICAO
            // is the only value the tests vary.
            PacoteRetorno r = new PacoteRetorno
            {
                CotForn = new[] { new CAD_COTFORN { CODCOTACAO = 1, CODCONDICAO = condicao, PRAZO = 5 } },
                CotFornItem = new[] { new CAD_COTFORNITEM { CODCOTACAOITEM = 10, QTD_EMBAL = 6, VLR_CAIXA = 60, PERC_DESC = 5, PERC_FRETE = 10, PERC_ICMSCRED = 18, PERC_IPI = 5 } }
            };
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url + "resposta?empresa=12.345.678/0001-95&cnpj=" + cnpj + "&senha=" + senha);
            req.Method = "POST";
            // A null proxy keeps the loopback request from going through any system proxy.
            req.Proxy = null;
            // The package is written with an explicit root name and namespace rather than the
            // type's defaults.
            using (Stream s = req.GetRequestStream())
                new XmlSerializer(typeof(PacoteRetorno), new XmlRootAttribute("PacoteRetorno") { Namespace = "http://tempuri.org/" }).Serialize(s, r);
            try
            {
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                    return resp.StatusCode;
            }
            catch (WebException e)
            {
                // HttpWebRequest throws WebException for error statuses such as 403, 400 and 404,
                // so the code is taken from the response carried by the exception.
                return ((HttpWebResponse)e.Response).StatusCode;
            }
        }

        [Fact]
        public void Envia_FornecedorResponde_Recebe_Limpa()
        {
            AbreCotacao();
            // EnviaDados publishes the open cotação. The next assertion reads the server's private
            // pacotes dictionary through Tela.Campo to check the single package sent.
            Assert.True(FncCotacao.EnviaDados());
            // O item vai com a alíquota de ICMS do produto (arroz: 18%).
            Assert.Equal(18m, Tela.Campo<Dictionary<string, CotServerStandIn::VELRIVEX.CotServer.PacoteDados>>(site, "pacotes").Values.Single().ItensCotacoes.Single().ALIQICMS);

            // Só fornecedores e condições ativos vão ao site, com a senha do cadastro.
            Assert.Equal(HttpStatusCode.Forbidden, Responde("11222333000181", "errada", 3));
            // Condition 4 is refused with 400 while condition 3 is accepted, so only the last call
            // stores an answer.
            Assert.Equal(HttpStatusCode.BadRequest, Responde("11222333000181", "alv2026", 4));
            Assert.Equal(HttpStatusCode.OK, Responde("11222333000181", "alv2026", 3));

            // Receber de novo substitui as respostas da cotação; "Sim" apaga os dados do site.
            Roteiro r = new Roteiro();
            // No Yes is queued for the first question, so the answer stays on the site and the
            // second receive reads it again. The single CDCOTFORN row checked below shows that it
            // was replaced, not added.
            Assert.True(FncCotacao.RecebeDados());
            r.Responde(DialogResult.Yes);
            Assert.True(FncCotacao.RecebeDados());
            r.Terminou();
            Assert.Equal(new[] { Pergunta, Pergunta }, r.Mensagens);
            // After the Yes, the site no longer has the cotação, so a new answer gets 404.
            Assert.Equal(HttpStatusCode.NotFound, Responde("11222333000181", "alv2026", 3));

            // Expected: cotação 1, supplier 1, condition 3 from the answer, delivery term 5 from
            // PRAZO, the cotação's own date, and today's date for the reply.
            DataSet forn = Global.Dados.db.AsDataset("SELECT * FROM CDCOTFORN");
            Assert.Single(forn.Tables[0].Rows);
            Assert.Equal(new object[] { 1, 1, 3, 5, new DateTime(2026, 12, 1), DateTime.Today },
                new object[] { ConvertValue.ToInt("CODCOTACAO", forn), ConvertValue.ToInt("CODFORN", forn), ConvertValue.ToInt("CODCOND", forn),
                    ConvertValue.ToInt("PRAZOENTR", forn), ConvertValue.ToDateTime("DTCOTACAO", forn), ConvertValue.ToDateTime("DTCOTFORN", forn) });

            // Calcula: 25 unidades em caixas de 6 são 4 caixas (24); unidade 10,00; custo 10 + 1 + 0,5 - 1,8.
            DataSet item = Global.Dados.db.AsDataset("SELECT * FROM CDCOTFORNITEM WHERE IDCOTFORN = " + ConvertValue.ToInt("IDCOTFORN", forn));
            Assert.Single(item.Tables[0].Rows);
            Assert.Equal("ARROZ T1 5KG", ConvertValue.ToString("DESCRNF", item));
            // From the answer: unit price 60 / 6 = 10, liquid 10 less 5% = 9.5, total 24 × 10 =
            // 240. The ICMS credit of 18%, freight of 10% and IPI of 5% are all taken on the 10,
            // giving 1.8, 1 and 0.5.
            Assert.Equal(new[] { 4m, 24m, 10m, 9.5m, 240m, 1.8m, 1m, 0.5m, 9.7m },
                new[] { "QTDE", "QTDETOTAL", "VLRUNEMBAL", "VLRLIQUIDO", "VLRTOTAL", "VLRICMSCR", "VLRFRETE", "VLRIPI", "VLRFINAL" }
                    .Select(c => ConvertValue.ToDecimal(c, item)));

            // LimpaDados must still succeed after the site data was already erased by the Yes
            // answer.
            Assert.True(FncCotacao.LimpaDados());
        }

        [Fact]
        public void Recebe_SemRespostas_NaoGravaNada()
        {
            AbreCotacao();
            Assert.True(FncCotacao.EnviaDados());
            Roteiro r = new Roteiro();
            // With nothing posted, receiving still asks the question once and reports success, yet
            // writes no CDCOTFORN row.
            Assert.True(FncCotacao.RecebeDados());
            r.Terminou();
            Assert.Equal(new[] { Pergunta }, r.Mensagens);
            Assert.Equal(0, Global.Dados.db.SQL("SELECT COUNT(*) FROM CDCOTFORN").ToInt());
        }

        [Fact]
        public void Envia_SemCotacaoAberta_Avisa()
        {
            Roteiro r = new Roteiro();
            // Without AbreCotacao the fresh database has no open cotação, so EnviaDados returns
            // false after the warning.
            Assert.False(FncCotacao.EnviaDados());
            r.Terminou();
            Assert.Equal(new[] { "Não há cotações para serem enviadas" }, r.Mensagens);
        }
    }
}
