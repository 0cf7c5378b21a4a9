// Stand-in for the CotaFácil online quotation platform (the service at PARAM_COMPRAS.WS_COTACAO):
// an HTTP/JSON server on 127.0.0.1 that keeps in memory what the program sends, assigns integration ids
// and keeps the offers that suppliers post. Routes are listed in README.md.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace CotaFacil
{
    public class CotaFacilServer : IDisposable
    {
        private class Failure : Exception
        {
            public readonly int Status;
            public Failure(int status, string message) : base(message) { Status = status; }
        }

        // Route name -> id prefix and the caller's own key, by which a POST updates instead of duplicating.
        private static readonly Dictionary<string, string[]> Kinds = new Dictionary<string, string[]>
        {
            ["payment-terms"] = new[] { "PT", "PaymentTermId" },
            ["groups"] = new[] { "GR", "GroupId" },
            ["suppliers"] = new[] { "SU", "SupplierId" },
            ["products"] = new[] { "PR", "ProductId" },
            ["quotations"] = new[] { "QT", "QuotationId" }
        };

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _key, _iv, _apiToken, _companyId, _email, _password;
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, JObject>> _store = Kinds.Keys.ToDictionary(k => k, k => new Dictionary<string, JObject>());
        private readonly List<JObject> _offers = new List<JObject>();
        private readonly Dictionary<string, int> _counters = new Dictionary<string, int>();

        public string Url { get; }

        public CotaFacilServer(int port, string key, string iv, string apiToken, string companyId, string email, string password)
        {
            _key = key;
            _iv = iv;
            _apiToken = apiToken;
            _companyId = companyId;
            _email = email;
            _password = password;
            Url = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(Url);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }

                JToken answer;
                var status = 200;
                try
                {
                    answer = Route(context.Request);
                    if (answer == null) status = 204;
                }
                catch (Failure ex)
                {
                    status = ex.Status;
                    answer = new JObject { ["Error"] = ex.Message };
                }
                catch (Exception ex)
                {
                    status = 400;
                    answer = new JObject { ["Error"] = ex.Message };
                }

                context.Response.StatusCode = status;
                if (answer != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                context.Response.Close();
            }
        }

        private JToken Route(HttpListenerRequest request)
        {
            if (request.Headers["X-Api-Token"] != _apiToken) throw new Failure(401, "Token de acesso à API inválido");

            var parts = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            JObject body = null;
            if (request.HasEntityBody)
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    body = JsonConvert.DeserializeObject<JObject>(reader.ReadToEnd(), new JsonSerializerSettings { FloatParseHandling = FloatParseHandling.Decimal });

            if (parts.Length == 2 && parts[0] == "api" && parts[1] == "login" && request.HttpMethod == "POST") return Login(body);
            if (parts.Length < 4 || parts[0] != "api" || parts[1] != "companies" || parts[2] != _companyId) throw new Failure(404, "Recurso não encontrado");

            var kind = parts[3];
            var id = parts.Length > 4 ? parts[4] : null;
            var route = request.HttpMethod + " " + kind + (id == null ? "" : "/id") + (parts.Length > 5 ? "/" + parts[5] : "");
            var status = request.QueryString["status"];

            // Suppliers answer through their own portal: their offers need the API token but no company session.
            if (route == "POST quotations/id/offers") return PostOffer(FindQuotation(id), body);

            string session;
            _sessions.TryGetValue((request.Headers["Authorization"] ?? "").Replace("Bearer ", ""), out session);
            if (session == null) throw new Failure(401, "Sessão inválida: faça o login");
            if (session != parts[2]) throw new Failure(403, "Acesso negado à empresa");

            switch (route)
            {
                case "POST quotations": return SaveQuotation(body, null);
                case "PUT quotations/id": return SaveQuotation(body, Find("quotations", id));
                case "GET quotations/id":
                    var quotation = FindQuotation(id);
                    if (status != null && (string)quotation["Status"] != status) throw new Failure(404, $"Cotação {id} não encontrada");
                    return quotation;
                case "GET quotations/id/offers": return ListOffers(FindQuotation(id), status);
                case "PUT quotation-items/id":
                    ((JObject)FindItem(id)["Product"]).Merge(body["Product"]);
                    return null;
                case "DELETE quotation-items/id":
                    foreach (var q in _store["quotations"].Values) ((JArray)q["Items"]).Where(x => (string)x["IntegrationId"] == id).ToList().ForEach(x => x.Remove());
                    _offers.RemoveAll(x => (string)x["QuotationItemIntegrationId"] == id);
                    return null;
            }

            if (!Kinds.ContainsKey(kind) || kind == "quotations") throw new Failure(404, "Recurso não encontrado");
            if (route == "POST " + kind) return Save(kind, body, _store[kind].Values.FirstOrDefault(x => (string)x[Kinds[kind][1]] == (string)body[Kinds[kind][1]]));
            if (route == "PUT " + kind + "/id") return Save(kind, body, Find(kind, id));
            throw new Failure(404, "Recurso não encontrado");
        }

        private JObject Login(JObject body)
        {
            string password = null;
            try
            {
                using (var rijndael = new RijndaelManaged { Key = Encoding.UTF8.GetBytes(_key), IV = Encoding.UTF8.GetBytes(_iv) })
                using (var decryptor = rijndael.CreateDecryptor())
                {
                    var cipher = Convert.FromBase64String((string)body["Password"]);
                    password = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
            catch (Exception) { }

            if ((string)body["CompanyId"] != _companyId || !string.Equals((string)body["User"], _email, StringComparison.OrdinalIgnoreCase) || password != _password)
                throw new Failure(401, "Usuário ou senha inválidos");

            var token = Guid.NewGuid().ToString("N");
            _sessions[token] = _companyId;
            return new JObject { ["Token"] = token };
        }

        private string NewId(string prefix)
        {
            _counters.TryGetValue(prefix, out var last);
            _counters[prefix] = ++last;
            return $"{prefix}-{last}";
        }

        private JObject Find(string kind, string id)
        {
            if (id != null && _store[kind].TryGetValue(id, out var found)) return found;
            throw new Failure(404, $"Registro {id} não encontrado");
        }

        private JObject Save(string kind, JObject body, JObject saved)
        {
            body["IntegrationId"] = saved != null ? saved["IntegrationId"] : NewId(Kinds[kind][0]);
            _store[kind][(string)body["IntegrationId"]] = body;
            return body;
        }

        private JObject FindQuotation(string key)
        {
            return _store["quotations"].Values.FirstOrDefault(x => (string)x["IntegrationId"] == key || (string)x["QuotationCode"] == key || (string)x["QuotationId"] == key)
                ?? throw new Failure(404, $"Cotação {key} não encontrada");
        }

        private JObject FindItem(string id)
        {
            return _store["quotations"].Values.SelectMany(x => x["Items"].Children<JObject>()).FirstOrDefault(x => (string)x["IntegrationId"] == id)
                ?? throw new Failure(404, $"Item de cotação {id} não encontrado");
        }

        // A quotation sent again (same QuotationId) keeps its id; its items are added or updated by QuotationItemId.
        // The answer carries only the items of this request.
        private JObject SaveQuotation(JObject body, JObject quotation)
        {
            quotation = quotation ?? _store["quotations"].Values.FirstOrDefault(x => (string)x["QuotationId"] == (string)body["QuotationId"]);
            if (quotation == null)
            {
                quotation = new JObject { ["IntegrationId"] = NewId("QT"), ["Status"] = "Open", ["Items"] = new JArray() };
                _store["quotations"][(string)quotation["IntegrationId"]] = quotation;
            }
            quotation["QuotationId"] = body["QuotationId"];
            quotation["Date"] = body["Date"];
            quotation["QuotationCode"] = body["QuotationCode"];

            var items = (JArray)quotation["Items"];
            var answer = new JArray();
            foreach (JObject item in body["Items"]?.Children<JObject>() ?? Enumerable.Empty<JObject>())
            {
                var productId = (string)item["Product"]?["IntegrationId"];
                if (productId == null || !_store["products"].ContainsKey(productId)) throw new Failure(400, $"Produto {productId} não cadastrado");

                var saved = items.Children<JObject>().FirstOrDefault(x => (string)x["QuotationItemId"] == (string)item["QuotationItemId"]);
                if (saved == null) items.Add(saved = new JObject { ["IntegrationId"] = NewId("QI") });
                saved["QuotationItemId"] = item["QuotationItemId"];
                saved["Product"] = item["Product"];
                answer.Add(saved.DeepClone());
            }

            var result = (JObject)quotation.DeepClone();
            result["Items"] = answer;
            return result;
        }

        // A supplier's offer for one item; the same supplier posting again for the item replaces its offer.
        private JObject PostOffer(JObject quotation, JObject body)
        {
            var supplierId = (string)body["SupplierIntegrationId"];
            if (supplierId == null || !_store["suppliers"].ContainsKey(supplierId)) throw new Failure(400, $"Fornecedor {supplierId} não cadastrado");
            var term = (string)body["PaymentTermIntegrationId"] ?? "0";
            if (term != "0" && !_store["payment-terms"].ContainsKey(term)) throw new Failure(400, $"Prazo {term} não cadastrado");
            var item = quotation["Items"].Children<JObject>().FirstOrDefault(x => (string)x["IntegrationId"] == (string)body["QuotationItemIntegrationId"] || (string)x["Product"]["IntegrationId"] == (string)body["ProductIntegrationId"])
                ?? throw new Failure(400, "Item não encontrado na cotação");
            var price = (decimal?)body["Price"] ?? 0;
            var quantity = (decimal?)body["Quantity"] ?? (decimal)item["Product"]["Quantity"];
            if (price <= 0 || quantity <= 0) throw new Failure(400, "Preço e quantidade devem ser maiores que zero");

            var offer = _offers.FirstOrDefault(x => (string)x["SupplierIntegrationId"] == supplierId && (string)x["QuotationItemIntegrationId"] == (string)item["IntegrationId"]);
            if (offer == null) _offers.Add(offer = new JObject { ["IntegrationId"] = NewId("OF"), ["SupplierIntegrationId"] = supplierId, ["QuotationItemIntegrationId"] = item["IntegrationId"] });
            offer["Price"] = price;
            offer["Quantity"] = quantity;
            offer["PaymentFormIntegrationId"] = term;
            offer["Observation"] = body["Observation"];
            return offer;
        }

        // Per item the lowest price wins; on a tie the earliest offer.
        private JArray ListOffers(JObject quotation, string status)
        {
            var answer = new JArray();
            if (status != null && (string)quotation["Status"] != status) return answer;

            foreach (var item in quotation["Items"].Children<JObject>())
            {
                var offers = _offers.Where(x => (string)x["QuotationItemIntegrationId"] == (string)item["IntegrationId"]).ToList();
                var winner = offers.OrderBy(x => (decimal)x["Price"]).FirstOrDefault();
                foreach (var offer in offers)
                {
                    var product = (JObject)item["Product"].DeepClone();
                    product["Price"] = offer["Price"];
                    product["Quantity"] = offer["Quantity"];
                    answer.Add(new JObject
                    {
                        ["IntegrationId"] = offer["IntegrationId"],
                        ["Supplier"] = _store["suppliers"][(string)offer["SupplierIntegrationId"]].DeepClone(),
                        ["Product"] = product,
                        ["Observation"] = offer["Observation"],
                        ["Winner"] = offer == winner,
                        ["PaymentFormIntegrationId"] = offer["PaymentFormIntegrationId"]
                    });
                }
            }
            return answer;
        }
    }
}
