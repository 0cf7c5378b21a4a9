using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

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

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmPrincipal());
        }
    }
}
