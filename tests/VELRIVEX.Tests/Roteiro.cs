using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VELRIVEX.Tests
{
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

        public Roteiro Na<T>(Action<T> acao, Func<T, bool> pronta = null) where T : Form
        {
            passos.Enqueue(f =>
            {
                if (!(f is T) || (pronta != null && !pronta((T)f)))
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
            Assert.True(falha == null, falha);
            Assert.Empty(passos);
        }
    }

    /// <summary>
    /// Acesso dos testes aos campos, botões, teclas e tratadores das telas.
    /// </summary>
    public static class Tela
    {
        public static T Campo<T>(object o, string nome)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(nome);
        }

        public static void Clica(object form, string botao)
        {
            object c = Campo<object>(form, botao);
            if (c is ToolStripItem)
                ((ToolStripItem)c).PerformClick();
            else
                ((Button)c).PerformClick();
        }

        public static void Chama(object o, string metodo, params object[] args)
        {
            o.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>A tecla como o formulário a recebe (frmCotacao lê a tecla em WParam).</summary>
        public static void Tecla(Form f, Keys tecla)
        {
            Message m = Message.Create(f.Handle, 0x100, (IntPtr)(int)tecla, IntPtr.Zero);
            f.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { m, tecla });
        }
    }
}
