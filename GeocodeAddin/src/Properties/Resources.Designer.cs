//------------------------------------------------------------------------------
// Strongly typed resources of the geocoding add-in (text in Resources.resx).
//------------------------------------------------------------------------------

namespace GeocodeAddin.Properties {
  using System;

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  internal class Resources {

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources() {
    }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
      get {
        if (object.ReferenceEquals(resourceMan, null)) {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GeocodeAddin.Properties.Resources", typeof(Resources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
      get {
        return resourceCulture;
      }
      set {
        resourceCulture = value;
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to EmptyField_Text.
    /// </summary>
    internal static string EmptyField_Text {
      get {
        return ResourceManager.GetString("EmptyField_Text", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to UnsupportedTable.
    /// </summary>
    internal static string UnsupportedTable {
      get {
        return ResourceManager.GetString("UnsupportedTable", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Mdal_tableWriteAccess_Error.
    /// </summary>
    internal static string Mdal_tableWriteAccess_Error {
      get {
        return ResourceManager.GetString("Mdal_tableWriteAccess_Error", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Mdal_tableReadAccess_Error.
    /// </summary>
    internal static string Mdal_tableReadAccess_Error {
      get {
        return ResourceManager.GetString("Mdal_tableReadAccess_Error", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to GeoCodeLevel_Street.
    /// </summary>
    internal static string GeoCodeLevel_Street {
      get {
        return ResourceManager.GetString("GeoCodeLevel_Street", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to GeoCodeLevel_StreetToolTip.
    /// </summary>
    internal static string GeoCodeLevel_StreetToolTip {
      get {
        return ResourceManager.GetString("GeoCodeLevel_StreetToolTip", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to GeoCodeLevel_Postal.
    /// </summary>
    internal static string GeoCodeLevel_Postal {
      get {
        return ResourceManager.GetString("GeoCodeLevel_Postal", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to GeoCodeLevel_PostalToolTip.
    /// </summary>
    internal static string GeoCodeLevel_PostalToolTip {
      get {
        return ResourceManager.GetString("GeoCodeLevel_PostalToolTip", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to GeoCodeLevel_Best.
    /// </summary>
    internal static string GeoCodeLevel_Best {
      get {
        return ResourceManager.GetString("GeoCodeLevel_Best", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to GeoCodeLevel_BestToolTip.
    /// </summary>
    internal static string GeoCodeLevel_BestToolTip {
      get {
        return ResourceManager.GetString("GeoCodeLevel_BestToolTip", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Geocode.
    /// </summary>
    internal static string AddIn_Caption {
      get {
        return ResourceManager.GetString("AddIn_Caption", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Choose an input table..
    /// </summary>
    internal static string Geocode_NoInputTable {
      get {
        return ResourceManager.GetString("Geocode_NoInputTable", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Column '{0}' is not in the input table '{1}'..
    /// </summary>
    internal static string Geocode_MissingInputColumn {
      get {
        return ResourceManager.GetString("Geocode_MissingInputColumn", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Column '{0}' is not in the output table '{1}'..
    /// </summary>
    internal static string Geocode_MissingOutputColumn {
      get {
        return ResourceManager.GetString("Geocode_MissingOutputColumn", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to {0} of {1} records geocoded..
    /// </summary>
    internal static string Geocode_Progress {
      get {
        return ResourceManager.GetString("Geocode_Progress", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Geocoding paused..
    /// </summary>
    internal static string Geocode_Paused {
      get {
        return ResourceManager.GetString("Geocode_Paused", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Geocoding cancelled: {0} of {1} records geocoded..
    /// </summary>
    internal static string Geocode_Cancelled {
      get {
        return ResourceManager.GetString("Geocode_Cancelled", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to The geocoding service failed: {0}.
    /// </summary>
    internal static string Geocode_ServiceError {
      get {
        return ResourceManager.GetString("Geocode_ServiceError", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Table '{0}' has geocoding results that are not saved. Commit or revert them?.
    /// </summary>
    internal static string PendingEdits_Message {
      get {
        return ResourceManager.GetString("PendingEdits_Message", resourceCulture);
      }
    }
  }
}
