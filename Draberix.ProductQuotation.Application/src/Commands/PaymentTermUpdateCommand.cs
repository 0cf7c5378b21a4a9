/*
 * Payment term update input: the create rules plus a required IntegrationId of 1 to 50 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class PaymentTermUpdateCommand : PaymentTermCreateCommand
    {
        [Required( AllowEmptyStrings = false )]
        [MinLength( 1 )]
        [MaxLength( 50 )]
        public string IntegrationId { get; set; }
    }
}
