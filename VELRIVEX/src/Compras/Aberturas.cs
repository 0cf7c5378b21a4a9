using System.Windows.Forms;
using Draberix.Dialog;
using Draberix.Forms;
using VELRIVEX.Compras.Pedido;
using VELRIVEX.Cotacao;

namespace VELRIVEX.Compras
{
	/// <summary>
	/// Itens do menu dos diálogos que nenhuma tela abre: pedem o que o diálogo precisa e mostram o que ele devolve.
	/// </summary>
	public static class Aberturas
	{
		/// <summary>
		/// Pesquisa o fornecedor, abre a sugestão de compras dele e mostra as condições escolhidas.
		/// </summary>
		public static void SugestaoCompras()
		{
			using (var query = new AdvancedQuery(Global.Dados.db, "Fornecedor", "CONSULTA") { Sql = "SELECT CODFORN, RAZAOSOCIAL, FANTASIA FROM CDFORNECEDOR" })
			{
				query.AddColumn("Cod Fornecedor", "CODFORN", 100, HorizontalAlignment.Right);
				query.AddColumn("Razao Social", "RAZAOSOCIAL", 250);
				query.AddColumn("Fantasia", "FANTASIA", 200);
				if (!query.Confirmed())
					return;

				using (var frm = new frmSugestaoCompras(query.ID.ToInt()))
				{
					if (frm.ShowDialog() != DialogResult.OK)
					{
						Msg.Information("Escolher os produtos manualmente.");
						return;
					}
					string condicoes = "";
					foreach (CheckBox cb in new[] { frm.cbEstoAtuMenorZero, frm.cbEstoAtuIgualZero, frm.cbEstoAtuMenorMinimo, frm.cbEstoqueIdeal })
						if (cb.Checked)
							condicoes += cb.Text + "\n";
					Msg.Information("Análise com base em:\n" + condicoes);
				}
			}
		}

		/// <summary>
		/// Pede a senha de liberação do fornecedor e mostra a senha digitada.
		/// </summary>
		public static void SenhaFornecedor()
		{
			using (var frm = new frmSenhaForn())
			{
				frm.ShowDialog();
				if (frm.blnConfirmou)
					Msg.Information("Senha digitada: " + frm.strSenha);
			}
		}
	}
}
