// Stand-in for the host's TeltaTro.Types object model: members that 007's dialogs, windows and view models
// call (TeltaTro.Controls part two). Written from the callers.
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace TeltaTro.Types
{
    /// <summary>Validates a script variable's name: not empty, only letters, numbers and underscore.</summary>
    public partial class VariableNameAndUniqueRule : ValidationRule
    {
        private static readonly Regex NameRegex = new Regex("^[A-Za-z0-9_]+$");

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var name = value as string;
            if (string.IsNullOrEmpty(name))
                return new ValidationResult(false, "Variable name cannot be empty.");
            if (!NameRegex.IsMatch(name))
                return new ValidationResult(false, "Variable name can only have letters, numbers and underscore.");
            return ValidationResult.ValidResult;
        }
    }
}

namespace TeltaTro.Types.Data
{
    public partial class Column
    {
        /// <summary>A column of the given table (null: a column that stands in no table).</summary>
        public Column(ITable table)
        {
            Table = table;
        }
    }
}

namespace TeltaTro.Types.Data
{
    public partial interface ITable
    {
        /// <summary>Whether the table cannot be edited.</summary>
        bool IsReadOnly { get; }
    }

    /// <summary>Table helpers the query builder calls.</summary>
    public static partial class TableExtensions007b
    {
        /// <summary>The aliases of the base tables a query table was made from ("A,B"); the alias itself for a base table.</summary>
        public static string BasetableAliases(this ITable table)
        {
            if (table == null)
                return null;
            var query = table.QueryString();
            if (string.IsNullOrWhiteSpace(query))
                return table.Alias;
            var match = System.Text.RegularExpressions.Regex.Match(query, @"\bfrom\s+(.*?)(\s+where\b|\s+group\s+by\b|\s+order\s+by\b|\s+into\b|$)",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            if (!match.Success)
                return table.Alias;
            var names = match.Groups[1].Value.Split(',');
            for (int i = 0; i < names.Length; i++)
                names[i] = names[i].Trim().Split(' ')[0];
            return string.Join(",", names);
        }
    }

    /// <summary>Type codes of a column as the data-access layer reports them ("AllType"), turned into column types.</summary>
    public static partial class ColumnTypeExtension
    {
        public static ColumnType FromAllTypeType(this int allType)
        {
            return System.Enum.IsDefined(typeof(ColumnType), allType) ? (ColumnType)allType : ColumnType.Undefined;
        }
    }

    /// <summary>Kinds of map object (MapBasic OBJ_TYPE_*; ft: feature type).</summary>
    public enum ObjType
    {
        ftNone = 0,
        ftArc = 1,
        ftEllipse = 2,
        ftLine = 3,
        ftPolyline = 4,
        ftPoint = 5,
        ftFrame = 6,
        ftPolygon = 7,
        ftRectangle = 8,
        ftRoundedRectangle = 9,
        ftText = 10,
        ftMultiPoint = 11,
        ftCollection = 12
    }

    /// <summary>MapperInfo() attribute codes the dialogs ask for.</summary>
    public enum MapperInfoType
    {
        Zoom = 1,
        CenterX = 3,
        CenterY = 4,
        NumLayers = 9,
        TimePlaybackEnable = 48
    }

    /// <summary>LayerInfo() attribute codes the dialogs ask for.</summary>
    public enum LayerInfo
    {
        Name = 1,
        Editable = 2,
        Selectable = 3
    }
}

namespace TeltaTro.Types
{
    /// <summary>A MapBasic statement failed: the engine's message and error code.</summary>
    public partial class MapBasicException : System.Exception
    {
        public MapBasicException(string message, int errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}

namespace TeltaTro.Types.Properties
{
    public static partial class Resources
    {
        public static string TimeConfiguration_None_Label => "None";
        public static string TimeConfiguration_OneTime_Label => "One time column";
        public static string TimeConfiguration_TwoTimes_Label => "Start and end time columns";
        public static string TimeConfiguration_DateAndTime_Label => "Date column and time column";
        public static string TimeConfiguration_TwoDateAndTime_Label => "Start and end date and time columns";
        public static string TimeConfiguration_OneDuration_Label => "Time column and duration";
        public static string TimeConfiguration_DateAndTimeDuration_Label => "Date and time columns and duration";
        public static string TimeConfiguration_WMS_TIME_Label => "WMS time dimension";
    }
}

namespace TeltaTro.Types
{
    public partial interface ITeltaTroScripts
    {
        /// <summary>The script of the given name (case-insensitive), or null.</summary>
        ITeltaTroScript this[string name] { get; }
    }

    public partial class TeltaTroScripts
    {
        public ITeltaTroScript this[string name]
        {
            get
            {
                foreach (var script in this)
                    if (string.Equals(script?.Name, name, System.StringComparison.OrdinalIgnoreCase))
                        return script;
                return null;
            }
        }
    }
}

namespace TeltaTro.Types
{
    public partial class WaitDialogHandler
    {
        /// <summary>Shows the wait window with the given text over the owner, without Cancel.</summary>
        public void Start(string waitText, System.IntPtr owner)
        {
            Start(null, waitText, owner, false);
        }
    }
}
