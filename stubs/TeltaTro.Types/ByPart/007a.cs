// Stand-in for the host's TeltaTro.Types assembly: the members 007's controls (part one) call and the
// other stand-in files lack — the open connections the Explorer lists.
namespace TeltaTro.Types
{
    /// <summary>An open database connection of the session.</summary>
    public partial interface IConnection
    {
        /// <summary>The connection string the Explorer shows and searches.</summary>
        string ConnectionString { get; }
    }
}
