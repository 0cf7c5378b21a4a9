/*
 * Lists the two document kinds that DocumentValidation switches on.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Enums
{
    public enum DocumentType
    {
        Cpf,
        Cnpj
    }
}
