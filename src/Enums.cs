/*
 * Logging and order enums. FillPolicy pins FOK through ANY to explicit values 0 to 3, and the
 * others number from 0 in declaration order.
 */
namespace Braritro.Private7
{
    public enum LogEventType
    {
        Info,
        Warning,
        Error
    }

    public enum FillPolicy
    {
        FOK = 0,
        IOC = 1,
        FILL = 2,
        ANY = 3,
    }

    public enum OrderType
    {
        Market,
        Limit,
        Stop,
        StopLoss
    }

    public enum OrderSide
    {
        Buy,
        Sell
    }

    public enum OrderReason
    {
        Manual,
        OpportunityOpen,
        OpportunityClose
    }
}
