namespace VELRIVEX.CotacaoOnline
{
    /// <summary>
    /// Retorno das chamadas da cotação online: Errors vazio quando deu certo.
    /// </summary>
    public class ServiceResult<T>
    {
        public string Errors { get; set; }
        public T Result { get; set; }
    }
}
