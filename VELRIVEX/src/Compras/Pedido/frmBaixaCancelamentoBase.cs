/*
 * A base form for entering a purchase order and confirming or cancelling it. The order code is
 * either typed into txtCodPedCompra (digits only) or picked from an AdvancedQuery dialog limited
 * to orders with status 'AB'. Leaving the box, pressing Enter or choosing from the dialog leads to
 * PesquisaPedido. The hook methods, including BaixaPedido, PesquisaPedido's loading and
 * RetornaSqlBotaoPesquisa, do nothing here, so loading and writing come from overrides. Loaded
 * items live in arrItens and are drawn by AtualizaItensList; F3 confirms and F4 closes after a
 * yes/no question.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Draberix.Dialog;
using Draberix.Forms;

namespace VELRIVEX.Compras.Pedido
{
	public class frmBaixaCancelamentoBase : System.Windows.Forms.Form
	{
		#region Declaração das variáveis
		public System.Windows.Forms.TextBox txtCodPedCompra;
		public System.Windows.Forms.Button btnPesqPedido;
		public System.Windows.Forms.Label lblObsPedido;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.GroupBox gbItens;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		public ListView lstItensPedido; 
		private System.Windows.Forms.Button btnConfirmar;
		private System.Windows.Forms.Button btnCancelar;
		
		/// <summary>
		/// Every entry must be a clsItensPedido, because AtualizaItensList casts each element in
		/// its foreach and any other type throws.
		/// </summary>
		public ArrayList arrItens = new ArrayList();
		/// <summary>
		/// Shown by the Closing handler; the form closes only when Msg.Question returns true, so F4
		/// and the Cancelar button also pass through it.
		/// </summary>
		public string strMensagemCancelamento = "Confirma sair da Baixa manual do pedido de compra?";
		private System.ComponentModel.Container components = null;
		#endregion

		#region Construtor, Destrutor, ProcessCmdKey
		public frmBaixaCancelamentoBase()
		{
			InitializeComponent();
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg,Keys keyData)
		{
			// WParam holds the virtual key code: F4 cancels and F3 confirms.
			// Returning true stops the key from reaching the focused control.
			if (msg.WParam.ToInt32() == (int)Keys.F4)
			{
				btnCancelar_Click(this, new EventArgs());
				return true;
			}
			else if (msg.WParam.ToInt32() == (int)Keys.F3)
			{
				btnConfirmar_Click(this, new EventArgs());
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Funções
		protected virtual void BaixaItens(int aCodPedido) {}
		protected virtual void BaixaPedido(int aCodPedido) {}
		protected virtual void CancelaPrevisoes(int aCodPedido) {}
 
		protected virtual void PesquisaItens(int aCodPedido) {}

		/// <summary>
		/// The base version loads nothing; it only moves focus to the first list row once arrItens
		/// already holds items.
		/// </summary>
		protected virtual void PesquisaPedido(int aCodPedido)
		{
			if (aCodPedido != 0)
			{
				if (arrItens.Count > 0)
				{
					// Selecting the list takes focus from the text box, which would fire Leave and
					// call this method again; unhooking Leave around the move stops that loop.
					txtCodPedCompra.Leave -= new EventHandler(this.txtCodPedCompra_Leave);
					txtCodPedCompra.BackColor = SystemColors.Window;
					lstItensPedido.Select();
					if (lstItensPedido.Items.Count > 0)
					{
						lstItensPedido.Items[0].Focused  = true;
						lstItensPedido.Items[0].Selected = true;
					}
					txtCodPedCompra.Leave += new EventHandler(this.txtCodPedCompra_Leave);
				}
			}
		}

		/// <summary>
		/// Rebuilds columns and rows from arrItens, running one description query per item by bar
		/// code.
		/// </summary>
		public void AtualizaItensList()
		{
			lstItensPedido.Items.Clear();
			lstItensPedido.Columns.Clear();
			
			lstItensPedido.Columns.Add("Cód. Barra",120, HorizontalAlignment.Left); 
			lstItensPedido.Columns.Add("Descrição", 450, HorizontalAlignment.Left); 
			
			int _Cont = 1;

			foreach (clsItensPedido _Linha in arrItens) 
			{
				string _Descricao = "";
				_Descricao = Global.Dados.db.SQL("SELECT DESCRICAO FROM CDPRODUTOS WHERE CODBARRA = " + Global.Dados.dbu.QuotedStr(_Linha.CodBarra)).ToString();
			
				ListViewItem itemm = new ListViewItem(_Linha.CodBarra);
				itemm.UseItemStyleForSubItems = false;
				itemm.SubItems.Add(_Descricao);

				// _Cont starts at 1, so row 1 gives remainder 1 and is painted light grey
				// (232,232,232), row 2 gives 0 and is painted blue-grey (190,205,213), and so on.
				double _resto = _Cont % 2;
				if (_resto < 0) { _resto *= -1; }

				if (_resto == 0)
				{
					for (int x = 0; x <= itemm.SubItems.Count - 1; x++)
					{
						itemm.SubItems[x].BackColor = Color.FromArgb(190, 205, 213);
						itemm.BackColor = Color.FromArgb(190, 205, 213);

						// Red for status "N" and blue for any other status, matching the red
						// "Aberto" and blue "Baixado" legend boxes.
						if (_Linha.Status == "N")
						{ itemm.SubItems[x].ForeColor = Color.Red; }
						else
						{ itemm.SubItems[x].ForeColor = Color.Blue; }
					}
				}
				else
				{
					for (int x = 0; x <= itemm.SubItems.Count - 1; x++)
					{
						itemm.SubItems[x].BackColor = Color.FromArgb(232, 232, 232);
						itemm.BackColor = Color.FromArgb(232, 232, 232);

						if (_Linha.Status == "N")
						{ itemm.SubItems[x].ForeColor = Color.Red; }
						else
						{ itemm.SubItems[x].ForeColor = Color.Blue; }
					}
				}

				_Cont++;
				lstItensPedido.Items.Add (itemm);
			}
		}

		protected virtual string RetornaSqlBotaoPesquisa()
		{
			return "";
		}

		#endregion

		#region Eventos de Controles
		private void btnPesqPedido_Click(object sender, EventArgs e)
		{
			// -1 marks that the dialog was not confirmed, so nothing below runs.
			int _ID = -1;

			using (var _PesqPedido = new AdvancedQuery(Global.Dados.db,this.Name,"VELRIVEXFornecedor"))
			{
			_PesqPedido.Sql = this.RetornaSqlBotaoPesquisa();

			//passa o parametro aditional filter para filtrar no form advanced query
			_PesqPedido.AdditionalFilter = "P.STATUS = 'AB' ";


				_PesqPedido.AddColumn("Código", "P.CODPEDCOMPRA",      60, HorizontalAlignment.Right);
				_PesqPedido.AddColumn("Obs",    "P.OBS",              600);
			
				if (_PesqPedido.Confirmed())
				{
					this.Update();
					_ID = _PesqPedido.ID.ToInt();
				}
			}

			if (_ID != -1)
			{
				txtCodPedCompra.Text = _ID.ToString();
				// When called from the text box's Enter key, the search is not run here, because
				// selecting the list below makes the box fire Leave, which runs it.
				if (sender != txtCodPedCompra)
				{
					this.PesquisaPedido(txtCodPedCompra.Text.Trim().ToInt());
				}
				lstItensPedido.Select();
			}
		}

		private void btnCancelar_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void txtCodPedCompra_Enter(object sender, System.EventArgs e)
		{
			txtCodPedCompra.BackColor = SystemColors.Info;
			txtCodPedCompra.SelectAll();
		}

		private void txtCodPedCompra_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// A true result from FNC.SomenteNumero marks the key handled and discards it.
			e.Handled = FNC.SomenteNumero(e.KeyChar);
		}

		private void txtCodPedCompra_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Return )
			{
				if (txtCodPedCompra.Text.Trim() == "")
				{
					this.btnPesqPedido_Click(sender,new EventArgs());
				}
				else
				{
					// Tabbing out fires Leave, which runs the search for the typed code.
					SendKeys.Send ("{TAB}");
				}
			}
		}

		private void txtCodPedCompra_Leave(object sender, System.EventArgs e)
		{
			txtCodPedCompra.BackColor = SystemColors.Window;
			if (txtCodPedCompra.Text.Trim() != "")
			{
				this.PesquisaPedido(txtCodPedCompra.Text.Trim().ToInt());
			}
		}

		private void txtCodPedCompra_TextChanged(object sender, System.EventArgs e)
		{
			lblObsPedido.Text = "";
			// Any edit to the code drops the loaded items so the list never shows another order's
			// rows.
			if (arrItens.Count > 0)
			{
				arrItens.Clear();
				AtualizaItensList();
			}
		}

		private void frmBaixaManual_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !Msg.Question(strMensagemCancelamento);		
		}

		private void cbImportados_CheckedChanged(object sender, System.EventArgs e)
		{
			txtCodPedCompra.Select();	
		}

		private void btnConfirmar_Click(object sender, System.EventArgs e)
		{
			if (txtCodPedCompra.Text.Trim() != "")
			{
				// Clearing arrItens before blanking the text keeps TextChanged from redrawing.
				// lstItensPedido.Clear also removes the columns, which AtualizaItensList adds
				// back. DoEvents repaints the emptied form before the modal message.
				BaixaPedido(txtCodPedCompra.Text.Trim().ToInt());
				arrItens.Clear();
				lstItensPedido.Clear();
				lblObsPedido.Text = "";
				txtCodPedCompra.Text = "";
				this.Update();
				Application.DoEvents();
				Msg.Warning("Operação realizada com sucesso!");
				txtCodPedCompra.Select();
			}
		}

		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBaixaCancelamentoBase));
            this.Label1 = new System.Windows.Forms.Label();
            this.txtCodPedCompra = new System.Windows.Forms.TextBox();
            this.btnPesqPedido = new System.Windows.Forms.Button();
            this.lblObsPedido = new System.Windows.Forms.Label();
            this.gbItens = new System.Windows.Forms.GroupBox();
            this.lstItensPedido = new System.Windows.Forms.ListView();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.gbItens.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(8, 7);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(40, 13);
            this.Label1.TabIndex = 97;
            this.Label1.Text = "Pedido";
            // 
            // txtCodPedCompra
            // 
            this.txtCodPedCompra.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodPedCompra.Location = new System.Drawing.Point(8, 24);
            this.txtCodPedCompra.MaxLength = 5;
            this.txtCodPedCompra.Name = "txtCodPedCompra";
            this.txtCodPedCompra.Size = new System.Drawing.Size(37, 20);
            this.txtCodPedCompra.TabIndex = 94;
            this.txtCodPedCompra.Text = "";
            this.txtCodPedCompra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodPedCompra.Enter += new System.EventHandler(this.txtCodPedCompra_Enter);
            this.txtCodPedCompra.Leave += new System.EventHandler(this.txtCodPedCompra_Leave);
            this.txtCodPedCompra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodPedCompra_KeyPress);
            this.txtCodPedCompra.TextChanged += new System.EventHandler(this.txtCodPedCompra_TextChanged);
            this.txtCodPedCompra.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodPedCompra_KeyDown);
            // 
            // btnPesqPedido
            // 
            this.btnPesqPedido.ForeColor = System.Drawing.Color.Transparent;
            this.btnPesqPedido.Image = ((System.Drawing.Image)(resources.GetObject("btnPesqPedido.Image")));
            this.btnPesqPedido.Location = new System.Drawing.Point(45, 24);
            this.btnPesqPedido.Name = "btnPesqPedido";
            this.btnPesqPedido.Size = new System.Drawing.Size(32, 23);
            this.btnPesqPedido.TabIndex = 95;
            this.btnPesqPedido.Click += new System.EventHandler(this.btnPesqPedido_Click);
            // 
            // lblObsPedido
            // 
            this.lblObsPedido.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblObsPedido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblObsPedido.Location = new System.Drawing.Point(79, 28);
            this.lblObsPedido.Name = "lblObsPedido";
            this.lblObsPedido.Size = new System.Drawing.Size(426, 16);
            this.lblObsPedido.TabIndex = 96;
            // 
            // gbItens
            // 
            this.gbItens.Controls.Add(this.lstItensPedido);
            this.gbItens.Location = new System.Drawing.Point(8, 74);
            this.gbItens.Name = "gbItens";
            this.gbItens.Size = new System.Drawing.Size(498, 124);
            this.gbItens.TabIndex = 98;
            this.gbItens.TabStop = false;
            this.gbItens.Text = "Itens do pedido";
            // 
            // lstItensPedido
            // 
            this.lstItensPedido.BackColor = System.Drawing.SystemColors.Control;
            this.lstItensPedido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstItensPedido.FullRowSelect = true;
            this.lstItensPedido.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstItensPedido.Location = new System.Drawing.Point(3, 16);
            this.lstItensPedido.Name = "lstItensPedido";
            this.lstItensPedido.Size = new System.Drawing.Size(492, 105);
            this.lstItensPedido.TabIndex = 0;
            this.lstItensPedido.UseCompatibleStateImageBehavior = false;
            this.lstItensPedido.View = System.Windows.Forms.View.Details;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(162, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 102;
            this.label3.Text = "Baixado";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.Blue;
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(146, 53);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(15, 20);
            this.textBox2.TabIndex = 101;
            this.textBox2.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(101, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 100;
            this.label2.Text = "Aberto";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.Red;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(85, 53);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(15, 20);
            this.textBox1.TabIndex = 99;
            this.textBox1.Text = "";
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(309, 207);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(96, 23);
            this.btnConfirmar.TabIndex = 103;
            this.btnConfirmar.Text = "Confirmar  F3";
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(408, 207);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(96, 23);
            this.btnCancelar.TabIndex = 104;
            this.btnCancelar.Text = "Cancelar  F4";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmBaixaCancelamentoBase
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(512, 234);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.gbItens);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.txtCodPedCompra);
            this.Controls.Add(this.btnPesqPedido);
            this.Controls.Add(this.lblObsPedido);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBaixaCancelamentoBase";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Baixa manual do pedido de compra";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmBaixaManual_Closing);
            this.gbItens.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}

	/// <summary>
	/// One list row: bar code and Status are what AtualizaItensList reads.
	/// </summary>
	public class clsItensPedido
	{
		#region Declaração das variáveis
		public string CodBarra = "";
		public string Descricao = "";
		public string Status = "";
		#endregion
	
	}


}
