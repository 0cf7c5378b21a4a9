/*
 * Integration tests for the online quotation flow, run against a local CotaFacilServer that each
 * test starts on a free loopback port and disposes at the end. The first group calls
 * CotacaoOnlineService directly: login, sending payment terms, groups, suppliers, products and
 * quotations, then posting supplier offers and reading them back. The second group scripts
 * frmCotaFacil through Roteiro on a fresh database whose purchase parameters point at the server,
 * then checks the rows written locally and the server's stored records. Offers are always posted
 * by the test itself through Oferta, after the quotation that they refer to has been sent.
 */
using CotaFacil;
using Draberix.Sql_Assistant;
using Draberix.Framework.Security.Cryptography;
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using VELRIVEX.Cotacao;
using VELRIVEX.CRUD;
using VELRIVEX.CotacaoOnline;
using Xunit;

namespace VELRIVEX.Tests
{
    public class CotacaoOnlineTests
    {
        private const string Chave = "0123456789abcdef", Iv = "fedcba9876543210", Token = "token-api";

        /// <summary>
        /// Binds port 0 so the system picks a free port, reads the number and releases it, so the
        /// server can listen on it. The server is given the same key, IV, token, company id, email
        /// and password that Servico and Parametros use, so credentials agree unless a test changes
        /// them.
        /// </summary>
        private static CotaFacilServer Plataforma()
        {
            var porta = new TcpListener(IPAddress.Loopback, 0);
            porta.Start();
            var numero = ((IPEndPoint)porta.LocalEndpoint).Port;
            porta.Stop();
            var servidor = new CotaFacilServer(numero, Chave, Iv, Token, "7", "compras@loja.com.br", "segredo");
            servidor.Start();
            return servidor;
        }

        private static CotacaoOnlineService Servico(CotaFacilServer servidor, string senha = "segredo")
        {
            // An empty password is passed as an empty string instead of being encrypted; any other
            // password is encrypted with the shared key and IV. The email differs in letter case
            // from the one the server holds, so a successful login shows that case is ignored.
            return new CotacaoOnlineService(7, "Compras@Loja.com.br", servidor.Url, senha == "" ? "" : Crypto.EncryptRijndael(senha, Chave, Iv), Token);
        }

        /// <summary>
        /// Posts one offer as JSON to the offers endpoint of the quotation whose code was sent in
        /// the flow tests. The token header is needed for the server to accept the call.
        /// </summary>
        private static void Oferta(CotaFacilServer servidor, string json)
        {
            using (var cliente = new WebClient())
            {
                cliente.Headers["X-Api-Token"] = Token;
                cliente.UploadString(servidor.Url + "api/companies/7/quotations/20261214-00001/offers", json);
            }
        }

        /// <summary>
        /// Builds a product whose barcode is "789" plus the code and whose group id is GR-1,
        /// matching the first group id the server hands out. An empty integrationId means the
        /// product is new; a filled one means an update.
        /// </summary>
        private static ProductUpdateCommand Produto(string codigo, string integrationId = "", decimal preco = 3.5m)
        {
            return new ProductUpdateCommand { IntegrationId = integrationId, ProductId = codigo, Description = "PRODUTO " + codigo, BarCode = "789" + codigo, Unit = "UN", Price = preco, Quantity = 10, GroupIntegrationId = "GR-1" };
        }

        /// <summary>
        /// Builds a CNPJ supplier linked to group GR-1; the email is derived from the code, as read
        /// back by the assertion on supplier 12.
        /// </summary>
        private static SupplierUpdateCommand Fornecedor(string codigo, string cnpj)
        {
            return new SupplierUpdateCommand { IntegrationId = "", SupplierId = codigo, Name = "FORNECEDOR " + codigo, DocumentType = DocumentType.Cnpj, Document = cnpj, Address = "RUA A", AddressNumber = "1", Neighborhood = "CENTRO", City = "SAO PAULO", State = "SP", Email = $"f{codigo}@forn.com.br", GroupIntegrationIds = new List<string> { "GR-1" } };
        }

        [Theory]
        [InlineData("segredo", "")]
        [InlineData("errada", "Usuário ou senha inválidos")]
        [InlineData("", "Senha inválida ou não informada")]
        public void Login_ConfereSenhaCifrada(string senha, string mensagem)
        {
            using (var servidor = Plataforma())
            {
                Assert.Equal(mensagem, Servico(servidor, senha).Login());
            }
            // Encrypting with an empty key and IV is expected to give an empty string.
            Assert.Equal("", Crypto.EncryptRijndael("segredo", "", ""));
        }

        [Fact]
        public void EnviaCadastrosECotacao_ConsultaOfertasComVencedora()
        {
            using (var servidor = Plataforma())
            {
                var servico = Servico(servidor);
                Assert.Equal("", servico.Login());

                // The server hands out ids in sequence for each kind of record, so the first term
                // is PT-1, the first group GR-1, the two suppliers SU-1 and SU-2, and the products
                // PR-1 and PR-2.
                var prazo = servico.IntegraPrazo(new PaymentTermUpdateCommand { IntegrationId = "", PaymentTermId = "2", Description = "30/60", Weight = 2 });
                Assert.Equal(("", "PT-1", "2"), (prazo.Errors, prazo.Result.IntegrationId, prazo.Result.PaymentTermId));
                var grupo = servico.IntegraGrupo(new GroupUpdateCommand { IntegrationId = "", GroupId = "4", Description = "MERCEARIA - GRAOS" });
                Assert.Equal(("GR-1", "4"), (grupo.Result.IntegrationId, grupo.Result.GroupId));
                Assert.Equal("SU-1", servico.IntegraFornecedor(Fornecedor("11", "11.222.333/0001-81")).Result.IntegrationId);
                // The CNPJ is accepted both with punctuation and as bare digits.
                Assert.Equal("SU-2", servico.IntegraFornecedor(Fornecedor("12", "11444777000161")).Result.IntegrationId);
                var produto = servico.IntegraProduto(Produto("100"));
                Assert.Equal(("PR-1", "100"), (produto.Result.IntegrationId, produto.Result.ProductId));
                Assert.Equal("PR-2", servico.IntegraProduto(Produto("200")).Result.IntegrationId);

                // Reenvio sem id (nova tentativa) e alteração com id: nada se duplica.
                Assert.Equal("PR-1", servico.IntegraProduto(Produto("100")).Result.IntegrationId);
                // An update that carries PR-1 keeps the same id and returns no error; an id the
                // server never issued comes back as a "not found" message in Errors.
                var alterado = servico.IntegraProduto(Produto("100", "PR-1", 4m));
                Assert.Equal(("", "PR-1"), (alterado.Errors, alterado.Result.IntegrationId));
                Assert.Equal("Registro PR-9 não encontrado", servico.IntegraProduto(Produto("900", "PR-9")).Errors);

                var cotacao = new QuotationCreateCommand
                {
                    QuotationId = "1", Date = new DateTime(2026, 12, 14), QuotationCode = "20261214-00001",
                    Items = new List<QuotationItemCreateCommand>
                    {
                        new QuotationItemCreateCommand { QuotationItemId = "51", Product = Produto("100", "PR-1") },
                        new QuotationItemCreateCommand { QuotationItemId = "52", Product = Produto("200", "PR-2") }
                    }
                };
                var enviada = servico.IntegraCotacao(cotacao);
                // Items are numbered QI-1 and QI-2 in list order and each is linked to its product
                // id. Sending the same command again must return the same ids.
                Assert.Equal(("", "QT-1", "1"), (enviada.Errors, enviada.Result.IntegrationId, enviada.Result.QuotationId));
                Assert.Equal(new[] { "QI-1:PR-1", "QI-2:PR-2" }, enviada.Result.Items.Select(x => x.IntegrationId + ":" + x.ProductIntegrationId));
                var reenviada = servico.IntegraCotacao(cotacao);
                Assert.Equal(new[] { "QT-1", "QI-1", "QI-2" }, new[] { reenviada.Result.IntegrationId }.Concat(reenviada.Result.Items.Select(x => x.IntegrationId)));

                // Raises the quantity of QI-1 to 24, which is the quantity the two offers for PR-1
                // report later, since neither sends its own quantity.
                Assert.Equal("", servico.AtualizaItemCotacao(new QuotationItemUpdateCommand
                {
                    IntegrationId = "QI-1", QuotationItemId = "51",
                    Product = new ProductQuotationItemUpdateCommand { ProductId = "100", IntegrationId = "PR-1", Description = "PRODUTO 100", BarCode = "789100", Price = 4m, Quantity = 24 }
                }).Errors);

                // Offers may point at an item by product id or by quotation item id; both of the
                // first two offers land on QI-1. Payment term "0" is used where no term was
                // integrated.
                Oferta(servidor, "{'SupplierIntegrationId':'SU-1','ProductIntegrationId':'PR-1','Price':5.10,'PaymentTermIntegrationId':'PT-1','Observation':'A'}");
                Oferta(servidor, "{'SupplierIntegrationId':'SU-2','QuotationItemIntegrationId':'QI-1','Price':4.90,'PaymentTermIntegrationId':'0'}");
                Oferta(servidor, "{'SupplierIntegrationId':'SU-1','ProductIntegrationId':'PR-2','Price':2.00,'Quantity':5,'PaymentTermIntegrationId':'PT-1'}");
                Oferta(servidor, "{'SupplierIntegrationId':'SU-2','ProductIntegrationId':'PR-2','Price':2.00,'PaymentTermIntegrationId':'0'}");

                var ofertas = servico.ConsultaOfertas("20261214-00001");
                Assert.Equal("", ofertas.Errors);
                // Expected rows: for PR-1 the cheaper offer, 4.90 against 5.10, is the winner. For
                // PR-2 both offers cost 2.00 and only the SU-1 one is marked winner. An offer with
                // Quantity 5 keeps it, and one without takes the product's 10. An empty
                // Observation leaves two spaces.
                Assert.Equal(new[] { "SU-1 789100 5,10 24 PT-1 A False", "SU-2 789100 4,90 24 0  True", "SU-1 789200 2,00 5 PT-1  True", "SU-2 789200 2,00 10 0  False" },
                    ofertas.Result.Select(x => string.Format(new System.Globalization.CultureInfo("pt-BR"), "{0} {1} {2:0.00} {3:0.##} {4} {5} {6}", x.Supplier.IntegrationId, x.Product.BarCode, x.Product.Price, x.Product.Quantity, x.PaymentFormIntegrationId, x.Observation, x.Winner)));
                Assert.Equal("FORNECEDOR 12 f12@forn.com.br", ofertas.Result[1].Supplier.Name + " " + ofertas.Result[1].Supplier.Email);

                // Deleting QI-2 also drops its offers, so only the two PR-1 offers remain.
                Assert.Equal("", servico.ExcluiItemCotacao("QI-2").Errors);
                Assert.Equal(new[] { "789100", "789100" }, servico.ConsultaOfertas("20261214-00001").Result.Select(x => x.Product.BarCode));
                Assert.Equal("Cotação 20261214-00009 não encontrada", servico.ConsultaOfertas("20261214-00009").Errors);
            }
        }

        [Fact]
        public void ComandoInvalido_VoltaEmErrorsSemChamarAPlataforma()
        {
            using (var servidor = Plataforma())
            {
                var servico = Servico(servidor);

                // Each of these commands has invalid data and is rejected before any request. The
                // final call gets the missing-login error, which shows that the service never
                // logged in.
                Assert.Equal("CNPJ inválido", servico.IntegraFornecedor(Fornecedor("11", "11.222.333/0001-00")).Errors);
                var cpf = Fornecedor("13", "529.982.247-250");
                cpf.DocumentType = DocumentType.Cpf;
                Assert.Equal("CPF inválido", servico.IntegraFornecedor(cpf).Errors);
                var cotacao = new QuotationCreateCommand
                {
                    QuotationId = "1", Date = DateTime.Today,
                    Items = new List<QuotationItemCreateCommand> { new QuotationItemCreateCommand { QuotationItemId = "51", Product = Produto("100", "PR-1", 0m) } }
                };
                // A zero price is reported by field name inside Errors.
                Assert.Contains("Price", servico.IntegraCotacao(cotacao).Errors);
                Assert.Equal("Login não realizado na CotaFácil", servico.IntegraFornecedor(Fornecedor("11", "11.222.333/0001-81")).Errors);
            }
        }

        /// <summary>
        /// Writes the server URL, token, key, IV, company, email and the given password as plain
        /// text into PARAM_COMPRAS, where frmCotaFacil reads them. All interpolated values are the
        /// test's own constants.
        /// </summary>
        private static void Parametros(CotaFacilServer servidor, string senha)
        {
            Global.Dados.db.ToModify($"update PARAM_COMPRAS set WS_COTACAO = '{servidor.Url}', TOKEN_COTACAO_ONLINE = '{Token}', SECRETY_KEY_COTACAO_ONLINE = '{Chave}', " +
                $"IV_COTACAO_ONLINE = '{Iv}', IdEmpresaCotaFacil = 7, EmailCotaFacil = 'compras@loja.com.br', SenhaCotaFacil = '{senha}'");
        }

        /// <summary>
        /// CalculaQtdeTotal derives the total from boxes and pack size: 3 boxes of 6 give 18, and 2
        /// of 10 give 20, as later asserted.
        /// </summary>
        private static bsCDCOTACAOITEM Item(string codBarra, decimal caixas, decimal embalagem)
        {
            var item = new bsCDCOTACAOITEM(Global.Dados.db, Global.Dados.sa);
            item.Tab.CODBARRA = codBarra;
            item.Tab.QTDE = caixas;
            item.Tab.QTDEEMBAL = embalagem;
            item.Tab.UNIDADE = "UN";
            item.CalculaQtdeTotal();
            return item;
        }

        /// <summary>
        /// Returns each row as its columns joined by spaces. Numbers are formatted with "0.##" in
        /// the current culture, so 17.50 becomes "17,5" and 322.20 becomes "322,2". A NULL prints
        /// as an empty string, which is why "4 " appears for a supplier with no online id.
        /// </summary>
        private static string[] Linhas(string sql)
        {
            return Global.Dados.db.AsDataset(sql).Tables[0].Rows.Cast<System.Data.DataRow>()
                .Select(r => string.Join(" ", r.ItemArray.Select(v => v is decimal || v is double ? Convert.ToDecimal(v).ToString("0.##") : v.ToString()))).ToArray();
        }

        /// <summary>
        /// frmCotaFacil: envia a cotação, envia de novo depois de alterada (item mudado, item removido, item novo),
        /// consulta as ofertas de dois fornecedores e gera os pedidos dos vencedores.
        /// </summary>
        [Fact]
        public void FormCotaFacil_EnviaConsultaEGeraPedidos()
        {
            BancoTeste.Novo();
            using (var servidor = Plataforma())
            {
                Parametros(servidor, "segredo");
                var cotacao = new bsCDCOTACAO(Global.Dados.db, Global.Dados.sa);
                cotacao.Tab.DTCOTACAO = new DateTime(2026, 12, 14);
                cotacao.Tab.STATUS = "AB";
                cotacao.Itens.AddRange(new[] { Item("7891000100103", 3, 6), Item("7891000200209", 2, 10), Item("7891000300305", 1, 20) });
                Assert.True(cotacao.Save(enmCrud.Inserir));

                // Steps are queued before ShowDialog, which blocks until the form closes. Each
                // later step carries a condition, mostly on how many messages have been shown, so
                // it runs only after the previous action has finished.
                var r = new Roteiro();
                r.Na<frmCotaFacil>(f => Tela.Clica(f, "btnEnviarCotacoes"))
                .Na<frmCotaFacil>(f =>
                {
                    // The first send stores the quotation's online id on quotation 1.
                    Assert.Equal(new[] { "1 QT-1" }, Linhas("select CODCOTACAO, IdCotacaoOnline from CDCOTACAO"));
                    // Alteração como frmCotacao a grava: o feijão passa a 5 fardos, o café sai (com o id online guardado) e entra o açúcar.
                    cotacao = new bsCDCOTACAO(Global.Dados.db, Global.Dados.sa);
                    cotacao.Open(1);
                    // Item 1 is the second barcode: 5 boxes of 10 give 50, the quantity seen in
                    // the offers grid and in the orders.
                    cotacao.Itens[1].Tab.QTDE = 5;
                    cotacao.Itens[1].CalculaQtdeTotal();
                    // The online id of the item about to be removed is recorded first, so the next
                    // send can delete it on the server; the table is expected to be empty
                    // afterwards.
                    Global.Dados.db.AsDataset($"insert into CD_ITEMS_COTACAO_EXCLUIDOS values(1, '{cotacao.Itens[2].Tab.IDCOTACAOONLINE}')");
                    cotacao.Itens.RemoveAt(2);
                    cotacao.Itens.Add(Item("7891000400401", 2, 10));
                    cotacao.Save(enmCrud.Alteracao);
                    // Só o prazo alterado desde a última integração vai de novo à plataforma.
                    Global.Dados.db.ToModify("update CDCONDPGTO set DESCRICAO = '30/60/90 DDL', DTALTER = getdate() where CODCOND = 3");
                    Global.Dados.db.ToModify("update CDCONDPGTO set DESCRICAO = '30/60 DDL' where CODCOND = 4");
                    Tela.Clica(f, "btnEnviarCotacoes");
                }, f => r.Mensagens.Count == 1)
                .Na<frmCotaFacil>(f =>
                {
                    Oferta(servidor, "{'SupplierIntegrationId':'SU-1','ProductIntegrationId':'PR-1','Price':17.50,'PaymentTermIntegrationId':'PT-1'}");
                    Oferta(servidor, "{'SupplierIntegrationId':'SU-1','ProductIntegrationId':'PR-2','Price':6.90,'PaymentTermIntegrationId':'PT-1'}");
                    Oferta(servidor, "{'SupplierIntegrationId':'SU-2','ProductIntegrationId':'PR-1','Price':17.90,'PaymentTermIntegrationId':'0'}");
                    Oferta(servidor, "{'SupplierIntegrationId':'SU-2','ProductIntegrationId':'PR-2','Price':6.50,'PaymentTermIntegrationId':'0','Observation':'entrega em 2 dias'}");
                    Tela.Clica(f, "btnConsultarCotacao");
                }, f => r.Mensagens.Count == 2)
                .Na<frmCotaFacil>(f =>
                {
                    // Expected grid: arroz at 17,5 beats 17,9 and feijão at 6,5 beats 6,9.
                    // Quantities 18 and 50 come from the local totals.
                    var grade = (List<QuotationOfferList>)Tela.Campo<DataGridView>(f, "gridCotacoes").DataSource;
                    Assert.Equal(new[] { "ARROZ TIPO 1 5KG 18 17,9 A VISTA Não", "FEIJAO CARIOCA 1KG 50 6,5 A VISTA Sim", "ARROZ TIPO 1 5KG 18 17,5 28 DIAS Sim", "FEIJAO CARIOCA 1KG 50 6,9 28 DIAS Não" },
                        grade.Select(o => $"{o.ProductDescription} {o.ProductQuantity:0.##} {o.ProductPrice:0.##} {o.PaymentFormDescription} {o.WinnerStr}"));
                    Tela.Clica(f, "btnGerarPedido");
                }, f => Tela.Campo<DataGridView>(f, "gridCotacoes").DataSource != null)
                .Responde(DialogResult.Yes).Responde(DialogResult.OK).Responde(DialogResult.Yes)
                .Na<frmCotaFacil>(f => Tela.Clica(f, "btnCancelar"), f => r.Mensagens.Count == 6);
                new frmCotaFacil().ShowDialog();
                r.Terminou();

                Assert.Equal(new[] { "Cotação integrada com sucesso.", "Cotação integrada com sucesso.", "Ao gerar os pedidos a cotação será encerrada e não poderá ser alterada.\nDeseja continuar?",
                    "Nrº dos pedidos gerados: 1, 2", "Deseja abrir uma nova cotação com os itens que não foram cotados?", "Nrº da cotação gerada: 2" }, r.Mensagens);
                // Term 1 keeps "0", the id the offers use for cash payment. Supplier 4 was never
                // sent and has no id.
                Assert.Equal(new[] { "1 0", "2 PT-1", "3 PT-2", "4 PT-3" }, Linhas("select CODCOND, IdCotacaoOnline from CDCONDPGTO order by CODCOND"));
                Assert.Equal(new[] { "1 SU-1", "2 SU-2", "3 SU-3", "4 " }, Linhas("select CODFORN, IdCotacaoOnline from CDFORNECEDOR order by CODFORN"));
                Assert.Equal(new[] { "1 GR-1", "2 GR-2" }, Linhas("select IDGRUPO, IdCotacaoOnline from CDGRUPOS where IdCotacaoOnline <> ''"));
                // Reads the server's private _store field to see what the platform holds, keyed by
                // record kind.
                var plataforma = Tela.Campo<Dictionary<string, Dictionary<string, JObject>>>(servidor, "_store");
                Assert.Equal(new[] { "ALIMENTOS - MERCEARIA", "ALIMENTOS - MATINAIS" }, plataforma["groups"].Values.Select(g => (string)g["Description"]));
                Assert.Equal(new[] { "28 DIAS", "30/60/90 DDL", "30/60 DIAS" }, plataforma["payment-terms"].Values.Select(g => (string)g["Description"]));
                Assert.Equal(new[] { "7891000100103 PR-1 QI-1", "7891000200209 PR-2 QI-2", "7891000400401 PR-4 QI-4" },
                    Linhas("select i.CODBARRA, p.IdCotacaoOnline, i.IdCotacaoOnline from CDCOTACAOITEM i join CDPRODUTOS p on p.CODBARRA = i.CODBARRA where CODCOTACAO = 1 order by i.CODBARRA"));
                Assert.Empty(Linhas("select * from CD_ITEMS_COTACAO_EXCLUIDOS"));
                // After the orders are generated, quotation 1 changes status and a new open
                // quotation 2 holds only the item without offers: 2 boxes of 10 give 20.
                Assert.Equal(new[] { "1 BT", "2 AB" }, Linhas("select CODCOTACAO, STATUS from CDCOTACAO order by CODCOTACAO"));
                Assert.Equal(new[] { "7891000400401 20" }, Linhas("select CODBARRA, QTDETOTAL from CDCOTACAOITEM where CODCOTACAO = 2"));
                // Supplier 1 answered with PT-1, mapped to term 2, and supplier 2 with "0", mapped
                // to term 1.
                Assert.Equal(new[] { "1 1 2", "1 2 1" }, Linhas("select CODCOTACAO, CODFORN, CODCOND from CDCOTFORN order by CODFORN"));
                // Value is quantity times price: 18 × 17.5 = 315, 18 × 17.9 = 322.2, 50 × 6.5 =
                // 325, 50 × 6.9 = 345.
                Assert.Equal(new[] { "7891000100103 18 17,5 315", "7891000100103 18 17,9 322,2", "7891000200209 50 6,5 325", "7891000200209 50 6,9 345" },
                    Linhas("select CODBARRA, QTDETOTAL, PRECOCUSTO, VLRTOTAL from CDCOTFORNITEM order by CODBARRA, PRECOCUSTO"));
                // One order per winning supplier, each with the winner's term and total and the
                // quotation code: 325 to supplier 2 for feijão and 315 to supplier 1 for arroz.
                Assert.Equal(new[] { "1 2 1 325 AB 20261214-00001", "2 1 2 315 AB 20261214-00001" },
                    Linhas("select CODPEDCOMPRA, CODFORN, CODCOND, VLRTOTAL, STATUS, IDCOTACAOONLINE from CDPEDCOMPRA order by CODPEDCOMPRA"));
                Assert.Equal(new[] { "1 7891000200209 50 6,5 325", "2 7891000100103 18 17,5 315" },
                    Linhas("select CODPEDCOMPRA, CODBARRA, QTDE, PRECOCUSTO, VLRTOTAL from CDPEDCOMPRAITEM order by CODPEDCOMPRA"));
            }
        }

        /// <summary>
        /// Um produto da oferta que já não está no cadastro: Gerar Pedido mostra o erro e a tela continua.
        /// </summary>
        [Fact]
        public void FormCotaFacil_GerarPedidoSemOProduto_MostraOErro()
        {
            BancoTeste.Novo();
            using (var servidor = Plataforma())
            {
                Parametros(servidor, "segredo");
                var cotacao = new bsCDCOTACAO(Global.Dados.db, Global.Dados.sa) { Tab = { DTCOTACAO = new DateTime(2026, 12, 14), STATUS = "AB" } };
                cotacao.Itens.Add(Item("7891000100103", 3, 6));
                Assert.True(cotacao.Save(enmCrud.Inserir));

                var r = new Roteiro();
                r.Na<frmCotaFacil>(f => Tela.Clica(f, "btnEnviarCotacoes"))
                .Na<frmCotaFacil>(f =>
                {
                    Oferta(servidor, "{'SupplierIntegrationId':'SU-1','ProductIntegrationId':'PR-1','Price':17.50,'PaymentTermIntegrationId':'PT-1'}");
                    Tela.Clica(f, "btnConsultarCotacao");
                }, f => r.Mensagens.Count == 1)
                .Na<frmCotaFacil>(f =>
                {
                    // Changing the barcode after the consult leaves the offered product missing
                    // from the local catalogue when orders are generated.
                    Global.Dados.db.ToModify("update CDPRODUTOS set CODBARRA = '7891000100000' where CODBARRA = '7891000100103'");
                    Tela.Clica(f, "btnGerarPedido");
                }, f => Tela.Campo<DataGridView>(f, "gridCotacoes").DataSource != null)
                .Responde(DialogResult.Yes).Responde(DialogResult.OK)
                .Na<frmCotaFacil>(f => Tela.Clica(f, "btnCancelar"), f => r.Mensagens.Count == 3);
                new frmCotaFacil().ShowDialog();
                r.Terminou();
                Assert.StartsWith("Houve um erro ao gerar os pedidos: ", r.Mensagens[2]);
            }
        }

        /// <summary>
        /// Sem a chave da integração a tela avisa e fecha, sem cifrar a senha nem entrar na plataforma.
        /// </summary>
        [Fact]
        public void FormCotaFacil_SemChave_AvisaEFecha()
        {
            BancoTeste.Novo();
            // Clearing the key alone is enough for the form to show one warning and close itself;
            // no step closes it.
            Global.Dados.db.ToModify("update PARAM_COMPRAS set SECRETY_KEY_COTACAO_ONLINE = ''");
            var r = new Roteiro().Responde(DialogResult.OK);
            using (var f = new frmCotaFacil())
                f.ShowDialog();
            r.Terminou();
            Assert.Equal(new[] { "Os parâmetros de acesso da integração não foram cadastrados.\nFavor contatar o suporte." }, r.Mensagens);
        }

        [Fact]
        public void FormCotaFacil_SenhaErrada_MostraFalhaEDesabilitaBotoes()
        {
            BancoTeste.Novo();
            using (var servidor = Plataforma())
            {
                Parametros(servidor, "errada");
                new bsCDCOTACAO(Global.Dados.db, Global.Dados.sa) { Tab = { DTCOTACAO = DateTime.Today, STATUS = "AB" } }.Save(enmCrud.Inserir);
                var r = new Roteiro();
                // The OK answers the failed login message. The step then checks that all three
                // action buttons are disabled and closes the form.
                r.Responde(DialogResult.OK).Na<frmCotaFacil>(f =>
                {
                    Assert.False(Tela.Campo<Button>(f, "btnEnviarCotacoes").Enabled || Tela.Campo<Button>(f, "btnConsultarCotacao").Enabled || Tela.Campo<Button>(f, "btnGerarPedido").Enabled);
                    f.Close();
                });
                new frmCotaFacil().ShowDialog();
                r.Terminou();
                Assert.Equal(new[] { "Usuário ou senha inválidos" }, r.Mensagens);
            }
        }
    }
}
