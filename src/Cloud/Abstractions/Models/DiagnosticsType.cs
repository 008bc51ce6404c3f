/*
 * Kinds of diagnostics record: a tick, a completed command, a heartbeat.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum DiagnosticsType
    {
        Tick,
        CommandCompleted,
        Heartbeat,
    }
}
