using System;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace GeocodeAddin
{
  /// <summary>
  /// Runs work on the panel's UI thread. GeoCodeControl sets DispatchObject; until then, or when already on
  /// that thread, the work runs on the caller's thread.
  /// </summary>
  public static class DispatchService
  {
    public static Dispatcher DispatchObject { get; set; }

    public static void Invoke(Action action)
    {
      var dispatcher = DispatchObject;
      if (dispatcher == null || dispatcher.CheckAccess())
        action();
      else
        InvokeOn(dispatcher, action);
    }

    public static T Invoke<T>(Func<T> func)
    {
      var dispatcher = DispatchObject;
      if (dispatcher == null || dispatcher.CheckAccess())
        return func();
      return InvokeOn(dispatcher, func);
    }

    // Kept apart so that the dispatcher's Invoke overloads are bound only when a dispatcher is set.
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void InvokeOn(Dispatcher dispatcher, Action action)
    {
      dispatcher.Invoke(action);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static T InvokeOn<T>(Dispatcher dispatcher, Func<T> func)
    {
      return dispatcher.Invoke(func);
    }
  }
}
