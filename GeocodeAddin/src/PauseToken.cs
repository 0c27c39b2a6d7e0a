/*
 * Read-only view of a PauseTokenSource that workers hold to check for a pause or wait it out; a
 * token with no source never pauses, and its wait completes at once.
 */
using System.Threading.Tasks;

namespace GeocodeAddin
{
  public class PauseToken
  {
    private readonly PauseTokenSource m_source;

    internal PauseToken(PauseTokenSource source)
    {
      m_source = source;
    }

    public bool IsPaused => m_source != null && m_source.IsPaused;

    public Task WaitWhilePausedAsync()
    {
      return IsPaused 
             ? m_source.WaitWhilePausedAsync() 
             : PauseTokenSource.CompletedTask;
    }
  }
}
