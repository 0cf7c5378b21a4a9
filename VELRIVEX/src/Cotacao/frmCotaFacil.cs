/*
 * Runs the online quotation integration for one open quotation. It logs in to the online service,
 * pushes payment terms, groups, suppliers, products and the quotation, reads the suppliers' offers
 * back and turns the winning ones into purchase orders. PreencheParametros builds the shared
 * _service from PARAM_COMPRAS, and every later step goes through it. cmbCotacao.SelectedValue is
 * the quotation code most queries and updates read. Each integration stage needs the online ids
 * that earlier stages store in IdCotacaoOnline columns, so EnviarCotacoes chains them in a fixed
 * order.
 */
using Draberix.ProductQuotation.Application.Dtos.Enums;
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.Solus;
using Draberix.Sql_Assistant;
using VELRIVEX.CotacaoOnline;
using VELRIVEX.CRUD;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VELRIVEX.Cotacao
{
    public class frmCotaFacil : Form
    {
        /// <summary>
        /// Stays null when the parameters are missing or incomplete. Load then returns before
        /// setting up the log, the grid or the login.
        /// </summary>
        private CotacaoOnlineService _service;
        /// <summary>
        /// Set by IntegraGrupos and read by IntegraFornecedores, so groups must be sent first. When
        /// groups were sent in this run, every eligible supplier is re-sent so its group list
        /// includes the new ids.
        /// </summary>
        private bool _foiIntegradoGrupos;

        private TabPage tabIntegracoes;
        private GroupBox groupBox1;
        private DateTimePicker dtpDataInicioPrazos;
        private Label label4;
        private Label lblUltimoEnvioPrazos;
        private CheckBox chkPrazos;
        private GroupBox groupBox3;
        private CheckBox chkFornecedores;
        private DateTimePicker dtpDataInicioFornecedores;
        private Label label8;
        private Label lblUltimoEnvioFornecedores;
        private GroupBox groupBox2;
        private CheckBox chkProdutos;
        private DateTimePicker dtpDataInicioProdutos;
        private Label label6;
        private Label lblUltimoEnvioProdutos;
        private Button btnConsultarCotacao;
        private DataGridView gridCotacoes;
        private Label label12;
        private Button btnEnviarCotacoes;
        private Button btnCancelar;
        private Button btnGerarPedido;
        private Draberix.Controls.kcmCombobox cmbCotacao;
        private DataGridViewTextBoxColumn SupplierIntegrationId;
        private DataGridViewTextBoxColumn WinnerStr;
        private DataGridViewTextBoxColumn CompanyName;
        private DataGridViewTextBoxColumn ProductBarCode;
        private DataGridViewTextBoxColumn ProductDescription;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn Quantity;
        private DataGridViewTextBoxColumn Price;
        private DataGridViewTextBoxColumn PaymentFormDescription;
        private DataGridViewTextBoxColumn PaymentFormIntegrationId;
        private DataGridViewTextBoxColumn Observation;
        private Draberix.Controls.kcmListview lstLogs;
        private TableLayoutPanel tableLayoutPanel1;
        private IContainer components = null;

        /// <summary>
        /// Static logger shared by all instances. Each integration error goes both here and to
        /// lstLogs.
        /// </summary>
        private static Draberix.Log_Events.LogEvents _log = new Draberix.Log_Events.LogEvents();

        public frmCotaFacil()
        {
            InitializeComponent();
        }

        private void frmCotaFacil_Load(object sender, EventArgs e)
        {
            // PreencheParametros may call Close, but that call returns and this method keeps
            // running, hence the null check on _service.
            PreencheParametros();

            if (_service == null)
            {
                return;
            }

            lstLogs.Columns.Clear();
            // A single untitled column spans the list width minus 20 pixels and holds one log line
            // per item.
            lstLogs.Columns.Add("", lstLogs.Width - 20);

            gridCotacoes.AutoGenerateColumns = false;
            PreencheComboCotacoes();

            // Login returns an empty string on success. Any other text is shown as the message,
            // and the action buttons are disabled while the form stays open.
            var result = _service.Login();

            if (result != "")
            {
                Draberix.Dialog.Msg.Information(result);
                DesabilitarBotoes();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The key is read from WParam rather than keyData, so modifier keys are not compared.
            // Only F6 is marked handled; F3, F4 and F9 act and then still pass to the base
            // handler.
            if (msg.WParam.ToInt32() == (int)Keys.F6)
            {
                btnConsultarCotacao_Click(this, new EventArgs());
                return true;
            }
            else if (msg.WParam.ToInt32() == (int)Keys.F3)
            {
                GerarPedido();
            }
            else if (msg.WParam.ToInt32() == (int)Keys.F4)
            {
                Close();
            }
            else if (msg.WParam.ToInt32() == (int)Keys.F9)
            {
                EnviarCotacoes();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void cmbCotacao_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing quotation clears the log and the offer grid, so the offers shown, and those
            // GerarPedido reads, always belong to the selected quotation.
            lstLogs.Items.Clear();
            gridCotacoes.DataSource = null;
        }

        private void PreencheParametros()
        {
            // Only the first row of PARAM_COMPRAS is used.
            var ds = Global.Dados.db.AsDataset("select EmailCotaFacil, SenhaCotaFacil, IdEmpresaCotaFacil,  WS_COTACAO, TOKEN_COTACAO_ONLINE, SECRETY_KEY_COTACAO_ONLINE, IV_COTACAO_ONLINE from PARAM_COMPRAS ");

            var mensagemErro = "Os parâmetros de acesso da integração não foram cadastrados.\nFavor contatar o suporte.";

            if (ds.HasItems())
            {
                string email = Draberix.Class.ConvertValue.ToString(ds.Tables[0].Rows[0]["EmailCotaFacil"]);
                string senha = Draberix.Class.ConvertValue.ToString(ds.Tables[0].Rows[0]["SenhaCotaFacil"]);
                int idEmpresa = Draberix.Class.ConvertValue.ToInt(ds.Tables[0].Rows[0]["IdEmpresaCotaFacil"]);
                string wsUrl = Draberix.Class.ConvertValue.ToString(ds.Tables[0].Rows[0]["WS_COTACAO"]);
                string token = Draberix.Class.ConvertValue.ToString(ds.Tables[0].Rows[0]["TOKEN_COTACAO_ONLINE"]);
                string chaveCotacao = Draberix.Class.ConvertValue.ToString(ds.Tables[0].Rows[0]["SECRETY_KEY_COTACAO_ONLINE"]);
                string ivCotacao = Draberix.Class.ConvertValue.ToString(ds.Tables[0].Rows[0]["IV_COTACAO_ONLINE"]);

                // Token, key and IV are checked first because the password encryption below needs
                // the key and IV.
                if (token.IsNullOrEmpty() || chaveCotacao.IsNullOrEmpty() || ivCotacao.IsNullOrEmpty())
                {
                    Draberix.Dialog.Msg.Warning(mensagemErro);
                    Close();
                    return;
                }

                // The stored password is encrypted with Rijndael using the key and IV from the
                // same row before it reaches the service. An empty password stays empty and fails
                // the next check.
                senha = senha.IsNotNullOrEmpty() ? Draberix.Framework.Security.Cryptography.Crypto.EncryptRijndael(senha, chaveCotacao, ivCotacao) : senha;

                if (email.IsNullOrEmpty() || senha.IsNullOrEmpty() || wsUrl.IsNullOrEmpty())
                {
                    Draberix.Dialog.Msg.Warning("Os parâmetros de acesso da CotaFácil não foram preenchidos.\nFavor configurá-los no CFG.");
                    Close();
                    return;
                }

                // _service is created only after every check passes. Each failure path shows a
                // warning and closes instead.
                _service = new CotacaoOnlineService(idEmpresa, email, wsUrl, senha, token);
            }
            else
            {
                Draberix.Dialog.Msg.Warning(mensagemErro);
                Close();
            }
        }

        private void DesabilitarBotoes()
        {
            btnConsultarCotacao.Enabled = false;
            btnEnviarCotacoes.Enabled = false;
            btnGerarPedido.Enabled = false;
        }

        private void PreencheComboCotacoes()
        {
            // Only quotations with STATUS 'AB' are listed. GerarPedido sets 'BT', which drops a
            // quotation from this list at the next refill.
            var sql = "select DTCOTACAO, CODCOTACAO from CDCOTACAO where STATUS = 'AB' " +
                "order by CODCOTACAO";

            var ds = Global.Dados.db.AsDataset(sql);

            var lista = new List<Collections.Code_Description<int, string>>();

            if (ds.HasItems())
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var dtCotacao = Draberix.Class.ConvertValue.ToDateTime(row["DTCOTACAO"]);
                    var codCotacao = Draberix.Class.ConvertValue.ToInt(row["CODCOTACAO"]);

                    // The label is the date as yyyyMMdd, a hyphen and the code padded to five
                    // digits, so code 42 ends in -00042. ConsultaOfertas and the order's
                    // IDCOTACAOONLINE use this text, and IntegraCotacao sends the same format as
                    // QuotationCode.
                    lista.Add(new Collections.Code_Description<int, string>
                        (
                            codCotacao,
                            $"{dtCotacao:yyyyMMdd}-{codCotacao:00000}"
                        ));
                }
            }
            else
            {
                // With no open quotation the buttons are disabled, and the empty list is still
                // bound so the combo shows nothing.
                DesabilitarBotoes();
            }

            // These member names are resolved by data binding against the properties of the list
            // items.
            cmbCotacao.ValueMember = "Codigo";
            cmbCotacao.DisplayMember = "Descricao";
            cmbCotacao.DataSource = lista;
        }

        private void btnGerarPedido_Click(object sender, EventArgs e)
        {
            GerarPedido();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnConsultarCotacao_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                lstLogs.Items.Clear();
                gridCotacoes.DataSource = null;

                // The combo text, the yyyyMMdd-code label, identifies the quotation to the online
                // service.
                var result = _service.ConsultaOfertas(cmbCotacao.Text);

                if (result.Errors.IsNotNullOrEmpty())
                {
                    Draberix.Dialog.Msg.Error("Houve um erro ao consultar a cotação: " + result.Errors);
                }
                else if (result.Result.IsNullOrEmpty())
                {
                    Draberix.Dialog.Msg.Information("A consulta não retornou resultados");
                }
                else
                {
                    // Each offer is flattened into a QuotationOfferList row and sorted by supplier
                    // name, then product description.
                    var grid = result.Result.
                        Select(item => new QuotationOfferList
                        {
                            SupplierIntegrationId = item.Supplier.IntegrationId,
                            SupplierName = item.Supplier.Name,
                            SupplierEmail = item.Supplier.Email,
                            ProductDescription = item.Product.Description,
                            ProductBarCode = item.Product.BarCode,
                            ProductPrice = item.Product.Price,
                            ProductQuantity = item.Product.Quantity,
                            Observation = item.Observation,
                            PaymentFormIntegrationId = item.PaymentFormIntegrationId,
                            Winner = item.Winner
                        }).
                        OrderBy(x => x.SupplierName).
                        ThenBy(x => x.ProductDescription).
                        ToList();

                    // Payment terms are looked up once per distinct online id, not once per offer.
                    // The local CODCOND and description are then copied onto every offer carrying
                    // that id.
                    foreach (var prazo in grid.GroupBy(g => g.PaymentFormIntegrationId))
                    {
                        var paymentTerm = Global.Dados.db.AsDataset($"select top 1 CODCOND, DESCRICAO from CDCONDPGTO where IdCotacaoOnline = '{EscapaSql(prazo.Key)}'");

                        // An online id with no matching CDCONDPGTO row leaves PaymentFormId and
                        // its description unset on those offers, and GerarPedido uses that
                        // PaymentFormId as the condition.
                        if (paymentTerm.HasItems())
                        {
                            var paymentFormId = Draberix.Class.ConvertValue.ToInt(paymentTerm.Tables[0].Rows[0]["CODCOND"]);
                            var paymentFormDescription = Draberix.Class.ConvertValue.ToString(paymentTerm.Tables[0].Rows[0]["DESCRICAO"]);

                            foreach (var item in grid.Where(d => d.PaymentFormIntegrationId == prazo.Key))
                            {
                                item.PaymentFormId = paymentFormId;
                                item.PaymentFormDescription = paymentFormDescription;
                            }
                        }
                    }
                    gridCotacoes.DataSource = grid;
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported, and the cursor is reset after the try either way.
                Draberix.Dialog.Msg.Error("Houve um erro ao consultar a cotação: " + ex.Message);
            }

            Cursor = Cursors.Default;
        }

        private void btnEnviarCotacoes_Click(object sender, EventArgs e)
        {
            EnviarCotacoes();
        }

        private void EnviarCotacoes()
        {
            Cursor = Cursors.WaitCursor;

            lstLogs.Items.Clear();

            // The latest DATA_INTEGRACAO of any quotation, or a fixed early date when none has
            // one, is the cutoff. Each stage re-sends rows changed since then or never given an
            // online id.
            var sql = "select isnull((select max(DATA_INTEGRACAO) from CDCOTACAO), '19000101')";

            var ultimaIntegracao = Global.Dados.db.SQL(sql).ToDateTime();

            var cancelada = true;

            // Stages run in this order, each only if the previous one succeeded: payment terms,
            // groups, suppliers (which carry group ids), products (which carry a group id) and the
            // quotation (whose items carry product ids).
            if (IntegraPrazos(ultimaIntegracao))
            {
                if (IntegraGrupos(ultimaIntegracao))
                {
                    if (IntegraFornecedores(ultimaIntegracao))
                    {
                        if (IntegraProdutos(ultimaIntegracao))
                        {
                            if (IntegraCotacao())
                            {
                                cancelada = false;

                                // DATA_INTEGRACAO is stamped only after full success. A failed or
                                // abandoned run leaves the cutoff unchanged, so the next run
                                // re-sends the same changes.
                                sql = $"update CDCOTACAO set DATA_INTEGRACAO = GETDATE() where CODCOTACAO = {cmbCotacao.SelectedValue}";
                                Global.Dados.db.ToModify(sql);

                                Draberix.Dialog.Msg.Information("Cotação integrada com sucesso.");
                            }
                        }
                    }
                }
            }

            if (cancelada)
            {
                // Any stage that failed or was abandoned ends the chain with this single log line.
                AddLog("Integração cancelada");
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shown after a pass with failures; answering no abandons the stage and makes it return
        /// false.
        /// </summary>
        private string MensagemErroIntegracao(string integracao)
            => $"Houve um erro ao integrar {integracao}. Até que sejam integrados não será possível continuar.\nDeseja tentar novamente?";

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. Null stays null
        /// and then interpolates as an empty string.
        /// </summary>
        private static string EscapaSql(string valor) => valor?.Replace("'", "''");

        private bool IntegraPrazos(DateTime ultimaIntegracao)
        {
            var sucesso = true;

            try
            {
                AddLog("Integrando prazos...");

                // Selects payment terms changed since the cutoff, plus any term that has no online
                // id yet.
                var sql = $" select " +
                    $"   IdCotacaoOnline, CODCOND, DESCRICAO, QTDPARC " +
                    $" from CDCONDPGTO " +
                    $@" where	(DTALTER >= @p0" +
                    $" or isnull(IdCotacaoOnline, '') = '')";

                var ds = Global.Dados.db.AsDataset(sql, "Table", ultimaIntegracao);

                var entidade = new List<Draberix.ProductQuotation.Application.Dtos.Commands.PaymentTermUpdateCommand>();

                if (ds.HasItems())
                {
                    var controleIntegracao = new List<string>();
                    var erroIntegracao = new List<string>();

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        var descricao = Draberix.Class.ConvertValue.ToString(row["DESCRICAO"]).Trim();
                        var codCond = Draberix.Class.ConvertValue.ToString(row["CODCOND"]);

                        // A term whose trimmed description is exactly 'A VISTA' is never sent. It
                        // is stored locally with online id "0" and kept out of the retry lists.
                        if (descricao == "A VISTA")
                        {
                            var prazo = new Draberix.ProductQuotation.Application.Dtos.Results.PaymentTermCreateResult
                            {
                                IntegrationId = "0",
                                PaymentTermId = codCond
                            };

                            AtualizaPrazo(prazo);
                            continue;
                        }

                        // Each code starts in both lists: controleIntegracao holds what the next
                        // pass sends, and erroIntegracao holds what is still failing.
                        controleIntegracao.Add(codCond);

                        erroIntegracao.Add(codCond);

                        entidade.Add(new Draberix.ProductQuotation.Application.Dtos.Commands.PaymentTermUpdateCommand
                        {
                            IntegrationId = Draberix.Class.ConvertValue.ToString(row["IdCotacaoOnline"]),
                            PaymentTermId = codCond,
                            Description = descricao,
                            Weight = Draberix.Class.ConvertValue.ToInt(row["QTDPARC"])
                        });
                    }

                    // Each pass sends only the codes that failed before. The loop ends on full
                    // success, or with false when the user declines to retry.
                    while (true)
                    {
                        foreach (var item in entidade.Where(x => controleIntegracao.Any(y => y == x.PaymentTermId)))
                        {
                            var result = _service.IntegraPrazo(item);

                            if (result.Errors.IsNotNullOrEmpty())
                            {
                                var erro = $"Erro ao integrar o prazo {item.Description}: {result.Errors}";
                                AddLog(erro);
                                _log.Save(erro);
                            }
                            else
                            {
                                erroIntegracao.Remove(item.PaymentTermId);
                                // Only a term sent without an online id gets the returned id
                                // written back; terms that already have one need no local change.
                                if (!item.IntegrationId.IsNotNullOrEmpty())
                                {
                                    AtualizaPrazo(result.Result);
                                }
                            }
                        }

                        sucesso = !erroIntegracao.Any();

                        if (sucesso || (!sucesso && !Draberix.Dialog.Msg.Question(MensagemErroIntegracao("prazo(s)"))))
                        {
                            break;
                        }

                        // The next pass targets only the codes still failing. For example, if
                        // codes 3, 7 and 9 are sent and only 7 fails, the retry sends 7 alone.
                        controleIntegracao = erroIntegracao.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception abandons the whole stage without a retry prompt.
                Draberix.Dialog.Msg.Error("Houve um erro ao integrar os prazos e a operação foi cancelada: " + ex.Message);
                sucesso = false;
            }

            if (sucesso)
            {
                AddLog("Prazos integrados com sucesso");
            }

            return sucesso;
        }

        private void AtualizaPrazo(PaymentTermCreateResult prazo)
        {
            try
            {
                // A missing online id is written as "0", the same value stored for 'A VISTA'.
                var sql = $"update CDCONDPGTO set IdCotacaoOnline = '{EscapaSql(prazo.IntegrationId ?? "0")}' where CODCOND = '{EscapaSql(prazo.PaymentTermId)}'";

                Global.Dados.db.ToModify(sql);
            }
            catch (Exception ex)
            {
                // Failures here are only shown; the caller's success flag is not affected.
                Draberix.Dialog.Msg.Error("Houve um erro ao salvar o prazo no banco de dados: " + ex.Message);
            }
        }

        private bool IntegraGrupos(DateTime ultimaIntegracao)
        {
            var sucesso = true;

            try
            {
                AddLog("Integrando grupos...");

                var entidade = new List<Draberix.ProductQuotation.Application.Dtos.Commands.GroupUpdateCommand>();

                // Reset before the query, so a run that finds no groups to send leaves the
                // supplier stage filtered by the cutoff.
                _foiIntegradoGrupos = false;

                // Takes only groups of products in the selected quotation whose genre or group
                // changed since the cutoff, or that lack an online id. The description sent is the
                // genre and the group joined by ' - '.
                var sql = @"
	select	
		  distinct 
			  gr.IDGRUPO 
			, gr.IdCotacaoOnline 
			, ltrim(ge.DESCRICAO) 
				+ ' - ' + ltrim(gr.GRUPO)                  as descricao 
	from	
		CDCOTACAO as c 
	join	CDCOTACAOITEM as ci 
	on		ci.CODCOTACAO = c.CODCOTACAO 
	join	CDPRODUTOS as p 
	on		p.CODBARRA = ci.CODBARRA 
	join	CDGENEROS as ge 
	on		ge.CODGENERO = p.CODGENERO 
	join	CDGRUPOS as gr 
	on		gr.CODGENERO = ge.CODGENERO 
	and		gr.CODGRUPO = p.CODGRUPO " +
                    $"	where	c.CODCOTACAO = {cmbCotacao.SelectedValue} " +
                    $"  and		(ge.DTALTER >= @p0 " +
                    $"  or		gr.DTALTER >= @p0" +
                    "   or      isnull(gr.IdCotacaoOnline, '') = '') ";

                var ds = Global.Dados.db.AsDataset(sql, "Table", ultimaIntegracao);

                if (ds.HasItems())
                {
                    var controleIntegracao = new List<string>();
                    var erroIntegracao = new List<string>();

                    // Set whenever at least one group is selected for sending, whatever the
                    // outcome of the sends.
                    _foiIntegradoGrupos = true;

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        var grupoId = Draberix.Class.ConvertValue.ToString(row["IDGRUPO"]);

                        controleIntegracao.Add(grupoId);

                        erroIntegracao.Add(grupoId);

                        entidade.Add(new Draberix.ProductQuotation.Application.Dtos.Commands.GroupUpdateCommand
                        {
                            IntegrationId = Draberix.Class.ConvertValue.ToString(row["IdCotacaoOnline"]),
                            GroupId = grupoId,
                            Description = Draberix.Class.ConvertValue.ToString(row["descricao"])
                        });
                    }

                    while (true)
                    {
                        // Same retry scheme as the payment terms, keyed by IDGRUPO.
                        foreach (var item in entidade.Where(x => controleIntegracao.Any(y => y == x.GroupId)))
                        {
                            var result = _service.IntegraGrupo(item);

                            if (result.Errors.IsNotNullOrEmpty())
                            {
                                var erro = $"Erro ao integrar o grupo {item.Description}: {result.Errors}";
                                AddLog(erro);
                                _log.Save(erro);
                            }
                            else
                            {
                                erroIntegracao.Remove(item.GroupId);
                                if (!item.IntegrationId.IsNotNullOrEmpty())
                                {
                                    AtualizaGrupo(result.Result);
                                }
                            }
                        }

                        sucesso = !erroIntegracao.Any();

                        if (sucesso || (!sucesso && !Draberix.Dialog.Msg.Question(MensagemErroIntegracao("grupo(s)"))))
                        {
                            break;
                        }

                        controleIntegracao = erroIntegracao.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                Draberix.Dialog.Msg.Error("Houve um erro ao enviar os grupos: " + ex.Message);
                sucesso = false;
            }

            if (sucesso)
            {
                AddLog("Grupos integrados com sucesso");
            }

            return sucesso;
        }

        private void AtualizaGrupo(Draberix.ProductQuotation.Application.Dtos.Results.GroupCreateResult grupo)
        {
            try
            {
                // Stores the returned online id on the group by IDGRUPO, so later runs send that
                // group as already linked.
                var sql = $"update CDGRUPOS set IdCotacaoOnline = '{EscapaSql(grupo.IntegrationId)}' " +
                    $"where IDGRUPO = '{EscapaSql(grupo.GroupId)}' ";

                Global.Dados.db.ToModify(sql);
            }
            catch (Exception ex)
            {
                Draberix.Dialog.Msg.Error("Houve um erro ao salvar os grupos no banco de dados: " + ex.Message);
            }
        }

        private bool IntegraFornecedores(DateTime ultimaIntegracao)
        {
            var sucesso = true;

            try
            {
                AddLog("Integrando fornecedores...");

                var entidade = new List<Draberix.ProductQuotation.Application.Dtos.Commands.SupplierUpdateCommand>();

                // When groups were just sent, no cutoff filter applies and every active supplier
                // with an online e-mail is sent. Otherwise only suppliers changed since the cutoff
                // or lacking an online id are sent. @p0 is passed in both cases.
                string whereFornecedor = _foiIntegradoGrupos ? "" : $"and (f.DTALTERACAO >= @p0 or  isnull(f.IdCotacaoOnline, '') = '')";

                // TIPOJURFIS 'F' selects CPF as the document; any other value selects CNPJ.
                var sql = "	select	" +
                    "distinct " +
                        "f.IdCotacaoOnline, f.CODFORN, f.RAZAOSOCIAL, f.FANTASIA, " +
                        "(case f.TIPOJURFIS " +
                            "when 'F' then 'CPF' " +
                            "else 'CNPJ' " +
                        "end) as TipoDocumento, " +
                        "(case f.TIPOJURFIS " +
                            "when 'F' then f.CPF " +
                            "else f.CNPJ " +
                        "end) as Documento ," +
                        "f.ENDERECO, f.NRCASA, f.BAIRRO, f.CIDADE, f.ESTADO, " +
                        "f.Fone, f.Fone, f.EmailCotacaoOnline " +
                        "from	CDFORNECEDOR as f " +
                        "where	ISNULL(f.EmailCotacaoOnline, '') <> '' " +
                        "and	INATIVO = 'N' " + whereFornecedor;

                var ds = Global.Dados.db.AsDataset(sql, "Table", ultimaIntegracao);

                if (ds.HasItems())
                {
                    var controleIntegracao = new List<string>();
                    var erroIntegracao = new List<string>();

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        var grupos = new List<string>();
                        // This query takes nothing from the supplier row, so every supplier gets
                        // the same list: the online ids of all linked groups that have products.
                        sql = "	select	distinct " +
                            "gr.IdCotacaoOnline " +
                            "from	CDPRODUTOS as p " +
                            "join	CDGENEROS as ge " +
                            "on		ge.CODGENERO = p.CODGENERO " +
                            "join	CDGRUPOS as gr " +
                            "on		gr.CODGENERO = ge.CODGENERO " +
                            "and		gr.CODGRUPO = p.CODGRUPO " +
                            "where	isnull(gr.IdCotacaoOnline, '') <> ''  ";

                        var dsGrupo = Global.Dados.db.AsDataset(sql);

                        if (dsGrupo.HasItems())
                        {
                            foreach (DataRow rowGrupo in dsGrupo.Tables[0].Rows)
                            {
                                grupos.Add(Draberix.Class.ConvertValue.ToString(rowGrupo["IdCotacaoOnline"]));
                            }
                        }

                        var endereco = Draberix.Class.ConvertValue.ToString(row["ENDERECO"]);
                        var nrEndereco = Draberix.Class.ConvertValue.ToString(row["NRCASA"]);
                        var bairro = Draberix.Class.ConvertValue.ToString(row["BAIRRO"]);
                        // Anything other than "CPF" maps to DocumentType.Cnpj.
                        var documentType = Draberix.Class.ConvertValue.ToString(row["TipoDocumento"]) == "CPF" ? DocumentType.Cpf : DocumentType.Cnpj;
                        var codigoFornecedorSistemaGestao = Draberix.Class.ConvertValue.ToString(row["CODFORN"]);

                        controleIntegracao.Add(codigoFornecedorSistemaGestao);

                        erroIntegracao.Add(codigoFornecedorSistemaGestao);

                        // An empty street, number or neighbourhood is sent as fixed placeholder
                        // text rather than empty, and Fone fills both CellPhone and Telephone.
                        entidade.Add(new Draberix.ProductQuotation.Application.Dtos.Commands.SupplierUpdateCommand
                        {
                            IntegrationId = Draberix.Class.ConvertValue.ToString(row["IdCotacaoOnline"]),
                            SupplierId = codigoFornecedorSistemaGestao,
                            Name = Draberix.Class.ConvertValue.ToString(row["RAZAOSOCIAL"]),
                            TradingName = Draberix.Class.ConvertValue.ToString(row["FANTASIA"]),
                            DocumentType = documentType,
                            Document = Draberix.Class.ConvertValue.ToString(row["Documento"]),
                            Address = endereco.IsNotNullOrEmpty() ? endereco : "SEM RUA",
                            AddressNumber = nrEndereco.IsNotNullOrEmpty() ? nrEndereco : "SEM NR",
                            Neighborhood = bairro.IsNotNullOrEmpty() ? bairro : "SEM BAIRRO",
                            City = Draberix.Class.ConvertValue.ToString(row["CIDADE"]),
                            State = Draberix.Class.ConvertValue.ToString(row["ESTADO"]),
                            CellPhone = Draberix.Class.ConvertValue.ToString(row["Fone"]),
                            Telephone = Draberix.Class.ConvertValue.ToString(row["Fone"]),
                            Email = Draberix.Class.ConvertValue.ToString(row["EmailCotacaoOnline"]),
                            GroupIntegrationIds = grupos
                        });
                    }

                    while (true)
                    {
                        // Same retry scheme, keyed by CODFORN.
                        foreach (var item in entidade.Where(x => controleIntegracao.Any(y => y == x.SupplierId)))
                        {
                            var result = _service.IntegraFornecedor(item);

                            if (result.Errors.IsNotNullOrEmpty())
                            {
                                var erro = $"Erro ao integrar o fornecedor {item.Name}: {result.Errors}";
                                AddLog(erro);
                                _log.Save(erro);
                            }
                            else
                            {
                                erroIntegracao.Remove(item.SupplierId);
                                if (!item.IntegrationId.IsNotNullOrEmpty())
                                {
                                    AtualizaFornecedor(result.Result);
                                }
                            }
                        }

                        sucesso = !erroIntegracao.Any();

                        if (sucesso || (!sucesso && !Draberix.Dialog.Msg.Question(MensagemErroIntegracao("fornecedor(es)"))))
                        {
                            break;
                        }

                        controleIntegracao = erroIntegracao.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                sucesso = false;
                Draberix.Dialog.Msg.Error("Houve um erro ao integrar os fornecedores: " + ex.Message);
            }

            if (sucesso)
            {
                AddLog("Fornecedores integrados com sucesso");
            }

            return sucesso;
        }

        private void AtualizaFornecedor(SupplierCreateResult fornecedor)
        {
            try
            {
                // Links the local supplier to its online record by CODFORN. GerarPedido later
                // finds the supplier back through this column.
                var sql = $"update CDFORNECEDOR set IdCotacaoOnline = '{EscapaSql(fornecedor.IntegrationId)}' where CODFORN = '{EscapaSql(fornecedor.SupplierId)}'";

                Global.Dados.db.ToModify(sql);
            }
            catch (Exception ex)
            {
                Draberix.Dialog.Msg.Error("Houve um erro ao salvar os fornecedores no banco de dados: " + ex.Message);
            }
        }

        private bool IntegraProdutos(DateTime ultimaIntegracao)
        {
            var sucesso = true;

            try
            {
                AddLog("Integrando produtos...");

                var entidade = new List<Draberix.ProductQuotation.Application.Dtos.Commands.ProductUpdateCommand>();

                // Only products in the selected quotation changed since the cutoff or without an
                // online id are sent. Each carries its group's online id, which is why groups go
                // first.
                var sql = @"
	select	
		  distinct 
			  p.CODPROD, p.IdCotacaoOnline, p.DESCRICAO
			, p.CODBARRA, ci.QTDETOTAL, p.UNIDADE 
			, p.PRECOCUSTO 
			, gr.IdCotacaoOnline as GroupIntegrationId
		from	
		CDCOTACAO as c 
	join	CDCOTACAOITEM as ci 
	on		ci.CODCOTACAO = c.CODCOTACAO 
	join	CDPRODUTOS as p 
	on		p.CODBARRA = ci.CODBARRA 
	join	CDGENEROS as ge 
	on		ge.CODGENERO = p.CODGENERO 
	join	CDGRUPOS as gr 
	on		gr.CODGENERO = ge.CODGENERO 
	and		gr.CODGRUPO = p.CODGRUPO " +
                    $"	where	c.CODCOTACAO = {cmbCotacao.SelectedValue} " +
                    $"  and     (p.DTALTER >= @p0" +
                    "   or      isnull(p.IdCotacaoOnline, '') = '')";

                var ds = Global.Dados.db.AsDataset(sql, "Table", ultimaIntegracao);

                if (ds.HasItems())
                {
                    var controleIntegracao = new List<string>();
                    var erroIntegracao = new List<string>();

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // A cost of zero or less is sent as 0.01, so a cost of 0 or -3 goes out as
                        // 0.01; positive costs pass unchanged.
                        var price = Draberix.Class.ConvertValue.ToDecimal(row["PRECOCUSTO"]);
                        var codProd = Draberix.Class.ConvertValue.ToString(row["CODPROD"]);

                        controleIntegracao.Add(codProd);

                        erroIntegracao.Add(codProd);

                        // DataTable column lookup ignores case, so "Unidade" finds the UNIDADE
                        // column.
                        entidade.Add(new Draberix.ProductQuotation.Application.Dtos.Commands.ProductUpdateCommand
                        {
                            IntegrationId = Draberix.Class.ConvertValue.ToString(row["IdCotacaoOnline"]),
                            ProductId = codProd,
                            Description = Draberix.Class.ConvertValue.ToString(row["DESCRICAO"]),
                            BarCode = Draberix.Class.ConvertValue.ToString(row["CODBARRA"]),
                            Unit = Draberix.Class.ConvertValue.ToString(row["Unidade"]),
                            Quantity = Draberix.Class.ConvertValue.ToDecimal(row["QTDETOTAL"]),
                            Price = price <= 0 ? 0.01M : price,
                            GroupIntegrationId = Draberix.Class.ConvertValue.ToString(row["GroupIntegrationId"])
                        });
                    }

                    while (true)
                    {
                        // Same retry scheme, keyed by CODPROD.
                        foreach (var item in entidade.Where(x => controleIntegracao.Any(y => y == x.ProductId)))
                        {
                            var result = _service.IntegraProduto(item);

                            if (result.Errors.IsNotNullOrEmpty())
                            {
                                var erro = $"Erro ao integrar o produto {item.Description}: {result.Errors}";
                                AddLog(erro);
                                _log.Save(erro);
                            }
                            else
                            {
                                erroIntegracao.Remove(item.ProductId);
                                if (!item.IntegrationId.IsNotNullOrEmpty())
                                {
                                    AtualizaProduto(result.Result);
                                }
                            }
                        }

                        sucesso = !erroIntegracao.Any();

                        if (sucesso || (!sucesso && !Draberix.Dialog.Msg.Question(MensagemErroIntegracao("produto(s)"))))
                        {
                            break;
                        }

                        controleIntegracao = erroIntegracao.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                sucesso = false;
                Draberix.Dialog.Msg.Error("Houve um erro ao enviar os produtos: " + ex.Message);
            }

            if (sucesso)
            {
                AddLog("Produtos integrados com sucesso");
            }

            return sucesso;
        }

        private void AtualizaProduto(ProductCreateResult produto)
        {
            try
            {
                // Links the local product by CODPROD. The quotation items are later matched
                // through this id.
                var sql = $"update CDPRODUTOS set IdCotacaoOnline = '{EscapaSql(produto.IntegrationId)}' " +
                    $"where CODPROD = '{EscapaSql(produto.ProductId)}'; ";

                Global.Dados.db.ToModify(sql);
            }
            catch (Exception ex)
            {
                Draberix.Dialog.Msg.Error("Houve um erro ao salvar os produtos no banco de dados: " + ex.Message);
            }
        }

        private bool IntegraCotacao()
        {
            var sucesso = true;

            try
            {
                AddLog("Integrando cotação...");

                // Reads every item of the selected quotation with its product's online id; there
                // is no cutoff filter here.
                var sql = @"
	select 
		  c.DTCOTACAO 
		, c.CODCOTACAO 
		, ci.ID 
		, ci.IdCotacaoOnline 
		, p.IdCotacaoOnline                  as ProductIntegrationId 
		, ci.QTDETOTAL 
		, p.CODPROD 
		, p.CODBARRA 
		, p.DESCRICAO 
		, p.UNIDADE 
		, p.PRECOCUSTO 
	from	CDCOTACAO as c 
	join	CDCOTACAOITEM as ci 
	on		ci.CODCOTACAO = c.CODCOTACAO 
	join	CDPRODUTOS as p 
	on		p.CODBARRA = ci.CODBARRA " +
                    $"where	c.CODCOTACAO = {cmbCotacao.SelectedValue}";

                var ds = Global.Dados.db.AsDataset(sql);

                if (ds.HasItems())
                {
                    var entidade = new Draberix.ProductQuotation.Application.Dtos.Commands.QuotationCreateCommand();
                    var entidadeAtualizacao = new List<Draberix.ProductQuotation.Application.Dtos.Commands.QuotationItemUpdateCommand>();

                    // Header values come from the first row; every row belongs to the one
                    // quotation the query filters.
                    var dtCotacao = Draberix.Class.ConvertValue.ToDateTime(ds.Tables[0].Rows[0]["DTCOTACAO"]);
                    var codCotacao = Draberix.Class.ConvertValue.ToInt(ds.Tables[0].Rows[0]["CODCOTACAO"]);

                    entidade.QuotationId = codCotacao.ToString();
                    entidade.Date = dtCotacao;
                    // Same yyyyMMdd-code format as the combo label, which later serves as the
                    // online quotation key.
                    entidade.QuotationCode = $"{dtCotacao:yyyyMMdd}-{codCotacao:00000}";
                    entidade.Items = new List<Draberix.ProductQuotation.Application.Dtos.Commands.QuotationItemCreateCommand>();

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        var preco = Draberix.Class.ConvertValue.ToDecimal(row["PRECOCUSTO"]);
                        // Same price floor as the product stage: a cost of zero or less becomes
                        // 0.01.
                        preco = preco <= 0 ? 0.01M : preco;

                        var idItem = Draberix.Class.ConvertValue.ToString(row["ID"]);
                        var idItemOnline = Draberix.Class.ConvertValue.ToString(row["IdCotacaoOnline"]);
                        var codProd = Draberix.Class.ConvertValue.ToString(row["CODPROD"]);
                        var idProdOnline = Draberix.Class.ConvertValue.ToString(row["ProductIntegrationId"]);
                        var qtd = Draberix.Class.ConvertValue.ToDecimal(row["QTDETOTAL"]);
                        var codBarra = Draberix.Class.ConvertValue.ToString(row["CODBARRA"]);
                        var desc = Draberix.Class.ConvertValue.ToString(row["DESCRICAO"]);
                        var unidade = Draberix.Class.ConvertValue.ToString(row["UNIDADE"]);

                        // Items that already have an online id become update commands. The rest go
                        // into one create command for the whole quotation, with group id "0".
                        if (idItemOnline.IsNotNullOrEmpty())
                        {
                            entidadeAtualizacao.Add(new Draberix.ProductQuotation.Application.Dtos.Commands.QuotationItemUpdateCommand
                            {
                                IntegrationId = idItemOnline,
                                QuotationItemId = idItem,
                                Product = new Draberix.ProductQuotation.Application.Dtos.Commands.ProductQuotationItemUpdateCommand
                                {
                                    ProductId = codProd,
                                    IntegrationId = idProdOnline,
                                    Quantity = qtd,
                                    BarCode = codBarra,
                                    Description = desc,
                                    Price = preco
                                }
                            });
                        }
                        else
                        {
                            entidade.Items.Add(new Draberix.ProductQuotation.Application.Dtos.Commands.QuotationItemCreateCommand
                            {
                                QuotationItemId = idItem,
                                Product = new Draberix.ProductQuotation.Application.Dtos.Commands.ProductUpdateCommand
                                {
                                    ProductId = codProd,
                                    IntegrationId = idProdOnline,
                                    Quantity = qtd,
                                    BarCode = codBarra,
                                    Description = desc,
                                    Unit = unidade,
                                    Price = preco,
                                    GroupIntegrationId = "0"
                                }
                            });
                        }
                    }

                    // Creation runs only when there are new items, updates only after creation
                    // succeeded, and removal of deleted items only after both. If a list is empty,
                    // its step is skipped and sucesso stays true.
                    if (!entidade.Items.IsNullOrEmpty())
                    {
                        sucesso = InsereCotacao(entidade);
                    }

                    if (sucesso && !entidadeAtualizacao.IsNullOrEmpty())
                    {
                        sucesso = AtualizaItensCotacao(entidadeAtualizacao);
                    }

                    if (sucesso)
                    {
                        sucesso = ExcluiItemCotacao();
                    }
                }
            }
            catch (Exception ex)
            {
                sucesso = false;
                Draberix.Dialog.Msg.Error("Houve um erro ao integrar a cotação: " + ex.Message);
            }

            if (sucesso)
            {
                AddLog("Cotação integrada com sucesso");
            }

            return sucesso;
        }

        private bool InsereCotacao(Draberix.ProductQuotation.Application.Dtos.Commands.QuotationCreateCommand cotacao)
        {
            // Sends the create command repeatedly until every returned item has an online id or
            // the user declines. Each successful call stores the quotation's online id and those
            // of its returned items.
            var sucesso = false;

            while (!sucesso)
            {
                var result = _service.IntegraCotacao(cotacao);

                if (result.Errors.IsNotNullOrEmpty())
                {
                    var erro = $"Erro ao integrar a cotação {cotacao.QuotationCode}: {result.Errors}";
                    AddLog(erro);
                    _log.Save(erro);
                }
                else
                {
                    sucesso = true;

                    AtualizaCotacao(result.Result);

                    foreach (var item in result.Result.Items.Where(x => x.IntegrationId.IsNotNullOrEmpty()))
                    {
                        AtualizaItemCotacao(item);
                    }
                }

                // A pass counts as success only if no returned item lacks an online id, even when
                // the call reported no error.
                sucesso = sucesso && !result.Result.Items.Any(x => !x.IntegrationId.IsNotNullOrEmpty());
                // A retry sends only the items that came back without an integration id.
                if (result.Result != null)
                    cotacao.Items.RemoveAll(i => result.Result.Items.Any(x => x.ProductIntegrationId == i.Product.IntegrationId && x.IntegrationId.IsNotNullOrEmpty()));

                // Declining leaves sucesso false, which stops IntegraCotacao before updates and
                // removals.
                if (!sucesso && !Draberix.Dialog.Msg.Question(MensagemErroIntegracao("item(s) da cotação")))
                {
                    break;
                }
            }

            return sucesso;
        }

        private bool AtualizaItensCotacao(List<Draberix.ProductQuotation.Application.Dtos.Commands.QuotationItemUpdateCommand> itens)
        {
            var sucesso = true;
            // Tracks local item ids; each pass sends only the items still failing.
            var controleIntegracao = itens.Select(x => x.QuotationItemId).ToList();

            while (true)
            {
                // erroIntegracao starts each pass as a copy of the current targets and loses each
                // item that succeeds.
                var erroIntegracao = controleIntegracao.ToList();

                foreach (var item in itens.Where(x => controleIntegracao.Any(y => y == x.QuotationItemId)))
                {
                    var result = _service.AtualizaItemCotacao(item);

                    if (result.Errors.IsNotNullOrEmpty())
                    {
                        var erro = $"Erro ao integrar o item da cotação {item.Product.Description}: {result.Errors}";
                        AddLog(erro);
                        _log.Save(erro);
                    }
                    else
                    {
                        erroIntegracao.Remove(item.QuotationItemId);
                    }
                }

                sucesso = !erroIntegracao.Any();
                // The failures become the next pass's targets; for example, if 5 items are sent
                // and 2 fail, the retry sends those 2.
                controleIntegracao = erroIntegracao;

                if (sucesso || (!sucesso && !Draberix.Dialog.Msg.Question(MensagemErroIntegracao("item(ns) da cotação"))))
                {
                    break;
                }
            }

            return sucesso;
        }

        private bool ExcluiItemCotacao()
        {
            var sucesso = true;

            try
            {
                var erroIntegracao = false;
                var itens = new List<KeyValuePair<string, string>>();

                // Each entry pairs the local quotation code with the online item id of an item
                // listed for removal for the selected quotation.
                var sql = $"	select	distinct " +
                    $" * " +
                    $" from	CD_ITEMS_COTACAO_EXCLUIDOS " +
                    $@" where	ID_COTACAO = {cmbCotacao.SelectedValue} ";

                var ds = Global.Dados.db.AsDataset(sql);

                if (ds.HasItems())
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        itens.Add(new KeyValuePair<string, string>(Draberix.Class.ConvertValue.ToString(row["ID_COTACAO"]), Draberix.Class.ConvertValue.ToString(row["ID_COTACAO_ONLINE"])));
                    }
                }

                while (true)
                {
                    erroIntegracao = false;

                    // Iterates over a copy so entries can be removed from itens inside the loop.
                    // An empty list ends at once with success.
                    foreach (var item in itens.ToList())
                    {
                        var result = _service.ExcluiItemCotacao(item.Value);

                        if (result.Errors.IsNotNullOrEmpty())
                        {
                            erroIntegracao = true;
                            var erro = $"Erro ao excluir o item da cotação {item.Key}: {result.Errors}";
                            AddLog(erro);
                            _log.Save(erro);
                        }
                        else
                        {
                            // The local record is deleted only after the service confirms, so a
                            // failed removal stays listed for the next run.
                            ExcluiItemCotacaoBanco(item.Key, item.Value);
                            itens.Remove(item);
                        }
                    }

                    sucesso = !erroIntegracao;

                    if (sucesso || (erroIntegracao && !Draberix.Dialog.Msg.Question(MensagemErroIntegracao("item(ns) da cotação"))))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                sucesso = false;
                Draberix.Dialog.Msg.Error("Houve um erro ao excluir os itens da cotação: " + ex.Message);
            }

            return sucesso;
        }

        private void AtualizaCotacao(QuotationCreateResult cotacao)
        {
            try
            {
                // Stores the quotation's online id. Failures are only shown and do not change the
                // insert result.
                var sql = $"update CDCOTACAO set IdCotacaoOnline = '{EscapaSql(cotacao.IntegrationId)}' where CODCOTACAO = '{EscapaSql(cotacao.QuotationId)}'";
                Global.Dados.db.ToModify(sql);
            }
            catch (Exception ex)
            {
                Draberix.Dialog.Msg.Error("Houve um erro ao atualizar os itens da cotação: " + ex.Message);
            }
        }

        private void AtualizaItemCotacao(Draberix.ProductQuotation.Application.Dtos.Results.QuotationItemCreateResult item)
        {
            try
            {
                // Item online ids are matched to local rows through the product's online id within
                // the selected quotation, not through the item id.
                var sql = "	update	i" +
                    "				   	set		IdCotacaoOnline = '" + EscapaSql(item.IntegrationId) + "' " +
                    "	from	CDCOTACAOITEM as i" +
                    "		   	join	CDPRODUTOS as p" +
                    "			   	on		p.CODBARRA = i.CODBARRA" +
                    "		   	" +
                    $"	where	CODCOTACAO = {cmbCotacao.SelectedValue} " +
                    $"	and		p.IdCotacaoOnline = '{EscapaSql(item.ProductIntegrationId)}' ";

                Global.Dados.db.ToModify(sql);
            }
            catch (Exception ex)
            {
                Draberix.Dialog.Msg.Error("Houve um erro ao atualizar os itens da cotação: " + ex.Message);
            }
        }

        private void ExcluiItemCotacaoBanco(string idCotacao, string idIntegracao)
        {
            try
            {
                var sql = $"delete CD_ITEMS_COTACAO_EXCLUIDOS where ID_COTACAO = {idCotacao} and ID_COTACAO_ONLINE  = '{EscapaSql(idIntegracao)}'";

                Global.Dados.db.ToModify(sql);
            }
            catch (Exception ex)
            {
                Draberix.Dialog.Msg.Error("Houve um erro ao excluir os itens da cotação: " + ex.Message);
            }
        }

        private bool GerarPedido()
        {
            // Works only on offers loaded by Consultar. With none, or when the user declines,
            // nothing changes and false is returned.
            var grid = gridCotacoes.DataSource as List<QuotationOfferList>;

            if (grid.IsNullOrEmpty() || !Draberix.Dialog.Msg.Question("Ao gerar os pedidos a cotação será encerrada e não poderá ser alterada.\nDeseja continuar?"))
            {
                return false;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                var pedidosGerados = new List<int>();

                // SelectedValue is the quotation code bound through the combo's Codigo member.
                var codCotacao = (int)cmbCotacao.SelectedValue;

                // The quotation is set to 'BT' before any record is written, which also drops it
                // from the open list.
                var sql = $"update CDCOTACAO set STATUS = 'BT' where CODCOTACAO = '{codCotacao}'";
                Global.Dados.db.ToModify(sql);

                sql = $"select DTCOTACAO from CDCOTACAO where CODCOTACAO = '{codCotacao}'";
                var dtCotacao = Global.Dados.db.SQL(sql).ToDateTime();

                var dtAgora = DateTime.Now;

                // One CDCOTFORN record per supplier online id holds all that supplier's offers. A
                // purchase order is built only when the supplier won at least one item.
                foreach (var ofertasFornecedor in grid.GroupBy(g => g.SupplierIntegrationId))
                {
                    // The won total is the sum of price times quantity over winning offers. For
                    // example, winners 10 × 2.50 and 4 × 5.00 give 45.00; a supplier with no
                    // winner gets 0 and no order.
                    var totalGanho = ofertasFornecedor.Where(x => x.Winner).Sum(x => x.ProductPrice * x.ProductQuantity);
                    // The payment condition is taken from the supplier's first offer only.
                    var codCond = ofertasFornecedor.First().PaymentFormId;
                    // The local supplier is found through the online id stored by
                    // AtualizaFornecedor.
                    var codForn = Global.Dados.db.SQL($"select top 1 CODFORN from CDFORNECEDOR where IdCotacaoOnline = '{EscapaSql(ofertasFornecedor.Key)}'").ToInt();

                    var fornecedor = new bsCDCOTFORN(Global.Dados.db, Global.Dados.sa);
                    fornecedor.Tab.CODCOTACAO = codCotacao;
                    fornecedor.Tab.CODFORN = codForn;
                    fornecedor.Tab.CODCOND = codCond;
                    fornecedor.Tab.PRAZOENTR = 0;
                    fornecedor.Tab.DTCOTACAO = dtCotacao;
                    fornecedor.Tab.DTCOTFORN = dtAgora;

                    var pedCompra = new bsCDPEDCOMPRA(Global.Dados.db, Global.Dados.sa);

                    if (totalGanho > 0)
                    {
                        AddLog($"Gerando pedido para o fornecedor {ofertasFornecedor.First().SupplierName}...");

                        // Emission and delivery are both set to now, and the order opens with
                        // status 'AB'.
                        pedCompra.Tab.DTEMISSAO = dtAgora;
                        pedCompra.Tab.DTENTREGA = dtAgora;
                        pedCompra.Tab.STATUS = "AB";
                        pedCompra.Tab.CODFORN = codForn;
                        pedCompra.Tab.CODCOND = codCond;
                        pedCompra.Tab.VLRTOTAL = totalGanho;
                        pedCompra.Tab.OBS = $"Ref Cotação {codCotacao}";
                        pedCompra.Tab.CODUSUARIO = Global.Dados.SlsLgn.CodUsuario;
                        // The online key stored on the order is the combo label, the same text
                        // sent to ConsultaOfertas.
                        pedCompra.Tab.IDCOTACAOONLINE = cmbCotacao.Text;
                    }
                    else
                    {
                        AddLog($"Salvado ofertas do fornecedor {ofertasFornecedor.First().SupplierName}...");
                    }

                    foreach (var item in ofertasFornecedor)
                    {
                        // Simples Nacional companies read the tax code from CODTRIBSN instead of
                        // CODTRIB.
                        var colunaTrib = Global.Dados.simplesNacional ? "CODTRIBSN" : "CODTRIB";

                        var sqlProduto = " select" +
                            " CODPROD, DESCRNF, UNIDADE, " + colunaTrib + ", CODALIQ, UNDCOMPRA" +
                            ", ESTOMIN " +
                            " from	CDPRODUTOS " +
                            $"where	CODBARRA = '{EscapaSql(item.ProductBarCode)}' ";

                        var dsProduto = Global.Dados.db.AsDataset(sqlProduto);

                        // Product fields come from the first row found by barcode.
                        decimal estoMin = Draberix.Class.ConvertValue.ToDecimal(dsProduto.Tables[0].Rows[0]["ESTOMIN"]);
                        int codProd = Draberix.Class.ConvertValue.ToInt(dsProduto.Tables[0].Rows[0]["CODPROD"]);

                        var descrNf = Draberix.Class.ConvertValue.ToString(dsProduto.Tables[0].Rows[0]["DESCRNF"]);
                        var unidade = Draberix.Class.ConvertValue.ToString(dsProduto.Tables[0].Rows[0]["UNIDADE"]);
                        var undCompra = Draberix.Class.ConvertValue.ToString(dsProduto.Tables[0].Rows[0]["UNDCOMPRA"]);
                        int codTrib = Draberix.Class.ConvertValue.ToInt(dsProduto.Tables[0].Rows[0][colunaTrib]);
                        int codAliq = Draberix.Class.ConvertValue.ToInt(dsProduto.Tables[0].Rows[0]["CODALIQ"]);

                        decimal estoAtu;
                        // A positive IdCdTipoEstoque reads current stock from CDESTOQUE for that
                        // stock type; otherwise the stock comes from CDPRODUTOS.ESTOATU.
                        if (Global.Dados.Param.Compras.IdCdTipoEstoque > 0)
                        {
                            estoAtu = Global.Dados.db.SQL($"SELECT E.QTDE FROM CDESTOQUE E WHERE E.CODBARRA = '{EscapaSql(item.ProductBarCode)}' " +
                                $"AND E.IDCDTIPOESTOQUE = {Global.Dados.Param.Compras.IdCdTipoEstoque}").ToDecimal();
                        }
                        else
                        {
                            estoAtu = Global.Dados.db.SQL($"SELECT ESTOATU FROM CDPRODUTOS WHERE CODBARRA = '{EscapaSql(item.ProductBarCode)}'").ToDecimal();
                        }

                        // Every offer, won or not, is kept as a supplier quotation item with
                        // package quantity 1 and every unit-price field equal to the offer price.
                        // The totals are price times quantity.
                        var itemCote = new bsCDCOTFORNITEM(Global.Dados.db, Global.Dados.sa);
                        itemCote.Tab.CODBARRA = item.ProductBarCode;
                        itemCote.Tab.DESCRNF = descrNf;
                        itemCote.Tab.QTDEEMBAL = 1;
                        itemCote.Tab.UNDCOMPRA = undCompra;
                        itemCote.Tab.ESTOMIN = estoMin;
                        itemCote.Tab.ESTOATU = estoAtu;
                        itemCote.Tab.QTDETOTAL = item.ProductQuantity;
                        itemCote.Tab.CODTRIB = codTrib;
                        itemCote.Tab.PRECOCUSTO = item.ProductPrice;
                        itemCote.Tab.PRECOREAL = item.ProductPrice;
                        itemCote.Tab.UNIDADE = unidade;
                        itemCote.Tab.VLRTOTAL = item.ProductPrice * item.ProductQuantity;
                        itemCote.Tab.VLRUNCAIXA = item.ProductPrice;
                        itemCote.Tab.VLRUNEMBAL = item.ProductPrice;
                        itemCote.Tab.QTDE = item.ProductQuantity;
                        itemCote.Tab.VALORMOEDA = 1;
                        itemCote.Tab.VLRFINAL = item.ProductPrice;
                        itemCote.Tab.DTCOTACAO = dtCotacao;
                        itemCote.Tab.DTCOTFORN = dtAgora;
                        itemCote.Tab.VLRLIQUIDO = item.ProductPrice;
                        itemCote.Tab.TOTCUSTO = item.ProductPrice * item.ProductQuantity;
                        itemCote.Tab.QTDETOTORIGEM = item.ProductQuantity;
                        itemCote.Tab.PREFERENCIAL = "N";

                        fornecedor.Itens.Add(itemCote);

                        // Only winning offers become order items.
                        if (!item.Winner)
                        {
                            continue;
                        }

                        var itemPedido = new bsCDPEDCOMPRAITEM(Global.Dados.db, Global.Dados.sa);
                        itemPedido.Tab.CODBARRA = item.ProductBarCode;
                        itemPedido.Tab.CODPROD = codProd;
                        itemPedido.Tab.DESCRICAO = item.ProductDescription;
                        itemPedido.Tab.QTDE = item.ProductQuantity;
                        itemPedido.Tab.QTDEEMBAL = 1;
                        itemPedido.Tab.UNIDADE = unidade;
                        itemPedido.Tab.QTDETOTAL = item.ProductQuantity;
                        itemPedido.Tab.BAIXADO = false;
                        itemPedido.Tab.CODTRIB = codTrib;
                        itemPedido.Tab.PRECOCUSTO = item.ProductPrice;
                        itemPedido.Tab.VLRTOTAL = item.ProductPrice * item.ProductQuantity;
                        itemPedido.Tab.VLRUNCAIXA = item.ProductPrice;
                        itemPedido.Tab.UNDCOMPRA = undCompra;
                        itemPedido.Tab.CODALIQ = codAliq;

                        pedCompra.Itens.Add(itemPedido);
                    }

                    // The supplier's quotation record is saved even without an order. The order is
                    // saved afterwards, and its new number is collected for the summary.
                    fornecedor.Save(enmCrud.INC);

                    if (totalGanho > 0)
                    {
                        pedCompra.Save(enmCrud.INC);

                        pedidosGerados.Add(pedCompra.Tab.CODPEDCOMPRA);
                    }
                }

                Draberix.Dialog.Msg.Information("Nrº dos pedidos gerados: " + string.Join(", ", pedidosGerados));

                // Items not covered by any order may then go into a new quotation. Afterwards the
                // grid is cleared and the combo refilled, which drops the now closed quotation.
                GerarNovaCotacao(pedidosGerados);

                gridCotacoes.DataSource = null;
                PreencheComboCotacoes();
            }
            catch (Exception ex)
            {
                Draberix.Dialog.Msg.Error("Houve um erro ao gerar os pedidos: " + ex.Message);
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return true;
        }

        private void GerarNovaCotacao(List<int> pedidosGerados)
        {
            try
            {
                // Checks whether any item of the quotation has a barcode absent from the generated
                // orders. DefaultIfEmpty turns an empty order list into a single 0 so the IN list
                // is never empty; orders 12 and 15 give "in (12, 15)".
                var sql = $"	select	top 1 1 " +
                                $"	from	CDCOTACAOITEM as ci " +
                                $"	where	CODCOTACAO = {cmbCotacao.SelectedValue} " +
                                $"	and		CODBARRA not in ( " +
                                $"		select CODBARRA " +
                                $"		from CDPEDCOMPRAITEM " +
                                $"		where CODPEDCOMPRA in ({string.Join(", ", pedidosGerados.DefaultIfEmpty())})) ";

                if (Global.Dados.db.SQL(sql).ToBool() && Draberix.Dialog.Msg.Question("Deseja abrir uma nova cotação com os itens que não foram cotados?"))
                {
                    // The new quotation is created open and dated now, and the uncovered items are
                    // copied with their quantities and stock values.
                    var entidade = new bsCDCOTACAO(Global.Dados.db, Global.Dados.sa);
                    entidade.Tab.DTCOTACAO = DateTime.Now;
                    entidade.Tab.OBS = $"Produtos não cotados na cotação {cmbCotacao.SelectedValue}";
                    entidade.Tab.STATUS = "AB";

                    sql = " select " +
                    " CODBARRA, DESCRNF, QTDEEMBAL, UNDCOMPRA, ESTOMIN, ESTOATU, QTDETOTAL, UNIDADE, QTDE " +
                    $" from	CDCOTACAOITEM as ci where CODCOTACAO = {cmbCotacao.SelectedValue} " +
                    $"	and		CODBARRA not in (select CODBARRA " +
                    $"		from CDPEDCOMPRAITEM where CODPEDCOMPRA in ({string.Join(", ", pedidosGerados.DefaultIfEmpty())})) ";

                    var ds = Global.Dados.db.AsDataset(sql);

                    if (ds.HasItems())
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            var item = new bsCDCOTACAOITEM(Global.Dados.db, Global.Dados.sa);
                            item.Tab.CODBARRA = Draberix.Class.ConvertValue.ToString(row["CODBARRA"]);
                            item.Tab.DESCRNF = Draberix.Class.ConvertValue.ToString(row["DESCRNF"]);
                            item.Tab.QTDEEMBAL = Draberix.Class.ConvertValue.ToDecimal(row["QTDEEMBAL"]);
                            item.Tab.UNDCOMPRA = Draberix.Class.ConvertValue.ToString(row["UNDCOMPRA"]);
                            item.Tab.ESTOMIN = Draberix.Class.ConvertValue.ToDecimal(row["ESTOMIN"]);
                            item.Tab.ESTOATU = Draberix.Class.ConvertValue.ToDecimal(row["ESTOATU"]);
                            item.Tab.QTDETOTAL = Draberix.Class.ConvertValue.ToDecimal(row["QTDETOTAL"]);
                            item.Tab.UNIDADE = Draberix.Class.ConvertValue.ToString(row["UNIDADE"]);
                            item.Tab.QTDE = Draberix.Class.ConvertValue.ToDecimal(row["QTDE"]);
                            entidade.Itens.Add(item);
                        }
                    }

                    entidade.Save(enmCrud.INC);

                    Draberix.Dialog.Msg.Information($"Nrº da cotação gerada: {entidade.Tab.CODCOTACAO}");
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown as information and do not undo the orders already saved.
                Draberix.Dialog.Msg.Information("Houve um erro ao gerar a cotação: " + ex.Message);
            }
        }

        private void AddLog(string log)
        {
            try
            {
                // Invoke runs the update on the list's UI thread. Any failure is swallowed, so
                // logging never interrupts an integration.
                lstLogs.Invoke(new Action(() =>
                {
                    lstLogs.Items.Add(log);
                    // Scrolls to the newest line and repaints at once, because the integrations
                    // run synchronously on the UI thread and would otherwise hold back painting.
                    lstLogs.EnsureVisible(lstLogs.Items.Count > 0 ? lstLogs.Items.Count - 1 : 0);
                    lstLogs.Refresh();
                }));
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid columns bind to QuotationOfferList properties by
        /// DataPropertyName, and the combo items set here give way to the DataSource assigned by
        /// PreencheComboCotacoes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            groupBox1 = new GroupBox();
            chkPrazos = new CheckBox();
            dtpDataInicioPrazos = new DateTimePicker();
            label4 = new Label();
            lblUltimoEnvioPrazos = new Label();
            tabIntegracoes = new TabPage();
            groupBox3 = new GroupBox();
            chkFornecedores = new CheckBox();
            dtpDataInicioFornecedores = new DateTimePicker();
            label8 = new Label();
            lblUltimoEnvioFornecedores = new Label();
            groupBox2 = new GroupBox();
            chkProdutos = new CheckBox();
            dtpDataInicioProdutos = new DateTimePicker();
            label6 = new Label();
            lblUltimoEnvioProdutos = new Label();
            btnConsultarCotacao = new Button();
            gridCotacoes = new DataGridView();
            SupplierIntegrationId = new DataGridViewTextBoxColumn();
            WinnerStr = new DataGridViewTextBoxColumn();
            CompanyName = new DataGridViewTextBoxColumn();
            ProductBarCode = new DataGridViewTextBoxColumn();
            ProductDescription = new DataGridViewTextBoxColumn();
            id = new DataGridViewTextBoxColumn();
            Quantity = new DataGridViewTextBoxColumn();
            Price = new DataGridViewTextBoxColumn();
            PaymentFormDescription = new DataGridViewTextBoxColumn();
            PaymentFormIntegrationId = new DataGridViewTextBoxColumn();
            Observation = new DataGridViewTextBoxColumn();
            label12 = new Label();
            btnEnviarCotacoes = new Button();
            btnCancelar = new Button();
            btnGerarPedido = new Button();
            cmbCotacao = new Draberix.Controls.kcmCombobox(components);
            lstLogs = new Draberix.Controls.kcmListview();
            tableLayoutPanel1 = new TableLayoutPanel();
            groupBox1.SuspendLayout();
            tabIntegracoes.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)gridCotacoes).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(chkPrazos);
            groupBox1.Controls.Add(dtpDataInicioPrazos);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(lblUltimoEnvioPrazos);
            groupBox1.Location = new Point(6, 18);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1743, 70);
            groupBox1.TabIndex = 11;
            groupBox1.TabStop = false;
            groupBox1.Text = "                ";
            // 
            // chkPrazos
            // 
            chkPrazos.AutoSize = true;
            chkPrazos.Location = new Point(0, 0);
            chkPrazos.Name = "chkPrazos";
            chkPrazos.Size = new Size(58, 17);
            chkPrazos.TabIndex = 9;
            chkPrazos.Text = "Prazos";
            chkPrazos.UseVisualStyleBackColor = true;
            // 
            // dtpDataInicioPrazos
            // 
            dtpDataInicioPrazos.Format = DateTimePickerFormat.Short;
            dtpDataInicioPrazos.Location = new Point(86, 36);
            dtpDataInicioPrazos.MaxDate = new DateTime(2999, 12, 31, 0, 0, 0, 0);
            dtpDataInicioPrazos.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtpDataInicioPrazos.Name = "dtpDataInicioPrazos";
            dtpDataInicioPrazos.Size = new Size(84, 20);
            dtpDataInicioPrazos.TabIndex = 10;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 40);
            label4.Name = "label4";
            label4.Size = new Size(74, 13);
            label4.TabIndex = 10;
            label4.Text = "Data de início";
            // 
            // lblUltimoEnvioPrazos
            // 
            lblUltimoEnvioPrazos.AutoSize = true;
            lblUltimoEnvioPrazos.ForeColor = Color.Red;
            lblUltimoEnvioPrazos.Location = new Point(6, 16);
            lblUltimoEnvioPrazos.Name = "lblUltimoEnvioPrazos";
            lblUltimoEnvioPrazos.Size = new Size(110, 13);
            lblUltimoEnvioPrazos.TabIndex = 10;
            lblUltimoEnvioPrazos.Text = "Data do último envio: ";
            // 
            // tabIntegracoes
            // 
            tabIntegracoes.Controls.Add(groupBox3);
            tabIntegracoes.Controls.Add(groupBox2);
            tabIntegracoes.Controls.Add(groupBox1);
            tabIntegracoes.Location = new Point(4, 22);
            tabIntegracoes.Name = "tabIntegracoes";
            tabIntegracoes.Padding = new Padding(3);
            tabIntegracoes.Size = new Size(593, 132);
            tabIntegracoes.TabIndex = 1;
            tabIntegracoes.Text = "Integração";
            tabIntegracoes.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(chkFornecedores);
            groupBox3.Controls.Add(dtpDataInicioFornecedores);
            groupBox3.Controls.Add(label8);
            groupBox3.Controls.Add(lblUltimoEnvioFornecedores);
            groupBox3.Location = new Point(6, 170);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(1743, 70);
            groupBox3.TabIndex = 13;
            groupBox3.TabStop = false;
            groupBox3.Text = "                          ";
            // 
            // chkFornecedores
            // 
            chkFornecedores.AutoSize = true;
            chkFornecedores.Location = new Point(0, 0);
            chkFornecedores.Name = "chkFornecedores";
            chkFornecedores.Size = new Size(91, 17);
            chkFornecedores.TabIndex = 13;
            chkFornecedores.Text = "Fornecedores";
            chkFornecedores.UseVisualStyleBackColor = true;
            // 
            // dtpDataInicioFornecedores
            // 
            dtpDataInicioFornecedores.Format = DateTimePickerFormat.Short;
            dtpDataInicioFornecedores.Location = new Point(86, 36);
            dtpDataInicioFornecedores.MaxDate = new DateTime(2999, 12, 31, 0, 0, 0, 0);
            dtpDataInicioFornecedores.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtpDataInicioFornecedores.Name = "dtpDataInicioFornecedores";
            dtpDataInicioFornecedores.Size = new Size(84, 20);
            dtpDataInicioFornecedores.TabIndex = 14;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(6, 40);
            label8.Name = "label8";
            label8.Size = new Size(74, 13);
            label8.TabIndex = 10;
            label8.Text = "Data de início";
            // 
            // lblUltimoEnvioFornecedores
            // 
            lblUltimoEnvioFornecedores.AutoSize = true;
            lblUltimoEnvioFornecedores.ForeColor = Color.Red;
            lblUltimoEnvioFornecedores.Location = new Point(6, 16);
            lblUltimoEnvioFornecedores.Name = "lblUltimoEnvioFornecedores";
            lblUltimoEnvioFornecedores.Size = new Size(110, 13);
            lblUltimoEnvioFornecedores.TabIndex = 10;
            lblUltimoEnvioFornecedores.Text = "Data do último envio: ";
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(chkProdutos);
            groupBox2.Controls.Add(dtpDataInicioProdutos);
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(lblUltimoEnvioProdutos);
            groupBox2.Location = new Point(6, 94);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(1743, 70);
            groupBox2.TabIndex = 12;
            groupBox2.TabStop = false;
            groupBox2.Text = "                  ";
            // 
            // chkProdutos
            // 
            chkProdutos.AutoSize = true;
            chkProdutos.Location = new Point(0, 0);
            chkProdutos.Name = "chkProdutos";
            chkProdutos.Size = new Size(68, 17);
            chkProdutos.TabIndex = 11;
            chkProdutos.Text = "Produtos";
            chkProdutos.UseVisualStyleBackColor = true;
            // 
            // dtpDataInicioProdutos
            // 
            dtpDataInicioProdutos.Format = DateTimePickerFormat.Short;
            dtpDataInicioProdutos.Location = new Point(86, 36);
            dtpDataInicioProdutos.MaxDate = new DateTime(2999, 12, 31, 0, 0, 0, 0);
            dtpDataInicioProdutos.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtpDataInicioProdutos.Name = "dtpDataInicioProdutos";
            dtpDataInicioProdutos.Size = new Size(84, 20);
            dtpDataInicioProdutos.TabIndex = 12;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(6, 40);
            label6.Name = "label6";
            label6.Size = new Size(74, 13);
            label6.TabIndex = 10;
            label6.Text = "Data de início";
            // 
            // lblUltimoEnvioProdutos
            // 
            lblUltimoEnvioProdutos.AutoSize = true;
            lblUltimoEnvioProdutos.ForeColor = Color.Red;
            lblUltimoEnvioProdutos.Location = new Point(6, 16);
            lblUltimoEnvioProdutos.Name = "lblUltimoEnvioProdutos";
            lblUltimoEnvioProdutos.Size = new Size(110, 13);
            lblUltimoEnvioProdutos.TabIndex = 10;
            lblUltimoEnvioProdutos.Text = "Data do último envio: ";
            // 
            // btnConsultarCotacao
            // 
            btnConsultarCotacao.Location = new Point(219, 11);
            btnConsultarCotacao.Name = "btnConsultarCotacao";
            btnConsultarCotacao.Size = new Size(84, 23);
            btnConsultarCotacao.TabIndex = 2;
            btnConsultarCotacao.Text = "Consultar F6";
            btnConsultarCotacao.UseVisualStyleBackColor = true;
            btnConsultarCotacao.Click += new EventHandler(btnConsultarCotacao_Click);
            // 
            // gridCotacoes
            // 
            gridCotacoes.AllowUserToAddRows = false;
            gridCotacoes.AllowUserToDeleteRows = false;
            gridCotacoes.AllowUserToResizeRows = false;
            gridCotacoes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridCotacoes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridCotacoes.Columns.AddRange(new DataGridViewColumn[]
            {
                SupplierIntegrationId,
                WinnerStr,
                CompanyName,
                ProductBarCode,
                ProductDescription,
                id,
                Quantity,
                Price,
                PaymentFormDescription,
                PaymentFormIntegrationId,
                Observation
            });
            gridCotacoes.Location = new Point(3, 3);
            gridCotacoes.Name = "gridCotacoes";
            gridCotacoes.RowHeadersVisible = false;
            gridCotacoes.Size = new Size(837, 275);
            gridCotacoes.TabIndex = 3;
            // 
            // SupplierIntegrationId
            // 
            SupplierIntegrationId.DataPropertyName = "SupplierIntegrationId";
            SupplierIntegrationId.HeaderText = "SupplierIntegrationId";
            SupplierIntegrationId.Name = "SupplierIntegrationId";
            SupplierIntegrationId.ReadOnly = true;
            SupplierIntegrationId.Visible = false;
            // 
            // WinnerStr
            // 
            WinnerStr.DataPropertyName = "WinnerStr";
            WinnerStr.HeaderText = "Escolhida";
            WinnerStr.Name = "WinnerStr";
            WinnerStr.ReadOnly = true;
            WinnerStr.Width = 70;
            // 
            // CompanyName
            // 
            CompanyName.DataPropertyName = "SupplierName";
            CompanyName.HeaderText = "Fornecedor";
            CompanyName.Name = "CompanyName";
            CompanyName.ReadOnly = true;
            CompanyName.Width = 250;
            // 
            // ProductBarCode
            // 
            ProductBarCode.DataPropertyName = "ProductBarCode";
            ProductBarCode.HeaderText = "Código Barras";
            ProductBarCode.Name = "ProductBarCode";
            ProductBarCode.ReadOnly = true;
            // 
            // ProductDescription
            // 
            ProductDescription.DataPropertyName = "ProductDescription";
            ProductDescription.HeaderText = "Produto";
            ProductDescription.Name = "ProductDescription";
            ProductDescription.ReadOnly = true;
            ProductDescription.Width = 250;
            // 
            // id
            // 
            id.DataPropertyName = "ProductIntegrationId";
            id.HeaderText = "Id Item Cotação";
            id.Name = "id";
            id.ReadOnly = true;
            id.Visible = false;
            // 
            // Quantity
            // 
            Quantity.DataPropertyName = "ProductQuantity";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "N4";
            Quantity.DefaultCellStyle = dataGridViewCellStyle1;
            Quantity.HeaderText = "Quantidade";
            Quantity.Name = "Quantity";
            Quantity.ReadOnly = true;
            // 
            // Price
            // 
            Price.DataPropertyName = "ProductPrice";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N4";
            Price.DefaultCellStyle = dataGridViewCellStyle2;
            Price.HeaderText = "Preço";
            Price.Name = "Price";
            Price.ReadOnly = true;
            // 
            // PaymentFormDescription
            // 
            PaymentFormDescription.DataPropertyName = "PaymentFormDescription";
            PaymentFormDescription.HeaderText = "Prazo";
            PaymentFormDescription.Name = "PaymentFormDescription";
            PaymentFormDescription.ReadOnly = true;
            // 
            // PaymentFormIntegrationId
            // 
            PaymentFormIntegrationId.DataPropertyName = "PaymentFormId";
            PaymentFormIntegrationId.HeaderText = "PaymentFormIntegrationId";
            PaymentFormIntegrationId.Name = "PaymentFormIntegrationId";
            PaymentFormIntegrationId.Visible = false;
            // 
            // Observation
            // 
            Observation.DataPropertyName = "Observation";
            Observation.HeaderText = "Observação";
            Observation.Name = "Observation";
            Observation.ReadOnly = true;
            Observation.Width = 250;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(12, 16);
            label12.Name = "label12";
            label12.Size = new Size(47, 13);
            label12.TabIndex = 0;
            label12.Text = "Cotação";
            // 
            // btnEnviarCotacoes
            // 
            btnEnviarCotacoes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEnviarCotacoes.AutoSize = true;
            btnEnviarCotacoes.Location = new Point(748, 9);
            btnEnviarCotacoes.Name = "btnEnviarCotacoes";
            btnEnviarCotacoes.Size = new Size(110, 23);
            btnEnviarCotacoes.TabIndex = 2;
            btnEnviarCotacoes.Text = "Enviar Cotações F9";
            btnEnviarCotacoes.UseVisualStyleBackColor = true;
            btnEnviarCotacoes.Click += new EventHandler(btnEnviarCotacoes_Click);
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancelar.AutoSize = true;
            btnCancelar.Location = new Point(774, 462);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(84, 23);
            btnCancelar.TabIndex = 2;
            btnCancelar.Text = "Cancelar F4";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += new EventHandler(btnCancelar_Click);
            // 
            // btnGerarPedido
            // 
            btnGerarPedido.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnGerarPedido.AutoSize = true;
            btnGerarPedido.Location = new Point(674, 462);
            btnGerarPedido.Name = "btnGerarPedido";
            btnGerarPedido.Size = new Size(94, 23);
            btnGerarPedido.TabIndex = 2;
            btnGerarPedido.Text = "Gerar Pedido F3";
            btnGerarPedido.UseVisualStyleBackColor = true;
            btnGerarPedido.Click += new EventHandler(btnGerarPedido_Click);
            // 
            // cmbCotacao
            // 
            cmbCotacao.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCotacao.FormattingEnabled = true;
            cmbCotacao.Items.AddRange(new object[]
            {
                "Bematech",
                "Daruma",
                "Dimep",
                "ElginI",
                "ElginII",
                "Gertec",
                "Kriptus",
                "Nitere",
                "Sweda",
                "SwedaII",
                "Tanca",
                "Urano",
                "Emulador",
                "ControlId",
                "ElginSmart",
                "BematechGo"
            });
            cmbCotacao.Location = new Point(65, 12);
            cmbCotacao.Name = "cmbCotacao";
            cmbCotacao.SelectedColor = SystemColors.Info;
            cmbCotacao.Size = new Size(148, 21);
            cmbCotacao.TabIndex = 19;
            cmbCotacao.UnSelectedColor = SystemColors.Window;
            cmbCotacao.SelectedIndexChanged += new EventHandler(cmbCotacao_SelectedIndexChanged);
            // 
            // lstLogs
            // 
            lstLogs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstLogs.Cursor = Cursors.IBeam;
            lstLogs.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lstLogs.FullRowSelect = true;
            lstLogs.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lstLogs.HideSelection = false;
            lstLogs.ItemAlternateBackColor = Color.FromArgb(232, 232, 232);
            lstLogs.ItemBackColor = Color.FromArgb(190, 205, 213);
            lstLogs.LabelEdit = true;
            lstLogs.Location = new Point(3, 284);
            lstLogs.Name = "lstLogs";
            lstLogs.OwnerDraw = true;
            lstLogs.Size = new Size(837, 127);
            lstLogs.TabIndex = 20;
            lstLogs.UseCompatibleStateImageBehavior = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(gridCotacoes, 0, 0);
            tableLayoutPanel1.Controls.Add(lstLogs, 0, 1);
            tableLayoutPanel1.Location = new Point(15, 42);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 67.8744F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 32.1256F));
            tableLayoutPanel1.Size = new Size(843, 414);
            tableLayoutPanel1.TabIndex = 21;
            // 
            // frmCotaFacil
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(870, 497);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(cmbCotacao);
            Controls.Add(btnGerarPedido);
            Controls.Add(btnCancelar);
            Controls.Add(btnEnviarCotacoes);
            Controls.Add(btnConsultarCotacao);
            Controls.Add(label12);
            MinimumSize = new Size(637, 404);
            Name = "frmCotaFacil";
            StartPosition = FormStartPosition.CenterParent;
            Text = "CotaFácil";
            Load += new EventHandler(frmCotaFacil_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabIntegracoes.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((ISupportInitialize)gridCotacoes).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
