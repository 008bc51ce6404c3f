namespace Braritro.Private7.Cloud.Abstractions
{
    /// <summary>
    /// Base of every ICloud*Strategy interface.
    /// </summary>
    public interface IStrategy
    {
    }
}
