namespace Draberix.ProductQuotation.Core.Enums
{
    /// <summary>
    /// Open takes offers; Closed no longer does.
    /// </summary>
    public enum QuotationStatus
    {
        Open,
        Closed
    }
}
