/*
 * Listed quotation, reduced to the inherited IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class QuotationListResult : BaseIntegrationResult
    {
    }
}
