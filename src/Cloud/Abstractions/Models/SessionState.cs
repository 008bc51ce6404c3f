/*
 * Session is Trading, the default zero, DrawdownReached, or Emergency.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum SessionState
    {
        Trading,
        DrawdownReached,
        Emergency,
    }
}
