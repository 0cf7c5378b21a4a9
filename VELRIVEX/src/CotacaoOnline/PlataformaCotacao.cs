/*
 * Implements every service interface of the quotation application layer as REST calls under
 * wsUrl/api/, all passed through Envia. Envia builds the request with the API token header and,
 * when a session token is given, a Bearer header. It serializes the body as JSON and deserializes
 * the reply into the requested type. Connection failures and timeouts become an exception naming
 * the base URL. Non-success responses become an exception carrying the body's Error field, or the
 * status code and reason when there is none. One HttpClient is shared by all instances.
 */
using Draberix.ProductQuotation.Application.Infrastructure;
using Draberix.ProductQuotation.Core.Enums;
using Draberix.ProductQuotation.Domain.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace VELRIVEX.CotacaoOnline
{
    /// <summary>
    /// Chamadas à plataforma CotaFácil (wsUrl) por HTTP/JSON: toda requisição leva o token da API
    /// (X-Api-Token) e, depois do login, o token da sessão (Bearer). Um erro da plataforma vem no
    /// corpo como {"Error": "..."}.
    /// </summary>
    public class PlataformaCotacao : ILoginService, IPaymentTermService, IGroupService, ISupplierService, IProductService,
        IQuotationService, IQuotationItemService, IQuotationOfferService
    {
        /// <summary>
        /// Static so every instance reuses one client and its connections; the system proxy is
        /// bypassed, and a request that takes over 30 seconds is cancelled, which Envia reports as
        /// a connection failure.
        /// </summary>
        private static readonly HttpClient _http = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };

        private readonly string _url;
        private readonly string _tokenApi;

        public PlataformaCotacao(string wsUrl, string tokenApi)
        {
            _url = (wsUrl ?? "").TrimEnd('/') + "/api/";
            _tokenApi = tokenApi;
        }

        public async Task<string> Login(string user, string password, string companyId)
        {
            // Sent without a session token, so there is no Bearer header; the reply is read as a
            // string map, and a missing Token key throws KeyNotFoundException.
            var resposta = await Envia<Dictionary<string, string>>(HttpMethod.Post, "login", null, new { User = user, Password = password, CompanyId = companyId });
            return resposta["Token"];
        }

        public Task<PaymentTerm> Create(string token, string companyId, PaymentTerm paymentTerm) => Envia<PaymentTerm>(HttpMethod.Post, $"companies/{companyId}/payment-terms", token, paymentTerm);
        /// <summary>
        /// Updates address the record by its escaped IntegrationId and discard the reply body.
        /// </summary>
        public Task Update(string token, string companyId, PaymentTerm paymentTerm) => Envia<object>(HttpMethod.Put, $"companies/{companyId}/payment-terms/{Id(paymentTerm.IntegrationId)}", token, paymentTerm);

        public Task<Group> Create(string token, string companyId, Group group) => Envia<Group>(HttpMethod.Post, $"companies/{companyId}/groups", token, group);
        public Task Update(string token, string companyId, Group group) => Envia<object>(HttpMethod.Put, $"companies/{companyId}/groups/{Id(group.IntegrationId)}", token, group);

        public Task<Supplier> Create(string token, string companyId, Supplier supplier) => Envia<Supplier>(HttpMethod.Post, $"companies/{companyId}/suppliers", token, supplier);
        public Task Update(string token, string companyId, Supplier supplier) => Envia<object>(HttpMethod.Put, $"companies/{companyId}/suppliers/{Id(supplier.IntegrationId)}", token, supplier);

        public Task<Product> Create(string token, string companyId, Product product) => Envia<Product>(HttpMethod.Post, $"companies/{companyId}/products", token, product);
        public Task Update(string token, string companyId, Product product) => Envia<object>(HttpMethod.Put, $"companies/{companyId}/products/{Id(product.IntegrationId)}", token, product);

        public Task<Quotation> Create(string token, string companyId, Quotation quotation) => Envia<Quotation>(HttpMethod.Post, $"companies/{companyId}/quotations", token, quotation);
        public Task Update(string token, string companyId, Quotation quotation) => Envia<object>(HttpMethod.Put, $"companies/{companyId}/quotations/{Id(quotation.IntegrationId)}", token, quotation);
        /// <summary>
        /// The status enum is sent by its name, so QuotationStatus.Open becomes status=Open.
        /// </summary>
        public Task<Quotation> List(string token, string companyId, string integrationId, QuotationStatus quotationStatus) => Envia<Quotation>(HttpMethod.Get, $"companies/{companyId}/quotations/{Id(integrationId)}?status={quotationStatus}", token, null);

        public Task Update(string token, string companyId, QuotationItem quotationItem) => Envia<object>(HttpMethod.Put, $"companies/{companyId}/quotation-items/{Id(quotationItem.IntegrationId)}", token, quotationItem);
        public Task Delete(string token, string companyId, string integrationId) => Envia<object>(HttpMethod.Delete, $"companies/{companyId}/quotation-items/{Id(integrationId)}", token, null);

        /// <summary>
        /// Implemented explicitly because it has the same parameters as IQuotationService.List and
        /// differs only in return type, which two ordinary methods of one class cannot do.
        /// </summary>
        Task<List<QuotationOffer>> IQuotationOfferService.List(string token, string companyId, string quotationIntegrationId, QuotationStatus quotationStatus) => Envia<List<QuotationOffer>>(HttpMethod.Get, $"companies/{companyId}/quotations/{Id(quotationIntegrationId)}/offers?status={quotationStatus}", token, null);

        /// <summary>
        /// Escapes the id for a path segment, so "A/1" becomes "A%2F1"; null becomes an empty
        /// segment.
        /// </summary>
        private static string Id(string integrationId) => Uri.EscapeDataString(integrationId ?? "");

        private async Task<T> Envia<T>(HttpMethod metodo, string caminho, string token, object corpo)
        {
            var requisicao = new HttpRequestMessage(metodo, _url + caminho);
            requisicao.Headers.TryAddWithoutValidation("X-Api-Token", _tokenApi);
            if (token != null) requisicao.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            // GET and DELETE pass a null body and so send no content.
            if (corpo != null) requisicao.Content = new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");

            HttpResponseMessage resposta;
            try
            {
                // ConfigureAwait(false) resumes without the caller's synchronization context.
                resposta = await _http.SendAsync(requisicao).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                // HttpClient reports a timeout as TaskCanceledException, so both a timeout and an
                // unreachable host give this message; other exceptions propagate unchanged.
                throw new Exception($"Não foi possível conectar a {_url}: {ex.GetBaseException().Message}");
            }

            var texto = await resposta.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!resposta.IsSuccessStatusCode)
            {
                string erro = null;
                // A body that cannot be read as a JSON object throws JsonException, which is
                // ignored, and an empty body gives null; in both cases erro stays null.
                try { JsonConvert.DeserializeObject<Dictionary<string, string>>(texto)?.TryGetValue("Error", out erro); }
                catch (JsonException) { }
                // Fallback example: a 404 with no Error field gives "404 Not Found".
                throw new Exception(erro ?? $"{(int)resposta.StatusCode} {resposta.ReasonPhrase}");
            }
            // For Envia<object> the parsed value is discarded by the callers.
            return JsonConvert.DeserializeObject<T>(texto);
        }
    }
}
