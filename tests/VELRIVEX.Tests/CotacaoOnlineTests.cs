using CotaFacil;
using Draberix.Framework.Security.Cryptography;
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using VELRIVEX.CotacaoOnline;
using Xunit;

namespace VELRIVEX.Tests
{
    public class CotacaoOnlineTests
    {
        private const string Chave = "0123456789abcdef", Iv = "fedcba9876543210", Token = "token-api";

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
            return new CotacaoOnlineService(7, "Compras@Loja.com.br", servidor.Url, senha == "" ? "" : Crypto.EncryptRinjdael(senha, Chave, Iv), Token);
        }

        private static void Oferta(CotaFacilServer servidor, string json)
        {
            using (var cliente = new WebClient())
            {
                cliente.Headers["X-Api-Token"] = Token;
                cliente.UploadString(servidor.Url + "api/companies/7/quotations/20261214-00001/offers", json);
            }
        }

        private static ProductUpdateCommand Produto(string codigo, string integrationId = "", decimal preco = 3.5m)
        {
            return new ProductUpdateCommand { IntegrationId = integrationId, ProductId = codigo, Description = "PRODUTO " + codigo, BarCode = "789" + codigo, Unit = "UN", Price = preco, Quantity = 10, GroupIntegrationId = "GR-1" };
        }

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
            Assert.Equal("", Crypto.EncryptRinjdael("segredo", "", ""));
        }

        [Fact]
        public void EnviaCadastrosECotacao_ConsultaOfertasComVencedora()
        {
            using (var servidor = Plataforma())
            {
                var servico = Servico(servidor);
                Assert.Equal("", servico.Login());

                var prazo = servico.IntegraPrazo(new PaymentTermUpdateCommand { IntegrationId = "", PaymentTermId = "2", Description = "30/60", Weight = 2 });
                Assert.Equal(("", "PT-1", "2"), (prazo.Errors, prazo.Result.IntegrationId, prazo.Result.PaymentTermId));
                var grupo = servico.IntegraGrupo(new GroupUpdateCommand { IntegrationId = "", GroupId = "4", Description = "MERCEARIA - GRAOS" });
                Assert.Equal(("GR-1", "4"), (grupo.Result.IntegrationId, grupo.Result.GroupId));
                Assert.Equal("SU-1", servico.IntegraFornecedor(Fornecedor("11", "11.222.333/0001-81")).Result.IntegrationId);
                Assert.Equal("SU-2", servico.IntegraFornecedor(Fornecedor("12", "11444777000161")).Result.IntegrationId);
                var produto = servico.IntegraProduto(Produto("100"));
                Assert.Equal(("PR-1", "100"), (produto.Result.IntegrationId, produto.Result.ProductId));
                Assert.Equal("PR-2", servico.IntegraProduto(Produto("200")).Result.IntegrationId);

                // Reenvio sem id (nova tentativa) e alteração com id: nada se duplica.
                Assert.Equal("PR-1", servico.IntegraProduto(Produto("100")).Result.IntegrationId);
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
                Assert.Equal(("", "QT-1", "1"), (enviada.Errors, enviada.Result.IntegrationId, enviada.Result.QuotationId));
                Assert.Equal(new[] { "QI-1:PR-1", "QI-2:PR-2" }, enviada.Result.Items.Select(x => x.IntegrationId + ":" + x.ProductIntegrationId));
                var reenviada = servico.IntegraCotacao(cotacao);
                Assert.Equal(new[] { "QT-1", "QI-1", "QI-2" }, new[] { reenviada.Result.IntegrationId }.Concat(reenviada.Result.Items.Select(x => x.IntegrationId)));

                Assert.Equal("", servico.AtualizaItemCotacao(new QuotationItemUpdateCommand
                {
                    IntegrationId = "QI-1", QuotationItemId = "51",
                    Product = new ProductQuotationItemUpdateCommand { ProductId = "100", IntegrationId = "PR-1", Description = "PRODUTO 100", BarCode = "789100", Price = 4m, Quantity = 24 }
                }).Errors);

                Oferta(servidor, "{'SupplierIntegrationId':'SU-1','ProductIntegrationId':'PR-1','Price':5.10,'PaymentTermIntegrationId':'PT-1','Observation':'A'}");
                Oferta(servidor, "{'SupplierIntegrationId':'SU-2','QuotationItemIntegrationId':'QI-1','Price':4.90,'PaymentTermIntegrationId':'0'}");
                Oferta(servidor, "{'SupplierIntegrationId':'SU-1','ProductIntegrationId':'PR-2','Price':2.00,'Quantity':5,'PaymentTermIntegrationId':'PT-1'}");
                Oferta(servidor, "{'SupplierIntegrationId':'SU-2','ProductIntegrationId':'PR-2','Price':2.00,'PaymentTermIntegrationId':'0'}");

                var ofertas = servico.ConsultaOfertas("20261214-00001");
                Assert.Equal("", ofertas.Errors);
                Assert.Equal(new[] { "SU-1 789100 5,10 24 PT-1 A False", "SU-2 789100 4,90 24 0  True", "SU-1 789200 2,00 5 PT-1  True", "SU-2 789200 2,00 10 0  False" },
                    ofertas.Result.Select(x => string.Format(new System.Globalization.CultureInfo("pt-BR"), "{0} {1} {2:0.00} {3:0.##} {4} {5} {6}", x.Supplier.IntegrationId, x.Product.BarCode, x.Product.Price, x.Product.Quantity, x.PaymentFormIntegrationId, x.Observation, x.Winner)));
                Assert.Equal("FORNECEDOR 12 f12@forn.com.br", ofertas.Result[1].Supplier.Name + " " + ofertas.Result[1].Supplier.Email);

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

                Assert.Equal("CNPJ inválido", servico.IntegraFornecedor(Fornecedor("11", "11.222.333/0001-00")).Errors);
                var cotacao = new QuotationCreateCommand
                {
                    QuotationId = "1", Date = DateTime.Today,
                    Items = new List<QuotationItemCreateCommand> { new QuotationItemCreateCommand { QuotationItemId = "51", Product = Produto("100", "PR-1", 0m) } }
                };
                Assert.Contains("Price", servico.IntegraCotacao(cotacao).Errors);
                Assert.Equal("Login não realizado na CotaFácil", servico.IntegraFornecedor(Fornecedor("11", "11.222.333/0001-81")).Errors);
            }
        }
    }
}
