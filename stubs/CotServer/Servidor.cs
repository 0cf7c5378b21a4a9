// Stand-in for the old quotation site (CotServer.asmx): keeps each company's package and the answers its suppliers post.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using VELRIVEX.CotServer;

namespace CotServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 8732;
            new Servidor(porta).Iniciar();
            Console.WriteLine("CotServer (substituto) em http://127.0.0.1:{0}/CotServer.asmx", porta);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// SOAP (setDados, getDados, limpaDados) e POST /resposta?empresa=&amp;cnpj=&amp;senha= com um PacoteRetorno de uma resposta do fornecedor.
    /// </summary>
    public class Servidor
    {
        private const string Ns = "http://tempuri.org/";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, PacoteDados> pacotes = new Dictionary<string, PacoteDados>();
        private readonly Dictionary<string, PacoteRetorno> respostas = new Dictionary<string, PacoteRetorno>();
        private int ultimoCodCotForn;

        public Servidor(int porta)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
        }

        public void Iniciar()
        {
            listener.Start();
            new Thread(Atender) { IsBackground = true }.Start();
        }

        public void Parar()
        {
            listener.Close();
        }

        private void Atender()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    if (ctx.Request.Url.AbsolutePath.EndsWith("/resposta"))
                        Resposta(ctx);
                    else
                        Soap(ctx);
                }
                catch (Exception e)
                {
                    Escrever(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
                }
            }
        }

        private void Soap(HttpListenerContext ctx)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(ctx.Request.InputStream);
            XmlElement op = (XmlElement)doc.GetElementsByTagName("Body", SoapNs)[0].SelectSingleNode("*");
            object resultado = null;
            try
            {
                lock (pacotes)
                {
                    switch (op.LocalName)
                    {
                        case "setDados": setDados((PacoteDados)Ler(op, "dados", typeof(PacoteDados))); break;
                        case "getDados": resultado = getDados(op["cnpj", Ns]?.InnerText); break;
                        case "limpaDados": resultado = limpaDados(op["cnpj", Ns]?.InnerText); break;
                        default: throw new InvalidOperationException("Operação desconhecida: " + op.LocalName);
                    }
                }
            }
            catch (Exception e)
            {
                Envelope(ctx, 500, w =>
                {
                    w.WriteStartElement("soap", "Fault", SoapNs);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", e.Message);
                    w.WriteElementString("detail", "");
                    w.WriteEndElement();
                });
                return;
            }
            Envelope(ctx, 200, w =>
            {
                w.WriteStartElement(op.LocalName + "Response", Ns);
                if (resultado != null)
                    new XmlSerializer(resultado.GetType(), new XmlRootAttribute(op.LocalName + "Result") { Namespace = Ns }).Serialize(w, resultado);
                w.WriteEndElement();
            });
        }

        private static object Ler(XmlElement op, string nome, Type tipo)
        {
            XmlElement e = op[nome, Ns];
            return e == null ? null : new XmlSerializer(tipo, new XmlRootAttribute(nome) { Namespace = Ns }).Deserialize(new XmlNodeReader(e));
        }

        private void setDados(PacoteDados dados)
        {
            dados.Condicoes = dados.Condicoes ?? new CAD_CONDPGTO[0];
            dados.Fornecedores = dados.Fornecedores ?? new CAD_FORNECEDORES[0];
            dados.Cotacoes = dados.Cotacoes ?? new CAD_COTACAO[0];
            dados.ItensCotacoes = dados.ItensCotacoes ?? new CAD_COTACAOITEM[0];
            string cnpj = Digitos(dados.Empresa.CNPJ);
            pacotes[cnpj] = dados;

            // Respostas de cotações e itens que continuam no site ficam.
            PacoteRetorno r = getDados(cnpj);
            r.CotForn = r.CotForn.Where(c => dados.Cotacoes.Any(q => q.CODCOTACAO == c.CODCOTACAO)).ToArray();
            r.CotFornItem = r.CotFornItem.Where(i => r.CotForn.Any(c => c.CODCOTFORN == i.CODCOTFORN)
                && dados.ItensCotacoes.Any(q => q.CODCOTACAOITEM == i.CODCOTACAOITEM)).ToArray();
            respostas[cnpj] = r;
        }

        private PacoteRetorno getDados(string cnpj)
        {
            PacoteRetorno r;
            return respostas.TryGetValue(Digitos(cnpj), out r) ? r : new PacoteRetorno { CotForn = new CAD_COTFORN[0], CotFornItem = new CAD_COTFORNITEM[0] };
        }

        private bool limpaDados(string cnpj)
        {
            pacotes.Remove(Digitos(cnpj));
            respostas.Remove(Digitos(cnpj));
            return true;
        }

        /// <summary>
        /// Resposta de um fornecedor a uma cotação do site: um CAD_COTFORN e seus itens; o site dá o código, o fornecedor e a data.
        /// </summary>
        private void Resposta(HttpListenerContext ctx)
        {
            string cnpj = Digitos(ctx.Request.QueryString["cnpj"]);
            string senha = ctx.Request.QueryString["senha"];
            PacoteRetorno p = (PacoteRetorno)new XmlSerializer(typeof(PacoteRetorno), new XmlRootAttribute("PacoteRetorno") { Namespace = Ns }).Deserialize(ctx.Request.InputStream);
            lock (pacotes)
            {
                PacoteDados dados;
                if (!pacotes.TryGetValue(Digitos(ctx.Request.QueryString["empresa"]), out dados))
                {
                    Texto(ctx, 404, "Empresa sem dados no site.");
                    return;
                }
                CAD_FORNECEDORES forn = dados.Fornecedores.FirstOrDefault(f => cnpj != "" && Digitos(f.CNPJ) == cnpj && !string.IsNullOrEmpty(f.SENHA) && f.SENHA == senha);
                if (forn == null)
                {
                    Texto(ctx, 403, "Fornecedor ou senha inválidos.");
                    return;
                }
                if (p.CotForn == null || p.CotForn.Length != 1 || p.CotFornItem == null || p.CotFornItem.Length == 0)
                {
                    Texto(ctx, 400, "Envie uma resposta (CotForn) com seus itens (CotFornItem).");
                    return;
                }
                CAD_COTFORN c = p.CotForn[0];
                if (!dados.Cotacoes.Any(q => q.CODCOTACAO == c.CODCOTACAO) || !dados.Condicoes.Any(q => q.CODCONDICAO == c.CODCONDICAO))
                {
                    Texto(ctx, 400, "Cotação ou condição de pagamento fora do site.");
                    return;
                }
                if (p.CotFornItem.Any(i => i.QTD_EMBAL <= 0 || !dados.ItensCotacoes.Any(q => q.CODCOTACAO == c.CODCOTACAO && q.CODCOTACAOITEM == i.CODCOTACAOITEM)))
                {
                    Texto(ctx, 400, "Item fora da cotação ou sem quantidade por embalagem.");
                    return;
                }

                // Uma nova resposta do fornecedor à mesma cotação substitui a anterior.
                PacoteRetorno r = getDados(ctx.Request.QueryString["empresa"]);
                int[] anteriores = r.CotForn.Where(a => a.CODCOTACAO == c.CODCOTACAO && a.CODFORNECEDOR == forn.CODFORNECEDOR).Select(a => a.CODCOTFORN).ToArray();
                c.CODCOTFORN = ++ultimoCodCotForn;
                c.CODFORNECEDOR = forn.CODFORNECEDOR;
                c.DTEMISSAO = DateTime.Today;
                foreach (CAD_COTFORNITEM i in p.CotFornItem)
                    i.CODCOTFORN = c.CODCOTFORN;
                r.CotForn = r.CotForn.Where(a => !anteriores.Contains(a.CODCOTFORN)).Concat(p.CotForn).ToArray();
                r.CotFornItem = r.CotFornItem.Where(a => !anteriores.Contains(a.CODCOTFORN)).Concat(p.CotFornItem).ToArray();
                respostas[Digitos(dados.Empresa.CNPJ)] = r;
                Texto(ctx, 200, "Resposta " + c.CODCOTFORN + " recebida.");
            }
        }

        private static string Digitos(string s)
        {
            return new string((s ?? "").Where(char.IsDigit).ToArray());
        }

        private static void Envelope(HttpListenerContext ctx, int status, Action<XmlWriter> corpo)
        {
            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                corpo(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            Escrever(ctx, status, "text/xml; charset=utf-8", ms.ToArray());
        }

        private static void Texto(HttpListenerContext ctx, int status, string texto)
        {
            Escrever(ctx, status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(texto));
        }

        private static void Escrever(HttpListenerContext ctx, int status, string tipo, byte[] corpo)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = tipo;
            ctx.Response.ContentLength64 = corpo.Length;
            ctx.Response.OutputStream.Write(corpo, 0, corpo.Length);
            ctx.Response.Close();
        }
    }
}
