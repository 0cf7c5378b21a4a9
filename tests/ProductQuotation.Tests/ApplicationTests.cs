/*
 * Resolves the application services from an Autofac container built from ApplicationModule, one
 * shared AutoMapper configuration and a FakePlatform instance that stands in for every platform
 * service interface. Each test calls one application method, then takes the single recorded
 * platform call and checks its name, token, company and the domain object the application mapped
 * from the command. It then checks what the application mapped back from the platform's answer,
 * such as the ids the platform assigned. Tests that create and then update clear the call list
 * between the two steps, because Received accepts exactly one call.
 */
using Autofac;
using AutoMapper;
using Draberix.ProductQuotation.Application;
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Enums;
using Draberix.ProductQuotation.Application.Infrastructure;
using Draberix.ProductQuotation.Application.Mapper;
using Draberix.ProductQuotation.Application.Services;
using Draberix.ProductQuotation.Core.Enums;
using Draberix.ProductQuotation.Core.Exceptions;
using Draberix.ProductQuotation.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace ProductQuotation.Tests
{
    /// <summary>
    /// The 001 application classes resolved as the program resolves them (ApplicationModule + MappingProfile),
    /// with the platform services answered by FakePlatform.
    /// </summary>
    public class ApplicationTests
    {
        /// <summary>
        /// Token must equal the value FakePlatform.Login returns, so the token a login produces and
        /// the token tests pass agree; Company is the company id every call is expected to carry.
        /// </summary>
        private const string Token = "tok-1", Company = "7";
        /// <summary>
        /// Static, so the mapping configuration is built once and shared by every test instance; it
        /// uses only MappingProfile, the same profile the application registers.
        /// </summary>
        private static readonly IMapper Mapper = new MapperConfiguration(c => c.AddProfile<MappingProfile>()).CreateMapper();
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test starts with an empty call
        /// list and its own container.
        /// </summary>
        private readonly FakePlatform _platform = new FakePlatform();
        private readonly IContainer _container;

        public ApplicationTests()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<ApplicationModule>();
            builder.RegisterInstance(Mapper).As<IMapper>();
            // AsImplementedInterfaces registers this one instance under all eight service
            // interfaces, so whichever services an application class depends on, every call lands
            // in the same Calls list.
            builder.RegisterInstance(_platform).AsImplementedInterfaces();
            _container = builder.Build();
        }

        /// <summary>
        /// Each call resolves from the container, so the application class gets the same
        /// registrations the program would give it.
        /// </summary>
        private T App<T>() => _container.Resolve<T>();

        /// <summary>The single call the platform got, checked for name, token and company.</summary>
        private T Received<T>(string call)
        {
            // Assert.Single fails on zero calls or on more than one, which is why multi-step tests
            // clear Calls before their next step.
            var c = Assert.Single(_platform.Calls);
            // Comparing the three values as one tuple reports all of them together when any one
            // differs.
            Assert.Equal((call, Token, Company), (c.Call, c.Token, c.CompanyId));
            // IsType requires the exact runtime type of the recorded argument and returns it
            // typed, so callers can read the mapped fields directly.
            return Assert.IsType<T>(c.Arg);
        }

        /// <summary>
        /// The rows show the check order: row two has a blank user with a valid password and
        /// company and still gets the user message; row four has a valid user but the password
        /// value with spaces is refused before the company is looked at.
        /// </summary>
        [Theory]
        [InlineData(null, null, null, "Usuário não informado")]
        [InlineData(" ", "c2VuaGE=", "7", "Usuário não informado")]
        [InlineData("ana@x.com", null, null, "Senha inválida ou não informada")]
        [InlineData("ana@x.com", "senha em texto", "7", "Senha inválida ou não informada")]
        [InlineData("ana@x.com", "c2VuaGE=", "", "Empresa não informada")]
        public async Task Login_ChecksUserThenPasswordThenCompany(string user, string password, string company, string message)
        {
            // Every row must fail with DomainValidationException, and its Message is compared
            // exactly, including the accents.
            var ex = await Assert.ThrowsAsync<DomainValidationException>(() => App<ILoginApplication>().Login(user, password, company));
            Assert.Equal(message, ex.Message);
            // Validation must run before any platform call, so a refused login never reaches the
            // login service.
            Assert.Empty(_platform.Calls);
        }

        [Fact]
        public async Task Login_ReturnsUserAndServiceToken()
        {
            // The password and company here pass every check in the theory above.
            var result = await App<ILoginApplication>().Login("ana@x.com", "c2VuaGE=", Company);

            // The token returned to the caller is the one the platform answered with, not one the
            // application builds.
            Assert.Equal(("ana@x.com", "tok-1"), (result.UserName, result.Token));
            // Received cannot be used here because the login call is recorded with a null token,
            // so the call is checked by hand.
            var c = Assert.Single(_platform.Calls);
            // The login argument is recorded as the (user, password) tuple, so both values must
            // reach the platform unchanged.
            Assert.Equal(("LoginService.Login", Company, ("ana@x.com", "c2VuaGE=")), (c.Call, c.CompanyId, c.Arg));
        }

        [Fact]
        public async Task Group_CreateReturnsPlatformIdAndUpdateSendsIt()
        {
            // The create command carries no IntegrationId; that id comes only from the platform's
            // answer.
            var created = await App<IGroupApplication>().Create(Token, Company, new GroupCreateCommand { GroupId = "12", Description = "BEBIDAS - SUCOS" });
            var sent = Received<Group>("GroupService.Create");
            // IntegrationId is null in what was sent, showing the application does not invent an
            // id before the platform assigns one.
            Assert.Equal(("12", "BEBIDAS - SUCOS", null), (sent.GroupId, sent.Description, sent.IntegrationId));
            // GR-1 is the id FakePlatform assigns, and GroupId is echoed back, so the result maps
            // both from the platform's answer.
            Assert.Equal(("GR-1", "12"), (created.IntegrationId, created.GroupId));

            // Cleared so Received sees only the Update call.
            _platform.Calls.Clear();
            await App<IGroupApplication>().Update(Token, Company, new GroupUpdateCommand { IntegrationId = "GR-1", GroupId = "12", Description = "SUCOS" });
            var updated = Received<Group>("GroupService.Update");
            // Update must send the platform id back together with the edited description.
            Assert.Equal(("GR-1", "12", "SUCOS"), (updated.IntegrationId, updated.GroupId, updated.Description));
        }

        [Fact]
        public async Task PaymentTerm_CreateReturnsPlatformIdAndUpdateSendsIt()
        {
            // Weight travels as a plain number; the update below raises it from 2 to 3.
            var created = await App<IPaymentTermApplication>().Create(Token, Company, new PaymentTermCreateCommand { PaymentTermId = "3", Description = "30/60", Weight = 2 });
            var sent = Received<PaymentTerm>("PaymentTermService.Create");
            Assert.Equal(("3", "30/60", 2), (sent.PaymentTermId, sent.Description, sent.Weight));
            // The platform answer for a payment term carries only IntegrationId and PaymentTermId,
            // so those are the only result fields checked.
            Assert.Equal(("PT-1", "3"), (created.IntegrationId, created.PaymentTermId));

            _platform.Calls.Clear();
            await App<IPaymentTermApplication>().Update(Token, Company, new PaymentTermUpdateCommand { IntegrationId = "PT-1", PaymentTermId = "3", Description = "30/60/90", Weight = 3 });
            var updated = Received<PaymentTerm>("PaymentTermService.Update");
            // Weight 3 and the new description must reach the platform under the id PT-1 that the
            // create step returned.
            Assert.Equal(("PT-1", "30/60/90", 3), (updated.IntegrationId, updated.Description, updated.Weight));
        }

        [Fact]
        public async Task Supplier_CreateReturnsPlatformIdAndUpdateSendsIt()
        {
            // The same command object is used for Create and then, with IntegrationId and
            // DocumentType changed, for Update, so both mappings read one set of fields.
            var command = new SupplierUpdateCommand
            {
                SupplierId = "40", Name = "DISTRIBUIDORA SUL LTDA", TradingName = "SUL", DocumentType = DocumentType.Cnpj,
                Document = "11.222.333/0001-81", Address = "RUA A", AddressNumber = "10", Neighborhood = "CENTRO", City = "LAGES",
                State = "SC", CellPhone = "4999", Telephone = "4988", Email = "sul@x.com", GroupIntegrationIds = new List<string> { "GR-1", "GR-2" }
            };
            var created = await App<ISupplierApplication>().Create(Token, Company, command);
            var sent = Received<Supplier>("SupplierService.Create");
            Assert.Equal(("40", "DISTRIBUIDORA SUL LTDA", "SUL", DocumentType.Cnpj, "11.222.333/0001-81"), (sent.SupplierId, sent.Name, sent.TradingName, sent.DocumentType, sent.Document));
            Assert.Equal(("RUA A", "10", "CENTRO", "LAGES", "SC"), (sent.Address, sent.AddressNumber, sent.Neighborhood, sent.City, sent.State));
            Assert.Equal(("4999", "4988", "sul@x.com"), (sent.CellPhone, sent.Telephone, sent.Email));
            // The group ids must arrive in the order given, as a sequence equal to the command's
            // list.
            Assert.Equal(new[] { "GR-1", "GR-2" }, sent.GroupIntegrationIds);
            Assert.Equal(("SU-1", "40"), (created.IntegrationId, created.SupplierId));

            _platform.Calls.Clear();
            // Setting the id the platform returned turns the same data into an update of that
            // supplier.
            command.IntegrationId = "SU-1";
            // Changing the document type checks that the enum is mapped again on update and is not
            // kept from the create.
            command.DocumentType = DocumentType.Cpf;
            await App<ISupplierApplication>().Update(Token, Company, command);
            var updated = Received<Supplier>("SupplierService.Update");
            // Both SU-1 and the switch to Cpf must be present in what Update sends.
            Assert.Equal(("SU-1", "40", DocumentType.Cpf), (updated.IntegrationId, updated.SupplierId, updated.DocumentType));
        }

        [Fact]
        public async Task Product_CreateReturnsPlatformIdAndUpdateSendsIt()
        {
            // Quantity is given as an int and checked below as 24m, so it arrives as a decimal on
            // the product.
            var command = new ProductUpdateCommand { ProductId = "501", Description = "SUCO UVA 1L", BarCode = "789100", Unit = "UN", Price = 4.5m, Quantity = 24, GroupIntegrationId = "GR-1" };
            var created = await App<IProductApplication>().Create(Token, Company, command);
            var sent = Received<Product>("ProductService.Create");
            // Every product field, including the group id and the price 4.5, must pass through the
            // mapping unchanged.
            Assert.Equal(("501", "SUCO UVA 1L", "789100", "UN", 4.5m, 24m, "GR-1"), (sent.ProductId, sent.Description, sent.BarCode, sent.Unit, sent.Price, sent.Quantity, sent.GroupIntegrationId));
            Assert.Equal(("PR-1", "501"), (created.IntegrationId, created.ProductId));

            _platform.Calls.Clear();
            command.IntegrationId = "PR-1";
            // Only the price changes, from 4.5 to 4.9, so the update check shows a changed value
            // being sent rather than a cached one.
            command.Price = 4.9m;
            await App<IProductApplication>().Update(Token, Company, command);
            var updated = Received<Product>("ProductService.Update");
            Assert.Equal(("PR-1", "501", 4.9m), (updated.IntegrationId, updated.ProductId, updated.Price));
        }

        [Fact]
        public async Task Quotation_CreateSendsItemsAndReturnsEachItemWithItsProductId()
        {
            // The date is kept in a variable so the exact same value can be compared after
            // mapping.
            var date = new DateTime(2026, 12, 14);
            // The items nest product commands carrying the platform product ids PR-1 and PR-2,
            // which the quotation sends instead of creating products.
            var command = new QuotationUpdateCommand
            {
                QuotationId = "85", Date = date, QuotationCode = "20261214-00085",
                Items = new List<QuotationItemCreateCommand>
                {
                    new QuotationItemCreateCommand { QuotationItemId = "901", Product = new ProductUpdateCommand { IntegrationId = "PR-1", ProductId = "501", BarCode = "789100", Quantity = 24, Price = 4.5m, GroupIntegrationId = "0" } },
                    new QuotationItemCreateCommand { QuotationItemId = "902", Product = new ProductUpdateCommand { IntegrationId = "PR-2", ProductId = "502", BarCode = "789200", Quantity = 6, Price = 0.01m, GroupIntegrationId = "0" } }
                }
            };
            var created = await App<IQuotationApplication>().Create(Token, Company, command);
            var sent = Received<Quotation>("QuotationService.Create");
            Assert.Equal(("85", date, "20261214-00085"), (sent.QuotationId, sent.Date, sent.QuotationCode));
            // Items must be sent in command order, each with its product's platform id, barcode
            // and quantity, for example item 901 with PR-1, 789100 and 24.
            Assert.Equal(new[] { ("901", "PR-1", "789100", 24m), ("902", "PR-2", "789200", 6m) },
                sent.Items.Select(i => (i.QuotationItemId, i.Product.IntegrationId, i.Product.BarCode, i.Product.Quantity)));
            Assert.Equal(("QT-1", "85"), (created.IntegrationId, created.QuotationId));
            // FakePlatform numbers items by position, so QI-1 and QI-2 follow the order sent; each
            // result item carries its nested product's id as ProductIntegrationId.
            Assert.Equal(new[] { ("QI-1", "PR-1"), ("QI-2", "PR-2") }, created.Items.Select(i => (i.IntegrationId, i.ProductIntegrationId)));

            _platform.Calls.Clear();
            // The id returned by Create turns the same command into an update.
            command.IntegrationId = "QT-1";
            await App<IQuotationApplication>().Update(Token, Company, command);
            var updated = Received<Quotation>("QuotationService.Update");
            // Both items must still be present on update, so an update resends the whole item
            // list.
            Assert.Equal(("QT-1", "85", 2), (updated.IntegrationId, updated.QuotationId, updated.Items.Count));
        }

        [Fact]
        public async Task QuotationItem_UpdateSendsItsProductAndDeleteSendsTheId()
        {
            // A quotation item update carries its own product command type, which must map onto
            // the item's Product.
            await App<IQuotationItemApplication>().Update(Token, Company, new QuotationItemUpdateCommand
            {
                IntegrationId = "QI-1", QuotationItemId = "901",
                Product = new ProductQuotationItemUpdateCommand { IntegrationId = "PR-1", ProductId = "501", Description = "SUCO UVA 1L", BarCode = "789100", Price = 4.5m, Quantity = 30 }
            });
            var sent = Received<QuotationItem>("QuotationItemService.Update");
            Assert.Equal(("QI-1", "901"), (sent.IntegrationId, sent.QuotationItemId));
            // The quantity 30 differs from the 24 used elsewhere, so this checks the value from
            // this command is the one sent.
            Assert.Equal(("PR-1", "501", "SUCO UVA 1L", "789100", 4.5m, 30m), (sent.Product.IntegrationId, sent.Product.ProductId, sent.Product.Description, sent.Product.BarCode, sent.Product.Price, sent.Product.Quantity));

            _platform.Calls.Clear();
            await App<IQuotationItemApplication>().Delete(Token, Company, "QI-2");
            // Delete sends only the id string, recorded as the call argument itself.
            Assert.Equal("QI-2", Received<string>("QuotationItemService.Delete"));
        }

        [Fact]
        public async Task Offers_QuotationFoundByCodeThenItsOffersListed()
        {
            // The quotation is looked up by its code; FakePlatform answers with QT-1 whatever code
            // it is given.
            var quotation = await App<IQuotationApplication>().List(Token, Company, "20261214-00085", QuotationStatus.Open);
            Assert.Equal("QT-1", quotation.IntegrationId);
            // The lookup argument is recorded as a (code, status) tuple, so both the code and Open
            // must reach the platform.
            Assert.Equal(("20261214-00085", QuotationStatus.Open), Received<(string, QuotationStatus)>("QuotationService.List"));

            _platform.Calls.Clear();
            // The offers are then listed by the IntegrationId the first lookup returned, which is
            // how a code leads to its offers.
            var offers = await App<IQuotationOfferApplication>().List(Token, Company, quotation.IntegrationId, QuotationStatus.Open);
            Assert.Equal(("QT-1", QuotationStatus.Open), Received<(string, QuotationStatus)>("QuotationOfferService.List"));
            var offer = Assert.Single(offers);
            // Offer fields map one to one, including Winner and the payment form id "0" exactly as
            // the platform gave them.
            Assert.Equal(("OF-1", "à vista, entrega em 2 dias", true, "0"), (offer.IntegrationId, offer.Observation, offer.Winner, offer.PaymentFormIntegrationId));
            Assert.Equal(("SU-1", "DISTRIBUIDORA SUL LTDA", "sul@x.com"), (offer.Supplier.IntegrationId, offer.Supplier.Name, offer.Supplier.Email));
            // The nested supplier and product are mapped too; 4.2 is the offered price and differs
            // from the 4.5 product price used in the other tests.
            Assert.Equal(("PR-1", "SUCO UVA 1L", "789100", 4.2m, 24m), (offer.Product.IntegrationId, offer.Product.Description, offer.Product.BarCode, offer.Product.Price, offer.Product.Quantity));
        }
    }

    /// <summary>
    /// Answers every platform service: records each call and returns what a platform would, ids included.
    /// </summary>
    public class FakePlatform : ILoginService, IGroupService, IPaymentTermService, ISupplierService, IProductService,
        IQuotationService, IQuotationItemService, IQuotationOfferService
    {
        /// <summary>
        /// Each entry keeps the call name, token, company and the argument as given; tests read it
        /// and clear it between steps.
        /// </summary>
        public readonly List<(string Call, string Token, string CompanyId, object Arg)> Calls = new List<(string, string, string, object)>();

        /// <summary>
        /// Records first and then returns an already completed task, so awaiting any service method
        /// never waits and the call is always recorded.
        /// </summary>
        private Task<T> Record<T>(string call, string token, string companyId, object arg, T answer)
        {
            // The argument object is stored as passed, so tests inspect the domain object the
            // application built.
            Calls.Add((call, token, companyId, arg));
            return Task.FromResult(answer);
        }

        /// <summary>
        /// Login is recorded with a null token because no token exists before login; it always
        /// answers tok-1, the value ApplicationTests.Token expects.
        /// </summary>
        public Task<string> Login(string user, string password, string companyId) => Record("LoginService.Login", null, companyId, (user, password), "tok-1");

        /// <summary>
        /// The answer adds the id GR-1 and echoes the sent GroupId and Description, as a platform
        /// answer would.
        /// </summary>
        public Task<Group> Create(string token, string companyId, Group group) =>
            Record("GroupService.Create", token, companyId, group, new Group { IntegrationId = "GR-1", GroupId = group.GroupId, Description = group.Description });
        /// <summary>
        /// The Update methods return a plain Task, so a dummy 0 answer makes Record produce a
        /// completed Task&lt;int&gt;, which is also a Task.
        /// </summary>
        public Task Update(string token, string companyId, Group group) => Record("GroupService.Update", token, companyId, group, 0);

        public Task<PaymentTerm> Create(string token, string companyId, PaymentTerm paymentTerm) =>
            Record("PaymentTermService.Create", token, companyId, paymentTerm, new PaymentTerm { IntegrationId = "PT-1", PaymentTermId = paymentTerm.PaymentTermId });
        public Task Update(string token, string companyId, PaymentTerm paymentTerm) => Record("PaymentTermService.Update", token, companyId, paymentTerm, 0);

        public Task<Supplier> Create(string token, string companyId, Supplier supplier) =>
            Record("SupplierService.Create", token, companyId, supplier, new Supplier { IntegrationId = "SU-1", SupplierId = supplier.SupplierId });
        public Task Update(string token, string companyId, Supplier supplier) => Record("SupplierService.Update", token, companyId, supplier, 0);

        public Task<Product> Create(string token, string companyId, Product product) =>
            Record("ProductService.Create", token, companyId, product, new Product { IntegrationId = "PR-1", ProductId = product.ProductId });
        public Task Update(string token, string companyId, Product product) => Record("ProductService.Update", token, companyId, product, 0);

        /// <summary>
        /// The answer numbers items by position: Select with index n gives QI-1 for the first item
        /// and QI-2 for the second, and each item keeps only its product's IntegrationId.
        /// </summary>
        public Task<Quotation> Create(string token, string companyId, Quotation quotation) =>
            Record("QuotationService.Create", token, companyId, quotation, new Quotation
            {
                IntegrationId = "QT-1", QuotationId = quotation.QuotationId,
                Items = quotation.Items.Select((i, n) => new QuotationItem { IntegrationId = "QI-" + (n + 1), QuotationItemId = i.QuotationItemId, Product = new Product { IntegrationId = i.Product.IntegrationId } }).ToList()
            });
        public Task Update(string token, string companyId, Quotation quotation) => Record("QuotationService.Update", token, companyId, quotation, 0);
        /// <summary>
        /// The code the application passes arrives here as integrationId and is echoed into
        /// QuotationCode, while the answer's IntegrationId is always QT-1.
        /// </summary>
        public Task<Quotation> List(string token, string companyId, string integrationId, QuotationStatus quotationStatus) =>
            Record("QuotationService.List", token, companyId, (integrationId, quotationStatus), new Quotation { IntegrationId = "QT-1", QuotationCode = integrationId });

        public Task Update(string token, string companyId, QuotationItem quotationItem) => Record("QuotationItemService.Update", token, companyId, quotationItem, 0);
        public Task Delete(string token, string companyId, string integrationId) => Record("QuotationItemService.Delete", token, companyId, integrationId, 0);

        /// <summary>
        /// Implemented explicitly because IQuotationService also declares a List with the same
        /// parameters but another return type, and C# cannot overload on return type alone.
        /// </summary>
        Task<List<QuotationOffer>> IQuotationOfferService.List(string token, string companyId, string quotationIntegrationId, QuotationStatus quotationStatus) =>
            Record("QuotationOfferService.List", token, companyId, (quotationIntegrationId, quotationStatus), new List<QuotationOffer>
            {
                new QuotationOffer
                {
                    // A single fixed offer, so tests can use Assert.Single and compare exact field
                    // values.
                    IntegrationId = "OF-1", Observation = "à vista, entrega em 2 dias", Winner = true, PaymentFormIntegrationId = "0",
                    Supplier = new Supplier { IntegrationId = "SU-1", SupplierId = "40", Name = "DISTRIBUIDORA SUL LTDA", Email = "sul@x.com" },
                    Product = new Product { IntegrationId = "PR-1", ProductId = "501", Description = "SUCO UVA 1L", BarCode = "789100", Unit = "UN", Price = 4.2m, Quantity = 24 }
                }
            });
    }
}
