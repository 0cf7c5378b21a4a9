/*
 * Adds nothing, so a quotation list entry exposes only IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class QuotationListResult : BaseIntegrationResult
    {
    }
}
