/*
 * Holds process-wide static state. This covers the session's database helpers and company data,
 * which Dados.Conectar fills in, and per-machine key=value settings that are loaded lazily and
 * written back on Save. A thin log helper sits alongside them. Conectar must run before anything
 * reads db, dbu, sa, SlsLgn or aLoja, since they stay unset until then. A separate Global
 * namespace exposes the same Dados members through a derived class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Draberix.Class;
using Draberix.Database;
using Draberix.Params;
using Draberix.Solus;
using Draberix.Sql_Assistant;

namespace VELRIVEX
{
    /// <summary>
    /// Dados da sessão, configurações locais e log do programa.
    /// </summary>
    public static partial class Global
    {
        /// <summary>
        /// Código da loja da sessão.
        /// </summary>
        public static string aLoja;

        public class Dados
        {
            public static DatabaseConnection db;
            public static DatabaseUtils dbu;
            public static SqlAssistant sa;
            /// <summary>
            /// Starts as a parameterless instance so it is non-null before Conectar replaces it
            /// with one loaded from the database.
            /// </summary>
            public static clsParmGeral Param = new clsParmGeral();
            public static bsLoginSolus SlsLgn;
            public static bool simplesNacional;

            /// <summary>
            /// Abre o banco e preenche a sessão: parâmetros, usuário e a empresa.
            /// </summary>
            public static void Conectar(DatabaseConnection conexao, int codUsuario)
            {
                db = conexao;
                // Opened first because the helpers and queries below all use this connection.
                db.Open();
                dbu = new DatabaseUtils(db);
                sa = new SqlAssistant(db);
                Param = new clsParmGeral(db);

                DataSet empresa = db.AsDataset("SELECT * FROM EMPRESA");
                bsLoginSolus.CustomLogin login = new bsLoginSolus.CustomLogin();
                login.CodUsuario = codUsuario;
                login.Loja.CNPJ = ConvertValue.ToString("CNPJ", empresa);
                SlsLgn = login;
                simplesNacional = ConvertValue.ToBool("SIMPLESNACIONAL", empresa);
                // The store code comes from the logged-in user's row in CDUSUARIOS and is
                // converted to text.
                aLoja = db.SQL("SELECT CODLOJA FROM CDUSUARIOS WHERE CODUSUARIO = @p0", codUsuario).ToString();
            }
        }

        /// <summary>
        /// Configurações deste computador, guardadas em VELRIVEX.cfg ao lado do programa (chave=valor).
        /// </summary>
        public static class Config
        {
            /// <summary>
            /// Public and settable, but a new path only takes effect if it is set before Chaves is
            /// first read, because the contents are cached.
            /// </summary>
            public static string Arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VELRIVEX.cfg");
            private static Dictionary<string, string> _Chaves;

            private static Dictionary<string, string> Chaves
            {
                get
                {
                    if (_Chaves == null)
                    {
                        _Chaves = new Dictionary<string, string>();
                        if (File.Exists(Arquivo))
                            foreach (string linha in File.ReadAllLines(Arquivo))
                            {
                                // Splits at the first '=', so "Porta=80=1" gives key "Porta" and
                                // value "80=1"; lines without '=' or starting with it are skipped,
                                // and a repeated key keeps the last value.
                                int i = linha.IndexOf('=');
                                if (i > 0)
                                    _Chaves[linha.Substring(0, i)] = linha.Substring(i + 1);
                            }
                    }
                    return _Chaves;
                }
            }

            public static ConvertValue Key(string key)
            {
                return Key(key, null);
            }

            public static ConvertValue Key(string key, object defaultValue)
            {
                string valor;
                // A missing key yields defaultValue, which is null for the one-argument overload,
                // wrapped in ConvertValue.
                return new ConvertValue(Chaves.TryGetValue(key, out valor) ? valor : defaultValue);
            }

            public static void EditKey(string key, object value)
            {
                // Changes stay in memory until Save.
                Chaves[key] = ConvertValue.ToString(value);
            }

            public static void Save()
            {
                List<string> linhas = new List<string>();
                foreach (KeyValuePair<string, string> c in Chaves)
                    linhas.Add(c.Key + "=" + c.Value);
                // Rewrites the whole file from the dictionary, so lines that were skipped on load
                // are not kept.
                File.WriteAllLines(Arquivo, linhas);
            }
        }

        public static class Log
        {
            public static void Save(string message)
            {
                // Each call creates a new LogEvents object to write the message.
                new Draberix.Log_Events.LogEvents().Save(message);
            }
        }
    }
}

namespace Global
{
    /// <summary>
    /// Os mesmos dados da sessão para quem importa o namespace Global.
    /// </summary>
    public class Dados : VELRIVEX.Global.Dados
    {
    }
}
