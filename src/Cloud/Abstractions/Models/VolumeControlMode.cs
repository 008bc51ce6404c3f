/*
 * Volume or Multiplier; Single is an alias sharing Volume's value 0.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum VolumeControlMode
    {
        Volume,
        Multiplier,
        Single = Volume,
    }
}
