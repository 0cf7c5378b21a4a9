/*
 * Quotation update input: the create rules plus an IntegrationId that is required but has no
 * length limits.
 */
using System.ComponentModel.DataAnnotations;

namespace Draberix.ProductQuotation.Application.Commands
{
    public class QuotationUpdateCommand : QuotationCreateCommand
    {
        [Required(AllowEmptyStrings = false)]
        public string IntegrationId { get; set; }
    }
}
