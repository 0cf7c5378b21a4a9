namespace Draberix.Forms
{
    /// <summary>
    /// Inclusão pedida pelo Register: devolve o código do registro incluído (0 quando nada foi incluído).
    /// </summary>
    public delegate void InsertEventHandler(out int Code);

    /// <summary>
    /// Alteração, consulta ou impressão do registro de código Code, pedida pelo Register.
    /// </summary>
    public delegate void UpdateConsultEventHandler(ref int Code);
}
