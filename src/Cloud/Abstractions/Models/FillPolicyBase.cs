/*
 * Same names and explicit values 0 to 3 as FillPolicy in Enums.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum FillPolicyBase
    {
        FOK = 0,
        IOC = 1,
        FILL = 2,
        ANY = 3,
    }
}
