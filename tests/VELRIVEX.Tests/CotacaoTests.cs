using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Controls;
using Draberix.Forms;
using Xunit;

namespace VELRIVEX.Tests
{
    /// <summary>
    /// Cadastro de cotações (CadCotacao → frmCotacao → frmCotacaoItem / frmSugestao) sobre o banco de teste.
    /// As janelas modais são conduzidas por um Roteiro: cada passo age na janela do alto quando ela é do tipo esperado.
    /// </summary>
    public class CotacaoTests
    {
        const string Arroz = "7891000100103", Feijao = "7891000200209";

        static T Campo<T>(object o, string nome)
        {
            return (T)o.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static void Clica(object form, string botao)
        {
            object c = Campo<object>(form, botao);
            if (c is ToolStripItem)
                ((ToolStripItem)c).PerformClick();
            else
                ((Button)c).PerformClick();
        }

        static int Inclui(Roteiro r)
        {
            object[] args = { 0 };
            typeof(CadCotacao).GetMethod("Rg_OnInsert", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
            r.Terminou();
            return (int)args[0];
        }

        static void Altera(Roteiro r, int codigo)
        {
            typeof(CadCotacao).GetMethod("Rg_OnUpdate", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { codigo });
            r.Terminou();
        }

        /// <summary>
        /// Passos de "Adicionar F9": pesquisa o produto, informa as caixas e confirma o item.
        /// </summary>
        static Roteiro AdicionaItem(Roteiro r, string codBarra, decimal caixas)
        {
            return r.Na<frmCotacao>(f => Clica(f, "adicionarF9ToolStripMenuItem"))
                .Na<frmCotacaoItem>(f => Clica(f, "btnPesquisa"))
                .Na<AdvancedQuery>(q => { q.ID = new ConvertValue(codBarra); q.DialogResult = DialogResult.OK; })
                .Na<frmCotacaoItem>(f => { Campo<kcmTextBox>(f, "txtQtdeCaixa").AsDecimal = caixas; Clica(f, "btnConfirmar"); });
        }

        static System.Data.DataTable Itens(int codigo)
        {
            return Global.Dados.db.AsDataset("SELECT CODBARRA, DESCRNF, QTDE, QTDEEMBAL, QTDETOTAL, UNDCOMPRA FROM CDCOTACAOITEM WHERE CODCOTACAO = "
                + codigo + " ORDER BY CODBARRA").Tables[0];
        }

        [Fact]
        public void Cotacao_IncluiComDoisItens_ReabreEAltera()
        {
            using (new BancoTeste())
            {
                Roteiro r = new Roteiro();
                AdicionaItem(r, Arroz, 3);
                AdicionaItem(r, Feijao, 2);
                r.Na<frmCotacao>(f => { Campo<kcmTextBox>(f, "txtObs").Text = "Compra do mês"; Clica(f, "btnConfirmar"); });
                int codigo = Inclui(r);

                Assert.NotEqual(0, codigo);
                Assert.Equal("AB", Global.Dados.db.SQL("SELECT STATUS FROM CDCOTACAO WHERE CODCOTACAO = " + codigo).ToString());
                var itens = Itens(codigo);
                Assert.Equal(2, itens.Rows.Count);
                Assert.Equal(new object[] { Arroz, "ARROZ T1 5KG", 3m, 6m, 18m, "FD" }, itens.Rows[0].ItemArray.Select(Normaliza));
                Assert.Equal(new object[] { Feijao, "FEIJAO CARIOCA 1KG", 2m, 10m, 20m, "FD" }, itens.Rows[1].ItemArray.Select(Normaliza));

                // Reabre: muda a observação e a quantidade do feijão, remove o arroz.
                r = new Roteiro();
                r.Na<frmCotacao>(f =>
                {
                    Assert.Equal(2, Campo<kcmListview>(f, "listRelacaoItens").Items.Count);
                    Campo<kcmTextBox>(f, "txtObs").Text = "Compra revista";
                    Seleciona(f, 1);
                })
                .Na<frmCotacao>(f => Chama(f, "listRelacaoItens_DoubleClick"))
                .Na<frmCotacaoItem>(f => { Campo<kcmTextBox>(f, "txtQtdeCaixa").AsDecimal = 5; Clica(f, "btnConfirmar"); })
                .Na<frmCotacao>(f => Seleciona(f, 0))
                .Na<frmCotacao>(f => Clica(f, "removerF10ToolStripMenuItem"))
                .Responde(DialogResult.Yes)
                .Na<frmCotacao>(f => Clica(f, "btnConfirmar"));
                Altera(r, codigo);

                Assert.Equal("Compra revista", Global.Dados.db.SQL("SELECT OBS FROM CDCOTACAO WHERE CODCOTACAO = " + codigo).ToString());
                itens = Itens(codigo);
                Assert.Equal(1, itens.Rows.Count);
                Assert.Equal(new object[] { Feijao, "FEIJAO CARIOCA 1KG", 5m, 10m, 50m, "FD" }, itens.Rows[0].ItemArray.Select(Normaliza));
            }
        }

        static void Seleciona(Form f, int linha)
        {
            var lista = Campo<kcmListview>(f, "listRelacaoItens");
            lista.Focus();
            lista.Items[linha].Selected = true;
        }

        static void Chama(Form f, string metodo)
        {
            f.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, EventArgs.Empty });
        }

        static object Normaliza(object v)
        {
            return v is double || v is long || v is decimal ? (object)Convert.ToDecimal(v) : v;
        }
    }

    /// <summary>
    /// Conduz as janelas modais de um teste: um Timer do próprio laço de mensagens olha a janela do alto;
    /// o passo seguinte age nela (por BeginInvoke, para que diálogos abertos pelo passo não prendam o Timer).
    /// Caixas de mensagem fora dos passos são respondidas com OK (Msg.Question → não) e guardadas em Mensagens.
    /// </summary>
    public sealed class Roteiro
    {
        readonly Timer timer = new Timer { Interval = 30 };
        readonly Queue<Func<Form, bool>> passos = new Queue<Func<Form, bool>>();
        public readonly List<string> Mensagens = new List<string>();
        DateTime ultimoPasso = DateTime.Now;
        string falha;

        public Roteiro()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        public Roteiro Na<T>(Action<T> acao) where T : Form
        {
            passos.Enqueue(f =>
            {
                if (!(f is T))
                    return false;
                f.BeginInvoke((Action)(() =>
                {
                    try { acao((T)f); }
                    catch (Exception ex) { falha = ex.ToString(); f.Close(); }
                }));
                return true;
            });
            return this;
        }

        /// <summary>Responde a próxima caixa de mensagem com resposta.</summary>
        public Roteiro Responde(DialogResult resposta)
        {
            passos.Enqueue(f =>
            {
                if (!EhMensagem(f))
                    return false;
                Mensagens.Add(Texto(f));
                f.DialogResult = resposta;
                return true;
            });
            return this;
        }

        static bool EhMensagem(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        static string Texto(Form f)
        {
            FieldInfo campo = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return campo != null ? (string)campo.GetValue(f) : f.Text;
        }

        void Tick(object sender, EventArgs e)
        {
            Form topo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (topo == null)
                return;
            if (passos.Count > 0 && passos.Peek()(topo))
            {
                passos.Dequeue();
                ultimoPasso = DateTime.Now;
            }
            else if (EhMensagem(topo))
            {
                Mensagens.Add(Texto(topo));
                topo.DialogResult = DialogResult.OK;
            }
            else if ((DateTime.Now - ultimoPasso).TotalSeconds > 20)
            {
                falha = falha ?? "Parado em " + topo.GetType().Name + " com " + passos.Count + " passo(s) por fazer";
                topo.Close();
            }
        }

        /// <summary>Falha se algum passo não foi feito ou deu erro.</summary>
        public void Terminou()
        {
            timer.Stop();
            timer.Dispose();
            Assert.Null(falha);
            Assert.Empty(passos);
        }
    }
}
