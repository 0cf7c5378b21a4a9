/*
 * Extends the register screen for purchase orders with three radio buttons that set
 * AdditionalFilter to a STATUS condition or clear it. The chosen button is read from Global.Config
 * on Load, then written back and saved on FormClosed, so the choice carries over between openings.
 */
using System;
using System.Windows.Forms;

using Draberix.Forms;

namespace VELRIVEX
{
    public class BasePedCompra : BaseRegister
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BasePedCompra()
        {
            InitializeComponent();
        }

        public BasePedCompra(Draberix.Database.DatabaseConnection aDatabase)
            : base(aDatabase)
        {
            InitializeComponent();
        }
                
        private RadioButton rbAbertos;
        private RadioButton rbTodos;
        private RadioButton rbBaixados;

        private void AddAdditionalFilter(string Filtro)
        {
            // An empty code clears the filter. Any other code is passed through QuotedStr and
            // appended after " STATUS = ".
            if (Filtro != "")
            {
                this.AdditionalFilter = " STATUS = " + Global.Dados.dbu.QuotedStr(Filtro);
            }
            else
            {
                this.AdditionalFilter = "";
            }
        }
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // Switching buttons raises CheckedChanged on both the cleared and the newly set
            // button. Each call reads the current state, so both calls set the same filter.
            if (rbTodos.Checked)
            {
                this.AddAdditionalFilter("");
            }
            else if (rbAbertos.Checked)
            {
                this.AddAdditionalFilter("AB");
            }
            else if (rbBaixados.Checked)
            {
                this.AddAdditionalFilter("BT");
            }
        }
        private void BasePedCompra_Load(object sender, EventArgs e)
        {
            // Setting Checked to true clears the other buttons. If all three keys read false, none
            // stays checked and AdditionalFilter keeps its earlier value.
            this.rbTodos.Checked = Global.Config.Key("PedCompra.Show.Todos").ToBool();
            this.rbAbertos.Checked = Global.Config.Key("PedCompra.Show.Aberto").ToBool();
            this.rbBaixados.Checked = Global.Config.Key("PedCompra.Show.Baixado").ToBool();
        }
        private void BasePedCompra_FormClosed(object sender, FormClosedEventArgs e)
        {
            Global.Config.EditKey("PedCompra.Show.Todos", this.rbTodos.Checked);
            Global.Config.EditKey("PedCompra.Show.Aberto", this.rbAbertos.Checked);
            Global.Config.EditKey("PedCompra.Show.Baixado", this.rbBaixados.Checked);
            Global.Config.Save();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.rbAbertos = new System.Windows.Forms.RadioButton();
            this.rbBaixados = new System.Windows.Forms.RadioButton();
            this.rbTodos = new System.Windows.Forms.RadioButton();
            this.pnBotoes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).BeginInit();
            this.pnFiltroAdicional.SuspendLayout();
            this.SuspendLayout();
            // 
            // GridDados
            // 
            this.GridDados.Size = new System.Drawing.Size(639, 375);
            // 
            // pnFiltroAdicional
            // 
            this.pnFiltroAdicional.Controls.Add(this.rbTodos);
            this.pnFiltroAdicional.Controls.Add(this.rbBaixados);
            this.pnFiltroAdicional.Controls.Add(this.rbAbertos);
            this.pnFiltroAdicional.Visible = true;
            // 
            // rbAbertos
            // 
            this.rbAbertos.AutoSize = true;
            this.rbAbertos.Location = new System.Drawing.Point(12, 6);
            this.rbAbertos.Name = "rbAbertos";
            this.rbAbertos.Size = new System.Drawing.Size(56, 17);
            this.rbAbertos.TabIndex = 0;
            this.rbAbertos.Text = "Aberto";
            this.rbAbertos.UseVisualStyleBackColor = true;
            this.rbAbertos.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbBaixados
            // 
            this.rbBaixados.AutoSize = true;
            this.rbBaixados.Location = new System.Drawing.Point(103, 6);
            this.rbBaixados.Name = "rbBaixados";
            this.rbBaixados.Size = new System.Drawing.Size(63, 17);
            this.rbBaixados.TabIndex = 1;
            this.rbBaixados.Text = "Baixado";
            this.rbBaixados.UseVisualStyleBackColor = true;
            this.rbBaixados.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbTodos
            // 
            this.rbTodos.AutoSize = true;
            this.rbTodos.Checked = true;
            this.rbTodos.Location = new System.Drawing.Point(194, 6);
            this.rbTodos.Name = "rbTodos";
            this.rbTodos.Size = new System.Drawing.Size(55, 17);
            this.rbTodos.TabIndex = 2;
            this.rbTodos.TabStop = true;
            this.rbTodos.Text = "Todos";
            this.rbTodos.UseVisualStyleBackColor = true;
            this.rbTodos.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // BasePedCompra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 513);
            this.Name = "BasePedCompra";
            this.Text = "BasePedCompra";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BasePedCompra_FormClosed);
            this.Load += new System.EventHandler(this.BasePedCompra_Load);
            this.pnBotoes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).EndInit();
            this.pnFiltroAdicional.ResumeLayout(false);
            this.pnFiltroAdicional.PerformLayout();
            this.ResumeLayout(false);

        }
    
    }
}
