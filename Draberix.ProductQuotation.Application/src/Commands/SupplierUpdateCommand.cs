/*
 * Adds a required IntegrationId of 1 to 50 characters to every create field and rule.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class SupplierUpdateCommand : SupplierCreateCommand
    {
        [Required(AllowEmptyStrings = false)]
        [MinLength(1)]
        [MaxLength(50)]
        public string IntegrationId { get; set; }
    }
}
