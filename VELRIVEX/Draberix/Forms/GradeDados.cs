using System;
using System.Windows.Forms;

namespace Draberix.Forms
{
    /// <summary>
    /// DataGrid das telas de pesquisa e cadastro: sem linhas, receber o foco não abre a edição da
    /// célula atual (o DataGrid do Mono falha ao editar a célula 0 de uma grade vazia); antes da
    /// primeira pesquisa, sem dados ligados, perder o foco não encerra uma edição que não há.
    /// </summary>
    public class GradeDados : DataGrid
    {
        protected override void OnEnter(EventArgs e)
        {
            if (DataSource == null || ((CurrencyManager)BindingContext[DataSource, DataMember]).Count > 0)
                base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (ListManager != null)
                base.OnLeave(e);
        }
    }
}
