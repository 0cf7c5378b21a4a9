namespace Draberix.Solus.Data
{
    /// <summary>
    /// Configurações fiscais da empresa; a loja é a linha de EMPRESA com o mesmo código.
    /// </summary>
    public static class Empresa
    {
        /// <summary>
        /// Verdadeiro quando a loja apura crédito de PIS e Cofins nas entradas.
        /// </summary>
        public static bool ApuraCredPisCofins(int codLoja)
        {
            return VELRIVEX.Global.Dados.db.SQL("SELECT APURACREDPISCOFINS FROM EMPRESA WHERE IDEMPRESA = @p0", codLoja).ToBool();
        }
    }
}
