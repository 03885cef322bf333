namespace ProtocalLibComomon
{
    /// <summary>
    /// The result of sending a parameter package.
    /// </summary>
    public enum PackageResult
    {
        Success,
        Failure,
    }

    /// <summary>
    /// The result of reading a parameter package back.
    /// </summary>
    public class PackageReadResult
    {
        public PackageResult State { get; set; }
    }
}
