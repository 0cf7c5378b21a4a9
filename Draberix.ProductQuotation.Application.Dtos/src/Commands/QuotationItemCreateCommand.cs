/*
 * Pairs a quotation item identifier with the full product it refers to, IntegrationId included.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Dtos.Commands
{
    public class QuotationItemCreateCommand
    {
        [Required(AllowEmptyStrings = false), MinLength(1), MaxLength(50)]
        public string QuotationItemId { get; set; }

        [Required]
        public ProductUpdateCommand Product { get; set; }
    }
}
