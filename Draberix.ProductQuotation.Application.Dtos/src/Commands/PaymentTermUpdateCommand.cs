/*
 * Adds the IntegrationId of the payment term to update to all creation fields and their rules.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class PaymentTermUpdateCommand : PaymentTermCreateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string IntegrationId { get; set; }
    }
}
