using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Draberix.Database;

namespace Draberix.Report
{
    /// <summary>
    /// Relatórios em plug-ins: cada um é uma dll na pasta do programa com um método público estático
    /// Exibir(DatabaseConnection), que mostra o relatório.
    /// </summary>
    public static class Reports
    {
        public static void Exibir(string dll)
        {
            string arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll);
            if (!File.Exists(arquivo))
            {
                MessageBox.Show("Relatório não encontrado: " + dll, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            foreach (Type tipo in Assembly.LoadFrom(arquivo).GetExportedTypes())
            {
                MethodInfo exibir = tipo.GetMethod("Exibir", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(DatabaseConnection) }, null);
                if (exibir != null)
                {
                    exibir.Invoke(null, new object[] { VELRIVEX.Global.Dados.db });
                    return;
                }
            }
        }
    }
}
