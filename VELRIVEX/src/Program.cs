using System;
using System.Configuration;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Draberix.Database;

namespace VELRIVEX
{
    /// <summary>
    /// Início do programa: cultura pt-BR, banco de dados e janela principal.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            CultureInfo culture = new CultureInfo("pt-BR");
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;

            AbreBanco();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmPrincipal());
        }

        /// <summary>
        /// Abre o banco da string de conexão VELRIVEX (criando-o pelo esquema quando o arquivo ainda
        /// não existe) e preenche Global.Dados.
        /// </summary>
        private static void AbreBanco()
        {
            string pasta = AppDomain.CurrentDomain.BaseDirectory;
            ConnectionStringSettings conexao = ConfigurationManager.ConnectionStrings["VELRIVEX"];
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            csb.ConnectionString = conexao.ConnectionString;
            string arquivo = Path.Combine(pasta, csb["Data Source"].ToString());
            csb["Data Source"] = arquivo;
            bool novo = !File.Exists(arquivo);

            DatabaseConnection db = new DatabaseConnection(conexao.ProviderName, csb.ConnectionString);
            if (novo)
            {
                try
                {
                    db.ExecuteScript(File.ReadAllText(Path.Combine(pasta, ConfigurationManager.AppSettings["Schema"])));
                }
                catch
                {
                    db.Close();
                    File.Delete(arquivo);
                    throw;
                }
            }
            Global.Dados.Conectar(db, ConfigurationManager.AppSettings["CodUsuario"].ToInt());
        }
    }
}
