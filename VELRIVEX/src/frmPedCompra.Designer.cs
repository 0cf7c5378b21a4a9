namespace VELRIVEX
{
    partial class frmPedCompra
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPedCompra));
            this.groupBox1 = new System.Windows.Forms.GroupBox();            
            this.label14 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();            
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtdtentrega = new Draberix.Controls.kcmTextBox(this.components);
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.txtdtemissao = new Draberix.Controls.kcmTextBox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnForn = new System.Windows.Forms.Button();
            this.btnCond = new System.Windows.Forms.Button();
            this.btnFormPgto = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtForma = new Draberix.Controls.kcmTextBox(this.components);
            this.txtCodForma = new Draberix.Controls.kcmTextBox(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.txtCond = new Draberix.Controls.kcmTextBox(this.components);
            this.txtCodCond = new Draberix.Controls.kcmTextBox(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.txtForn = new Draberix.Controls.kcmTextBox(this.components);
            this.txtCodForn = new Draberix.Controls.kcmTextBox(this.components);
            this.listItens = new Draberix.Controls.kcmListview();
            this.Codigo = new System.Windows.Forms.ColumnHeader();
            this.Descricao = new System.Windows.Forms.ColumnHeader();
            this.Unidade = new System.Windows.Forms.ColumnHeader();
            this.QtdeTotal = new System.Windows.Forms.ColumnHeader();
            this.ValorEmbalagem = new System.Windows.Forms.ColumnHeader();
            this.Total = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.incluirF9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alterarF11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirF10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSugest = new System.Windows.Forms.Button();
            this.txtObs = new Draberix.Controls.kcmTextBox(this.components);
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.groupBox5);
            this.tbGeneral.Controls.Add(this.btnSugest);
            this.tbGeneral.Controls.Add(this.groupBox7);
            this.tbGeneral.Controls.Add(this.groupBox4);
            this.tbGeneral.Controls.Add(this.groupBox3);
            this.tbGeneral.Controls.Add(this.groupBox2);
            this.tbGeneral.Size = new System.Drawing.Size(730, 462);
            // 
            // tcEdit
            // 
            this.tcEdit.Location = new System.Drawing.Point(2, 1);
            this.tcEdit.Size = new System.Drawing.Size(738, 488);
            this.tcEdit.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(650, 495);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(554, 495);
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listItens);                 
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Location = new System.Drawing.Point(3, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(707, 181);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Relação de Itens";            
            // 
            // listItens
            // 
            this.listItens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Codigo,
            this.Descricao,
            this.Unidade,
            this.QtdeTotal,
            this.ValorEmbalagem,
            this.Total});
            this.listItens.ContextMenuStrip = this.contextMenuStrip1;
            this.listItens.FullRowSelect = true;
            this.listItens.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listItens.ItemAlternateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.listItens.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(213)))));
            this.listItens.Location = new System.Drawing.Point(6, 18);
            this.listItens.Name = "listItens";
            this.listItens.OwnerDraw = true;
            this.listItens.Size = new System.Drawing.Size(695, 135);
            this.listItens.TabIndex = 0;
            this.listItens.UseCompatibleStateImageBehavior = false;
            this.listItens.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listItens_MouseDoubleClick);
            this.listItens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listItens_KeyDown);
            // 
            // Codigo
            // 
            this.Codigo.Text = "Código";
            this.Codigo.Width = 82;
            // 
            // Descricao
            // 
            this.Descricao.Text = "Descrição";
            this.Descricao.Width = 297;
            // 
            // Unidade
            // 
            this.Unidade.Text = "Unidade";
            this.Unidade.Width = 72;
            // 
            // QtdeTotal
            // 
            this.QtdeTotal.Text = "Qtde Total";
            this.QtdeTotal.Width = 67;
            // 
            // ValorEmbalagem
            // 
            this.ValorEmbalagem.Text = "Valor Embalagem";
            this.ValorEmbalagem.Width = 97;
            // 
            // Total
            // 
            this.Total.Text = "Valor Total";
            this.Total.Width = 76;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.incluirF9ToolStripMenuItem,
            this.alterarF11ToolStripMenuItem,
            this.excluirF10ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(140, 70);
            // 
            // incluirF9ToolStripMenuItem
            // 
            this.incluirF9ToolStripMenuItem.Name = "incluirF9ToolStripMenuItem";
            this.incluirF9ToolStripMenuItem.ShowShortcutKeys = false;
            this.incluirF9ToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.incluirF9ToolStripMenuItem.Text = "Incluir F9";
            this.incluirF9ToolStripMenuItem.Click += new System.EventHandler(this.incluirF9ToolStripMenuItem_Click);
            // 
            // alterarF11ToolStripMenuItem
            // 
            this.alterarF11ToolStripMenuItem.Name = "alterarF11ToolStripMenuItem";
            this.alterarF11ToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.alterarF11ToolStripMenuItem.Text = "Alterar F11";
            this.alterarF11ToolStripMenuItem.Click += new System.EventHandler(this.alterarF11ToolStripMenuItem_Click);
            // 
            // excluirF10ToolStripMenuItem
            // 
            this.excluirF10ToolStripMenuItem.Name = "excluirF10ToolStripMenuItem";
            this.excluirF10ToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.excluirF10ToolStripMenuItem.Text = "Excluir F10";
            this.excluirF10ToolStripMenuItem.Click += new System.EventHandler(this.excluirF10ToolStripMenuItem_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(499, 157);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 15);
            this.label14.TabIndex = 3;
            this.label14.Text = "F11 - ALTERAR";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(326, 157);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 15);
            this.label12.TabIndex = 2;
            this.label12.Text = "F10 - EXCLUIR";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(157, 157);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 15);
            this.label11.TabIndex = 1;
            this.label11.Text = "F9 - INCLUIR";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código :";
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(64, 15);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(44, 17);
            this.lblCodigo.TabIndex = 1;
            this.lblCodigo.Text = "1414";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(162, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Status :";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(211, 14);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(28, 17);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "AB";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblStatus);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.lblCodigo);
            this.groupBox2.Location = new System.Drawing.Point(3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(258, 40);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Infos";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtdtentrega);
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.txtdtemissao);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Location = new System.Drawing.Point(267, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(371, 40);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Datas";
            // 
            // txtdtentrega
            // 
            this.txtdtentrega.AcceptsTab = true;
            this.txtdtentrega.AsDateTime = new System.DateTime(2008, 11, 19, 15, 53, 26, 201);
            this.txtdtentrega.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtdtentrega.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.atvDate;
            this.txtdtentrega.Location = new System.Drawing.Point(237, 12);
            this.txtdtentrega.Name = "txtdtentrega";
            this.txtdtentrega.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtdtentrega.Size = new System.Drawing.Size(94, 20);
            this.txtdtentrega.TabIndex = 4;
            this.txtdtentrega.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtdtentrega.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(334, 11);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(27, 23);
            this.button2.TabIndex = 5;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(153, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(27, 23);
            this.button1.TabIndex = 2;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtdtemissao
            // 
            this.txtdtemissao.AsDateTime = new System.DateTime(2008, 11, 19, 15, 53, 26, 248);
            this.txtdtemissao.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtdtemissao.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.atvDate;
            this.txtdtemissao.Location = new System.Drawing.Point(56, 12);
            this.txtdtemissao.Name = "txtdtemissao";
            this.txtdtemissao.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtdtemissao.Size = new System.Drawing.Size(94, 20);
            this.txtdtemissao.TabIndex = 1;
            this.txtdtemissao.Tag = "";
            this.txtdtemissao.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtdtemissao.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(191, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Entrega";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Emissão";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox1);
            this.groupBox4.Controls.Add(this.btnForn);
            this.groupBox4.Controls.Add(this.btnCond);
            this.groupBox4.Controls.Add(this.btnFormPgto);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.txtForma);
            this.groupBox4.Controls.Add(this.txtCodForma);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.txtCond);
            this.groupBox4.Controls.Add(this.txtCodCond);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.txtForn);
            this.groupBox4.Controls.Add(this.txtCodForn);
            this.groupBox4.Location = new System.Drawing.Point(3, 44);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(720, 323);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;            
            // 
            // btnForn
            // 
            this.btnForn.Image = ((System.Drawing.Image)(resources.GetObject("btnForn.Image")));
            this.btnForn.Location = new System.Drawing.Point(72, 22);
            this.btnForn.Name = "btnForn";
            this.btnForn.Size = new System.Drawing.Size(24, 23);
            this.btnForn.TabIndex = 2;
            this.btnForn.UseVisualStyleBackColor = true;
            this.btnForn.Click += new System.EventHandler(this.btnForn_Click);
            // 
            // btnCond
            // 
            this.btnCond.Image = ((System.Drawing.Image)(resources.GetObject("btnCond.Image")));
            this.btnCond.Location = new System.Drawing.Point(72, 63);
            this.btnCond.Name = "btnCond";
            this.btnCond.Size = new System.Drawing.Size(24, 23);
            this.btnCond.TabIndex = 6;
            this.btnCond.UseVisualStyleBackColor = true;
            this.btnCond.Click += new System.EventHandler(this.btnCond_Click);
            // 
            // btnFormPgto
            // 
            this.btnFormPgto.Image = ((System.Drawing.Image)(resources.GetObject("btnFormPgto.Image")));
            this.btnFormPgto.Location = new System.Drawing.Point(72, 107);
            this.btnFormPgto.Name = "btnFormPgto";
            this.btnFormPgto.Size = new System.Drawing.Size(24, 23);
            this.btnFormPgto.TabIndex = 10;
            this.btnFormPgto.UseVisualStyleBackColor = true;
            this.btnFormPgto.Click += new System.EventHandler(this.btnFormPgto_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 89);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Forma de Pgto.";
            // 
            // txtForma
            // 
            this.txtForma.AcceptsReturn = true;
            this.txtForma.AsDateTime = new System.DateTime(2008, 11, 19, 15, 53, 26, 138);
            this.txtForma.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtForma.AutoFormat = false;
            this.txtForma.AutoSelectNextControl = false;
            this.txtForma.BackColor = System.Drawing.SystemColors.Control;
            this.txtForma.Enabled = false;
            this.txtForma.Location = new System.Drawing.Point(102, 107);
            this.txtForma.Name = "txtForma";
            this.txtForma.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtForma.Size = new System.Drawing.Size(608, 20);
            this.txtForma.TabIndex = 11;
            this.txtForma.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // txtCodForma
            // 
            this.txtCodForma.AsDateTime = new System.DateTime(2008, 11, 19, 15, 53, 26, 154);
            this.txtCodForma.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCodForma.AutoFormat = false;
            this.txtCodForma.AutoSelectNextControl = false;
            this.txtCodForma.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.atvInteger;
            this.txtCodForma.Location = new System.Drawing.Point(14, 108);
            this.txtCodForma.MaxLength = 5;
            this.txtCodForma.Name = "txtCodForma";
            this.txtCodForma.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtCodForma.Size = new System.Drawing.Size(55, 20);
            this.txtCodForma.TabIndex = 9;
            this.txtCodForma.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodForma.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtCodForma.TextChanged += new System.EventHandler(this.txtCodForma_TextChanged);
            this.txtCodForma.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodForma_KeyDown);
            this.txtCodForma.Leave += new System.EventHandler(this.txtCodForma_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Condição ";
            // 
            // txtCond
            // 
            this.txtCond.AsDateTime = new System.DateTime(2008, 11, 19, 15, 53, 26, 154);
            this.txtCond.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCond.AutoFormat = false;
            this.txtCond.AutoSelectNextControl = false;
            this.txtCond.BackColor = System.Drawing.SystemColors.Control;
            this.txtCond.Enabled = false;
            this.txtCond.Location = new System.Drawing.Point(102, 65);
            this.txtCond.Name = "txtCond";
            this.txtCond.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtCond.Size = new System.Drawing.Size(608, 20);
            this.txtCond.TabIndex = 7;
            this.txtCond.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // txtCodCond
            // 
            this.txtCodCond.AsDateTime = new System.DateTime(2008, 11, 19, 15, 53, 26, 170);
            this.txtCodCond.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCodCond.AutoFormat = false;
            this.txtCodCond.AutoSelectNextControl = false;
            this.txtCodCond.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.atvInteger;
            this.txtCodCond.Location = new System.Drawing.Point(14, 66);
            this.txtCodCond.MaxLength = 5;
            this.txtCodCond.Name = "txtCodCond";
            this.txtCodCond.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtCodCond.Size = new System.Drawing.Size(55, 20);
            this.txtCodCond.TabIndex = 5;
            this.txtCodCond.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodCond.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtCodCond.TextChanged += new System.EventHandler(this.txtCodCond_TextChanged);
            this.txtCodCond.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodCond_KeyDown);
            this.txtCodCond.Leave += new System.EventHandler(this.txtCodCond_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Fornecedor";
            // 
            // txtForn
            // 
            this.txtForn.AsDateTime = new System.DateTime(2008, 11, 19, 15, 53, 26, 185);
            this.txtForn.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtForn.AutoFormat = false;
            this.txtForn.AutoSelectNextControl = false;
            this.txtForn.BackColor = System.Drawing.SystemColors.Control;
            this.txtForn.Enabled = false;
            this.txtForn.Location = new System.Drawing.Point(102, 24);
            this.txtForn.Name = "txtForn";
            this.txtForn.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtForn.Size = new System.Drawing.Size(608, 20);
            this.txtForn.TabIndex = 3;
            this.txtForn.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // txtCodForn
            // 
            this.txtCodForn.AsDateTime = new System.DateTime(2008, 11, 19, 15, 53, 26, 185);
            this.txtCodForn.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCodForn.AutoFormat = false;
            this.txtCodForn.AutoSelectNextControl = false;
            this.txtCodForn.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.atvInteger;
            this.txtCodForn.Location = new System.Drawing.Point(14, 25);
            this.txtCodForn.MaxLength = 5;
            this.txtCodForn.Name = "txtCodForn";
            this.txtCodForn.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtCodForn.Size = new System.Drawing.Size(55, 20);
            this.txtCodForn.TabIndex = 1;
            this.txtCodForn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodForn.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtCodForn.TextChanged += new System.EventHandler(this.txtCodForn_TextChanged);
            this.txtCodForn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodForn_KeyDown);
            this.txtCodForn.Leave += new System.EventHandler(this.txtCodForn_Leave);
            // 
            // btnSugest
            // 
            this.btnSugest.Location = new System.Drawing.Point(644, 9);
            this.btnSugest.Name = "btnSugest";
            this.btnSugest.Size = new System.Drawing.Size(79, 38);
            this.btnSugest.TabIndex = 2;
            this.btnSugest.Text = "Sugestão de Compras";
            this.btnSugest.UseVisualStyleBackColor = true;
            this.btnSugest.Click += new System.EventHandler(this.btnSugest_Click);
            // 
            // txtObs
            // 
            this.txtObs.AsDateTime = new System.DateTime(2008, 11, 19, 15, 53, 25, 920);
            this.txtObs.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtObs.Location = new System.Drawing.Point(9, 17);
            this.txtObs.MaxLength = 400;
            this.txtObs.Multiline = true;
            this.txtObs.Name = "txtObs";
            this.txtObs.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtObs.Size = new System.Drawing.Size(461, 61);
            this.txtObs.TabIndex = 0;
            this.txtObs.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lblTotal);
            this.groupBox7.Location = new System.Drawing.Point(488, 367);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(235, 89);
            this.groupBox7.TabIndex = 5;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Preço Total";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(8, 27);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(83, 39);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.Text = "0,00";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtObs);
            this.groupBox5.Location = new System.Drawing.Point(6, 367);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(476, 89);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Observações";
            // 
            // frmPedCompra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 525);
            this.Name = "frmPedCompra";
            this.Text = "Incluir Pedidos de Compra";
            this.Load += new System.EventHandler(this.frmPedCompra_Load);
            this.Controls.SetChildIndex(this.tcEdit, 0);
            this.Controls.SetChildIndex(this.btnCancelar, 0);
            this.Controls.SetChildIndex(this.btnConfirmar, 0);
            this.tbGeneral.ResumeLayout(false);
            this.tcEdit.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion        
    }
}
