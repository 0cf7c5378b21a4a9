/*
 * Wraps the quotation application layer for a desktop client. Each public method validates its
 * command with data annotations, runs the async application call on a worker thread while the
 * caller blocks, and puts any failure into a ServiceResult whose Errors text is empty on success.
 * Each instance has its own Autofac container, which wires the application module to a
 * PlataformaCotacao that makes the HTTP calls, plus a shared AutoMapper instance. Login must
 * succeed first, because it stores the session token that every later call passes along. The
 * Integra methods choose create or update by whether the command has an IntegrationId.
 */
using Autofac;
using AutoMapper;
using Draberix.ProductQuotation.Application;
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.ProductQuotation.Application.Mapper;
using Draberix.ProductQuotation.Application.Services;
using Draberix.ProductQuotation.Core.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using ValidationContext = System.ComponentModel.DataAnnotations.ValidationContext;

namespace VELRIVEX.CotacaoOnline
{
    /// <summary>
    /// Cotação online (CotaFácil): roda a camada de aplicação da cotação online com a plataforma em wsUrl.
    /// Cada comando é validado (com seus itens e produtos) antes da chamada, e toda falha volta em Errors.
    /// A senha já chega cifrada.
    /// </summary>
    public class CotacaoOnlineService
    {
        /// <summary>
        /// Built once and shared by every instance and its container; the mapping rules come from
        /// MappingProfile.
        /// </summary>
        private static readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<MappingProfile>()).CreateMapper();

        private readonly IContainer _container;
        private readonly string _idEmpresa;
        private readonly string _email;
        private readonly string _senha;
        /// <summary>
        /// Null until Login succeeds, and Chama refuses every call while it is null; a failed Login
        /// leaves the previous value in place.
        /// </summary>
        private string _token;

        public CotacaoOnlineService(int idEmpresa, string email, string wsUrl, string senha, string token)
        {
            // Converted to text once because every application call takes the company id as a
            // string.
            _idEmpresa = idEmpresa.ToString();
            _email = email;
            _senha = senha;

            var builder = new ContainerBuilder();
            builder.RegisterModule<ApplicationModule>();
            builder.RegisterInstance(_mapper).As<IMapper>();
            // AsImplementedInterfaces registers this single instance for each service interface it
            // implements, so all application services share one wsUrl and API token.
            builder.RegisterInstance(new PlataformaCotacao(wsUrl, token)).AsImplementedInterfaces();
            _container = builder.Build();
        }

        /// <summary>
        /// "" quando entrou; senão a mensagem do erro.
        /// </summary>
        public string Login()
        {
            try
            {
                // Goes through Executa directly rather than Chama, since Chama would reject the
                // call for lacking a token; any failure, including a reply without a Token, comes
                // back as the innermost exception's message.
                _token = Executa<ILoginApplication, LoginResult>(app => app.Login(_email, _senha, _idEmpresa)).Token;
                return "";
            }
            catch (Exception ex)
            {
                return ex.GetBaseException().Message;
            }
        }

        public ServiceResult<PaymentTermCreateResult> IntegraPrazo(PaymentTermUpdateCommand item)
        {
            // With an empty IntegrationId the command is validated against the create command's
            // properties and Create's result is returned; otherwise Update runs and the result is
            // built from the command's own ids, since Update returns nothing.
            return Integra<IPaymentTermApplication, PaymentTermCreateResult>(item, item.IntegrationId, typeof(PaymentTermCreateCommand),
                app => app.Create(_token, _idEmpresa, item),
                app => app.Update(_token, _idEmpresa, item),
                new PaymentTermCreateResult { IntegrationId = item.IntegrationId, PaymentTermId = item.PaymentTermId });
        }

        public ServiceResult<GroupCreateResult> IntegraGrupo(GroupUpdateCommand item)
        {
            // Same create-or-update routing as IntegraPrazo, keyed on the group's IntegrationId.
            return Integra<IGroupApplication, GroupCreateResult>(item, item.IntegrationId, typeof(GroupCreateCommand),
                app => app.Create(_token, _idEmpresa, item),
                app => app.Update(_token, _idEmpresa, item),
                new GroupCreateResult { IntegrationId = item.IntegrationId, GroupId = item.GroupId });
        }

        public ServiceResult<SupplierCreateResult> IntegraFornecedor(SupplierUpdateCommand item)
        {
            // Same routing, keyed on the supplier's IntegrationId.
            return Integra<ISupplierApplication, SupplierCreateResult>(item, item.IntegrationId, typeof(SupplierCreateCommand),
                app => app.Create(_token, _idEmpresa, item),
                app => app.Update(_token, _idEmpresa, item),
                new SupplierCreateResult { IntegrationId = item.IntegrationId, SupplierId = item.SupplierId });
        }

        public ServiceResult<ProductCreateResult> IntegraProduto(ProductUpdateCommand item)
        {
            // Same routing, keyed on the product's IntegrationId.
            return Integra<IProductApplication, ProductCreateResult>(item, item.IntegrationId, typeof(ProductCreateCommand),
                app => app.Create(_token, _idEmpresa, item),
                app => app.Update(_token, _idEmpresa, item),
                new ProductCreateResult { IntegrationId = item.IntegrationId, ProductId = item.ProductId });
        }

        /// <summary>
        /// Reenviar a mesma cotação acrescenta ou atualiza os itens enviados; o retorno traz só eles.
        /// </summary>
        public ServiceResult<QuotationCreateResult> IntegraCotacao(QuotationCreateCommand cotacao)
        {
            // Always a create call, validated as a QuotationCreateCommand, including its nested
            // items and products.
            return Chama<IQuotationApplication, QuotationCreateResult>(cotacao, typeof(QuotationCreateCommand), app => app.Create(_token, _idEmpresa, cotacao));
        }

        public ServiceResult<bool> AtualizaItemCotacao(QuotationItemUpdateCommand item)
        {
            // Validated against the command's runtime type; Update returns no value, so success is
            // reported as true.
            return Chama<IQuotationItemApplication, bool>(item, item.GetType(), async app =>
            {
                await app.Update(_token, _idEmpresa, item);
                return true;
            });
        }

        public ServiceResult<bool> ExcluiItemCotacao(string integrationId)
        {
            // Nothing to validate, so only the token check and the call remain; the result is true
            // whenever Delete completes without throwing.
            return Chama<IQuotationItemApplication, bool>(null, null, async app =>
            {
                await app.Delete(_token, _idEmpresa, integrationId);
                return true;
            });
        }

        /// <summary>
        /// Ofertas da cotação aberta de código quotationCode ("yyyyMMdd-00000").
        /// </summary>
        public ServiceResult<List<QuotationOfferListResult>> ConsultaOfertas(string quotationCode)
        {
            return Chama<IQuotationOfferApplication, List<QuotationOfferListResult>>(null, null, async app =>
            {
                // Two steps: the open quotation is first looked up by its code to get its
                // IntegrationId, then offers are listed by that id; a failure in either step ends
                // up in Errors.
                var cotacao = await _container.Resolve<IQuotationApplication>().List(_token, _idEmpresa, quotationCode, QuotationStatus.Open);
                return await app.List(_token, _idEmpresa, cotacao.IntegrationId, QuotationStatus.Open);
            });
        }

        // Sem IntegrationId o registro é incluído (validado como comando de inclusão); com ele, alterado.
        private ServiceResult<T> Integra<TApp, T>(object comando, string integrationId, Type tipoInclusao, Func<TApp, Task<T>> inclui, Func<TApp, Task> altera, T alterado)
        {
            // Null and empty both count as missing, so "" creates a new record.
            if (string.IsNullOrEmpty(integrationId))
            {
                return Chama(comando, tipoInclusao, inclui);
            }

            // The update path validates against the object's runtime type rather than
            // tipoInclusao.
            return Chama<TApp, T>(comando, comando.GetType(), async app =>
            {
                await altera(app);
                return alterado;
            });
        }

        /// <summary>
        /// The steps run in a fixed order: validation, then the login check, then the call; a null
        /// comando skips validation.
        /// </summary>
        private ServiceResult<T> Chama<TApp, T>(object comando, Type tipo, Func<TApp, Task<T>> chamada)
        {
            var erros = new List<ValidationResult>();
            if (comando != null)
            {
                Valida(comando, tipo, erros);
            }

            if (erros.Any())
            {
                // All messages are joined, so two failures "A" and "B" give Errors "A; B", and no
                // call is made.
                return new ServiceResult<T> { Errors = string.Join("; ", erros.Select(x => x.ErrorMessage)) };
            }

            if (_token == null)
            {
                return new ServiceResult<T> { Errors = "Login não realizado na CotaFácil" };
            }

            try
            {
                // Errors is set to "" on success so callers can test for an empty string.
                return new ServiceResult<T> { Errors = "", Result = Executa(chamada) };
            }
            catch (Exception ex)
            {
                // GetBaseException reaches the innermost exception, so its message is returned
                // rather than a wrapper's.
                return new ServiceResult<T> { Errors = ex.GetBaseException().Message };
            }
        }

        // Fora da thread da tela, para que a espera não trave a fila de mensagens.
        private T Executa<TApp, T>(Func<TApp, Task<T>> chamada)
        {
            // The service is resolved and invoked inside Task.Run so its continuations do not need
            // the calling thread; GetResult then blocks and rethrows the call's exception without
            // an AggregateException wrapper.
            return Task.Run(() => chamada(_container.Resolve<TApp>())).GetAwaiter().GetResult();
        }

        // As propriedades de tipo, e também os itens e produtos aninhados (que TryValidateObject não percorre).
        private static void Valida(object objeto, Type tipo, List<ValidationResult> erros)
        {
            // Only the properties declared on tipo are checked, which lets an object be validated
            // as its create command type.
            foreach (var propriedade in tipo.GetProperties())
            {
                var valor = propriedade.GetValue(objeto);
                // TryValidateProperty applies the annotations of one member and adds any failures
                // to erros without throwing.
                Validator.TryValidateProperty(valor, new ValidationContext(objeto) { MemberName = propriedade.Name }, erros);

                // A value that is an IEnumerable<object> is walked item by item; anything else,
                // including null, a string or a list of value types, is treated as a single value.
                foreach (var filho in valor is IEnumerable<object> lista ? lista : new[] { valor })
                {
                    // Recursion only enters objects whose type is in the same namespace as the
                    // command classes, so nested items and products are validated while strings,
                    // numbers and nulls are not.
                    if (filho?.GetType().Namespace == typeof(ProductCreateCommand).Namespace)
                    {
                        Valida(filho, filho.GetType(), erros);
                    }
                }
            }
        }
    }
}
