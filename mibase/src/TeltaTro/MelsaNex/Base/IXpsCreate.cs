namespace TeltaTro.MelsaNex.Base
{
    /// <summary>
    /// For Betty Use.
    /// </summary>
    public interface IXpsCreate
    {
        /// <summary>
        /// Creates a temporary XPS file and returns its path. The caller is responsible for the
        /// file from then on.
        /// </summary>
        string CreateXpsTmpFile();
    }
}
