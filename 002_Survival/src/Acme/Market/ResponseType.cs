/*
 * Outcomes a market operation can report, from success to purchasing being unavailable.
 */
namespace Acme.Market
{
    public enum ResponseType
    {
        Success,
        Unsuccess,
        Error,
        Restored,
        Pending,
        NotInitialized,
        PurchasingUnavailable
    }
}
