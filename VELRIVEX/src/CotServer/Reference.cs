/*
 * A client proxy for a SOAP web service, plus the XML-serialized types it exchanges. setDados
 * uploads a PacoteDados with company, payment conditions, suppliers, quotations and their items.
 * getDados returns the suppliers' answers for a CNPJ as a PacoteRetorno. limpaDados asks the
 * service to clear the data for a CNPJ and reports the outcome as a bool. Each call is a
 * synchronous Invoke through SoapHttpClientProtocol, so failures arrive as exceptions on the
 * calling thread.
 */
using System;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VELRIVEX.CotServer
{
    /// <summary>
    /// Web reference do site de cotações (SOAP 1.1, document/literal); o endereço vem de CotServerUrl no App.config.
    /// </summary>
    [WebServiceBinding(Name = "CotServerSoap", Namespace = "http://tempuri.org/")]
    public class CotServer : SoapHttpClientProtocol
    {
        public CotServer()
        {
            // The endpoint is read once per instance. When the CotServerUrl setting is absent a
            // built-in default is used, so a missing entry fails at the first call rather than
            // here.
            this.Url = ConfigurationManager.AppSettings["CotServerUrl"] ?? "http://127.0.0.1:8732/CotServer.asmx";
        }

        /// <summary>
        /// The SOAP action and the request and response namespaces must match the service contract
        /// exactly, or the server cannot dispatch or read the message.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/setDados", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void setDados(PacoteDados dados)
        {
            // The method name given to Invoke selects the SoapDocumentMethod metadata of this
            // method. setDados expects no return part.
            this.Invoke("setDados", new object[] { dados });
        }

        [SoapDocumentMethod("http://tempuri.org/getDados", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PacoteRetorno getDados(string cnpj)
        {
            // Invoke returns the response parts in order. The single return value is element 0,
            // cast to the declared type.
            object[] results = this.Invoke("getDados", new object[] { cnpj });
            return (PacoteRetorno)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/limpaDados", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public bool limpaDados(string cnpj)
        {
            object[] results = this.Invoke("limpaDados", new object[] { cnpj });
            // A missing or non-bool response part makes this cast throw.
            return (bool)results[0];
        }
    }

    /// <summary>
    /// All payload types share the service namespace so the XmlSerializer writes elements the
    /// server recognizes. Public property names become element names, so renaming one changes the
    /// wire format.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class PacoteDados
    {
        /// <summary>
        /// Empresa is a single element. The other members are arrays, serialized as repeated child
        /// elements, and a null array is written as absent.
        /// </summary>
        public CAD_EMPRESAS Empresa { get; set; }
        public CAD_CONDPGTO[] Condicoes { get; set; }
        public CAD_FORNECEDORES[] Fornecedores { get; set; }
        public CAD_COTACAO[] Cotacoes { get; set; }
        /// <summary>
        /// Each item carries CODCOTACAO, the same key field CAD_COTACAO holds, so items are tied to
        /// their quotation by value, not by nesting.
        /// </summary>
        public CAD_COTACAOITEM[] ItensCotacoes { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class CAD_EMPRESAS
    {
        public string RAZAOSOCIAL { get; set; }
        public string CNPJ { get; set; }
        public string ENDERECO { get; set; }
        public string BAIRRO { get; set; }
        public string CIDADE { get; set; }
        public string CEP { get; set; }
        public string UF { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class CAD_CONDPGTO
    {
        public int CODCONDICAO { get; set; }
        public string DESCRICAO { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class CAD_FORNECEDORES
    {
        public int CODFORNECEDOR { get; set; }
        public string RAZAOSOCIAL { get; set; }
        public string FANTASIA { get; set; }
        public string CNPJ { get; set; }
        public string RG { get; set; }
        public string SENHA { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class CAD_COTACAO
    {
        public int CODCOTACAO { get; set; }
        /// <summary>
        /// DateTime values go on the wire in the XmlSerializer's date-time format, so both sides
        /// must agree on its time-zone handling.
        /// </summary>
        public DateTime DTEMISSAO { get; set; }
        public string OBS { get; set; }
        public string STATUS { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class CAD_COTACAOITEM
    {
        public int CODCOTACAOITEM { get; set; }
        public int CODCOTACAO { get; set; }
        public string CODBARRA { get; set; }
        public string DESCRICAO { get; set; }
        public string UNDCOMPRA { get; set; }
        public decimal ALIQICMS { get; set; }
        public decimal QTD_CAIXA { get; set; }
        public decimal QTD_EMB { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PacoteRetorno
    {
        /// <summary>
        /// CotFornItem rows reference their CAD_COTFORN through CODCOTFORN and the sent item
        /// through CODCOTACAOITEM, as flat arrays rather than nested lists.
        /// </summary>
        public CAD_COTFORN[] CotForn { get; set; }
        public CAD_COTFORNITEM[] CotFornItem { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class CAD_COTFORN
    {
        public int CODCOTFORN { get; set; }
        public int CODCOTACAO { get; set; }
        public int CODFORNECEDOR { get; set; }
        public int CODCONDICAO { get; set; }
        public DateTime DTEMISSAO { get; set; }
        public int PRAZO { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class CAD_COTFORNITEM
    {
        public int CODCOTFORN { get; set; }
        public int CODCOTACAOITEM { get; set; }
        /// <summary>
        /// All amounts and percentages are decimal, so they travel as exact decimal text without
        /// floating-point rounding.
        /// </summary>
        public decimal QTD_EMBAL { get; set; }
        public decimal VLR_CAIXA { get; set; }
        public decimal PERC_DESC { get; set; }
        public decimal PERC_DESPACES { get; set; }
        public decimal PERC_DESPFIN { get; set; }
        public decimal PERC_FRETE { get; set; }
        public decimal PERC_ICMSCRED { get; set; }
        public decimal PERC_IPI { get; set; }
        public decimal PERC_REDUCAO { get; set; }
        public decimal PERC_SEGUR { get; set; }
        public decimal PERC_SUBST { get; set; }
    }
}
