using System;
using System.Globalization;
using System.IO;
using Draberix.Database;
using Draberix.SqlServerStandIn;
using Xunit;

// Global.Dados é estático: os testes que usam o banco não podem correr em paralelo.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELRIVEX.Tests
{
    /// <summary>
    /// Banco novo, criado do esquema que acompanha o programa, com Global.Dados preenchido como no
    /// início do programa (usuário 1, cultura pt-BR).
    /// </summary>
    public static class BancoTeste
    {
        public static string Esquema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "database", "schema.sql");

        public static DatabaseConnection Novo()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            string arquivo = Path.Combine(Path.GetTempPath(), "velrivex-teste-" + Guid.NewGuid().ToString("N") + ".db");
            DatabaseConnection db = new DatabaseConnection(SqlServerStandInFactory.Instance, "Data Source=" + arquivo);
            db.ExecuteScript(File.ReadAllText(Esquema));
            Global.Dados.Conectar(db, 1);
            return db;
        }
    }
}
