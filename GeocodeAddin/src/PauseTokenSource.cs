/*
 * Lets one side pause and resume work that others await through PauseToken. A pause is a pending
 * TaskCompletionSource held in _paused. Setting IsPaused true installs one only if none exists.
 * Setting it false swaps it out atomically and completes it, which releases every awaiter at once.
 */
using System.Threading;
using System.Threading.Tasks;

namespace GeocodeAddin
{
  public class PauseTokenSource
  {
    internal static readonly Task CompletedTask = Task.FromResult(true);
    private TaskCompletionSource<bool> _paused;

    public bool IsPaused
    {
      get => _paused != null;
      set
      {
        if (value)
        {
          Interlocked.CompareExchange(ref _paused, new TaskCompletionSource<bool>(), null);
        }
        else
        {
          while (true)
          {
            var tcs = _paused;
            if (tcs == null)
              return;

            if (Interlocked.CompareExchange(ref _paused, null, tcs) == tcs)
            {
              tcs.SetResult(true);
              break;
            }
          }
        }
      }
    }

    public PauseToken Token => new PauseToken(this);

    internal Task WaitWhilePausedAsync()
    {
      var cur = _paused;
      return cur != null ? cur.Task : CompletedTask;
    }
  }
}
