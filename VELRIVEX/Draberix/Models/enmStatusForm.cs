namespace Draberix.Models
{
    /// <summary>
    /// Situação do formulário de edição: inclusão de um registro novo ou alteração de um existente.
    /// </summary>
    public enum enmStatusForm
    {
        NewRecord = 1,
        shInclusao = NewRecord,
        EditRecord = 2,
        shAlteracao = EditRecord
    }
}
