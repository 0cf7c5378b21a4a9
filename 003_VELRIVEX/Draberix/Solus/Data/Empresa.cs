namespace Draberix.Solus.Data
{
    /// <summary>
    /// Configurações fiscais da empresa por loja.
    /// </summary>
    public static class Empresa
    {
        /// <summary>
        /// Verdadeiro quando a loja apura crédito de PIS e Cofins nas entradas.
        /// </summary>
        public static bool ApuraCredPisCofins(int codLoja)
        {
            return VELRIVEX.Global.Dados.db.SQL("SELECT APURACREDPISCOFINS FROM CDLOJAS WHERE CODLOJA = @p0", codLoja).ToBool();
        }
    }
}
