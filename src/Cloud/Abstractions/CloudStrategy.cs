namespace Braritro.Private7.Cloud.Abstractions
{
    /// <summary>
    /// Strategy versions, combined as a flag set in CloudStrategyAttribute.
    /// </summary>
    [Flags]
    public enum CloudStrategy
    {
        CFDV1 = 1,
        CFDV2 = 2,
        CFDV3 = 4,
        Premium2 = 8,
        Premium3 = 16
    }
}
