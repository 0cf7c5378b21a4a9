/*
 * Adds IntegrationId to the quotation creation fields; only its presence is checked, with no
 * length bound.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class QuotationUpdateCommand : QuotationCreateCommand
    {
        [Required(AllowEmptyStrings = false)]
        public string IntegrationId { get; set; }
    }
}
