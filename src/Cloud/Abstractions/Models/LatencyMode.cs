/*
 * Entry1, Exit1, Entry2 and Exit2, each paired with a CFM variant, then ExitAll.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum LatencyMode
    {
        Entry1,
        Entry1CFM,
        Exit1,
        Exit1CFM,
        Entry2,
        Entry2CFM,
        Exit2,
        Exit2CFM,
        ExitAll
    }
}
