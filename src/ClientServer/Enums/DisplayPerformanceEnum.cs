/*
 * Display performance levels: an automatic setting plus three fixed tiers, from low to high.
 */
namespace jalnoVex.ClientServer.Enums
{
    public enum DisplayPerformanceEnum
    {
        Auto,
        Low,
        Middle,
        High
    }
}
