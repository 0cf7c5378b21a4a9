/*
 * Adds the IntegrationId of the supplier to update to every creation field and its rules,
 * DocumentValidation included.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class SupplierUpdateCommand : SupplierCreateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string IntegrationId { get; set; }
    }
}
