// The shell UI's own strings (the code names them in miui.Properties, which the repo lacks); data in MiuiResources.resx.
using System.Globalization;
using System.Resources;

namespace miui.Properties
{
  /// <summary>A strongly-typed resource class for looking up localized strings.</summary>
  public class Resources
  {
    private static ResourceManager resourceMan;

    internal Resources()
    {
    }

    public static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
          resourceMan = new ResourceManager("miui.Properties.Resources", typeof(Resources).Assembly);
        return resourceMan;
      }
    }

    public static CultureInfo Culture { get; set; }

    /// <summary>Looks up a localized string similar to GartaTix.</summary>
    public static string Message_Caption => ResourceManager.GetString("Message_Caption", Culture);

    /// <summary>Looks up a localized string similar to Expression....</summary>
    public static string LC_Option_Expression => ResourceManager.GetString("LC_Option_Expression", Culture);

    /// <summary>Looks up a localized string similar to Enter a number greater than zero.</summary>
    public static string PositiveNumber_Validation => ResourceManager.GetString("PositiveNumber_Validation", Culture);

    /// <summary>Looks up a localized string similar to Join....</summary>
    public static string Theme_TableField_Join => ResourceManager.GetString("Theme_TableField_Join", Culture);
  }
}
