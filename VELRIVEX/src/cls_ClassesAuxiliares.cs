namespace VELRIVEX
{
    /// <summary>
    /// Base das classes de itens guardados em memória: o produto e a situação do registro em
    /// relação ao banco.
    /// </summary>
    public class cls_ClassesAuxiliares
    {
        /// <summary>
        /// srNovo ainda não está no banco (grava INSERT), srAntigo_Ativo veio do banco (grava UPDATE
        /// quando alterado) e srAntigo_Inativo veio do banco e foi excluído (grava DELETE).
        /// </summary>
        public enum StatusRegistro
        {
            srNovo,
            srAntigo_Ativo,
            srAntigo_Inativo
        }

        public string CodBarra = "";
        public StatusRegistro Status = StatusRegistro.srNovo;
    }
}
