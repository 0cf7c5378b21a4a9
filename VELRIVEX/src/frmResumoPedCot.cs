/*
 * Shows the open purchase orders and quotations that contain a given barcode, as a read-only
 * grouped list. ExistsPedCot runs both queries, stores the two DataSets in fields and reports
 * whether either has rows. When the form loads, CarregaList builds the list from those fields, and
 * the buttons switch to a close-only layout. ExistsPedCot therefore has to be called before the
 * form is shown.
 */
using System;
using System.ComponentModel;
using System.Data;

using Draberix.Models;

using Draberix.Controls;

namespace VELRIVEX
{  
    public class frmResumoPedCot : mdlBaseEdit
    {        
        private kcmListview listPedCotAB;
        private IContainer components = null;

        /// <summary>
        /// Filled by ExistsPedCot and read by CarregaList on Load, so ExistsPedCot must run before
        /// the form is shown.
        /// </summary>
        private DataSet dsPed = new DataSet();
        /// <summary>
        /// Quotation counterpart of dsPed, filled and read the same way. Both fields start as empty
        /// DataSets, so they are never null.
        /// </summary>
        private DataSet dsCot = new DataSet();

        public frmResumoPedCot()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Queries open ('AB') purchase orders and quotations containing the barcode and keeps both
        /// results for the list.
        /// </summary>
        public bool ExistsPedCot(string CodBarra)
        {
            // No DISTINCT is used, so an order with the barcode on two item rows appears twice in
            // the list.
            dsPed = Global.Dados.db.AsDataset(" SELECT PC.CODPEDCOMPRA AS CODIGO, PC.DTEMISSAO AS DATA, F.RAZAOSOCIAL AS FORNECEDOR "
                                            + " FROM CDPEDCOMPRA PC "
                                            + " INNER JOIN CDPEDCOMPRAITEM PCI "
                                            + " ON(PC.CODPEDCOMPRA = PCI.CODPEDCOMPRA) "
                                            + " INNER JOIN CDFORNECEDOR F "
                                            + " ON(PC.CODFORN = F.CODFORN) "
                                            + " WHERE STATUS = 'AB' "
                                            + " AND CODBARRA = " + Global.Dados.dbu.QuotedStr(CodBarra));                                                  
            
            // Quotations have no supplier join; their OBS column is shown under the supplier
            // heading.
            dsCot = Global.Dados.db.AsDataset(" SELECT C.CODCOTACAO AS CODIGO, C.DTCOTACAO AS DATA, C.OBS AS FORNECEDOR "
                                            + " FROM CDCOTACAO C "
                                            + " INNER JOIN CDCOTACAOITEM I "
                                            + " ON (C.CODCOTACAO = I.CODCOTACAO) "
                                            + " WHERE STATUS = 'AB' "
                                            + " AND I.CODBARRA = " + Global.Dados.dbu.QuotedStr(CodBarra));

            // True when either open orders or open quotations contain the barcode.
            return ((dsPed.Tables.Count > 0 && dsPed.Tables[0].Rows.Count > 0) || (dsCot.Tables.Count > 0 && dsCot.Tables[0].Rows.Count > 0));
        }

        private void CarregaList()
        {
            // Clearing first removes both columns and rows, so a repeated load does not duplicate
            // them.
            listPedCotAB.Clear();

            // The field names match the aliases CODIGO, DATA and FORNECEDOR, which both queries
            // share, so one set of columns serves both DataSets.
            listPedCotAB.AddColumn("CODIGO", "CODIGO", 100);            
            // The date column is shown as day/month/four-digit year.
            listPedCotAB.AddColumn("DATA", "DATA", 80, "dd/MM/yyyy");            
            listPedCotAB.AddColumn("FORNECEDOR", "FORNECEDOR", 245);

            // Group titles must match the strings passed to AddItems below, or rows land outside
            // their group.
            listPedCotAB.AddGroups(new string[] { "Pedidos Abertos com este item", "Cotações Abertas com este item" });

            // Orders are added before quotations, each under its own group.
            listPedCotAB.AddItems(dsPed, "Pedidos Abertos com este item");
            listPedCotAB.AddItems(dsCot, "Cotações Abertas com este item");
        }

        private void frmResumoPedCot_Load(object sender, EventArgs e)
        {
            CarregaList();

            // Read-only summary: Confirm is hidden and Cancel becomes the close button.
            this.btnConfirmar.Visible = false;
            this.btnCancelar.Text = "&Fechar";
        }

        public override void ToCancel()
        {
            base.ToCancel();
        }

        public override void ToConfirm()
        {
            base.ToConfirm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the Confirm text to "Continuar F3", but the Load handler hides that button before
        /// the form is seen. The list fills the tbGeneral page.
        /// </summary>
        private void InitializeComponent()
        {
            this.listPedCotAB = new Draberix.Controls.kcmListview();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.listPedCotAB);
            this.tbGeneral.Size = new System.Drawing.Size(454, 168);
            // 
            // tcEdit
            // 
            this.tcEdit.Location = new System.Drawing.Point(2, 1);
            this.tcEdit.Size = new System.Drawing.Size(462, 194);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(374, 198);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(280, 198);
            this.btnConfirmar.Text = "Continuar F3";
            // 
            // listPedCotAB
            // 
            this.listPedCotAB.FullRowSelect = true;
            this.listPedCotAB.ItemAlternateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.listPedCotAB.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(213)))));
            this.listPedCotAB.Location = new System.Drawing.Point(3, 3);
            this.listPedCotAB.Name = "listPedCotAB";
            this.listPedCotAB.OwnerDraw = true;
            this.listPedCotAB.Size = new System.Drawing.Size(448, 162);
            this.listPedCotAB.TabIndex = 9;
            this.listPedCotAB.UseCompatibleStateImageBehavior = false;
            // 
            // frmResumoPedCot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 224);
            this.Name = "frmResumoPedCot";
            this.Text = "Pedidos e Cotações";
            this.Load += new System.EventHandler(this.frmResumoPedCot_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tcEdit.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
