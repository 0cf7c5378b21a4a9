using System;
using System.IO;

namespace Draberix.Log_Events
{
    /// <summary>
    /// Registro de erros no arquivo de log ao lado do programa.
    /// </summary>
    public class LogEvents
    {
        public static string Arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VELRIVEX.log");

        public void Save(string erro)
        {
            File.AppendAllText(Arquivo, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + erro + Environment.NewLine);
        }
    }
}
