using TeltaTro.Events;
using TeltaTro.Types;

namespace GeocodeAddin
{
  /// <summary>
  /// Static holders filled by GartaTixAddInBase.Initialize; both stay null until then.
  /// </summary>
  internal class MiApplication
  {
    public static IGartaTix MiApp;
    public static ITeltaTroEvents MiAppEvents;
  }
}
