/*
 * Identifies an existing quotation item by both ids and carries the reduced product shape used
 * when updating quotation items.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class QuotationItemUpdateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string QuotationItemId { get; set; }

        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string IntegrationId { get; set; }

        [Required]
        public ProductQuotationItemUpdateCommand Product { get; set; }
    }
}
