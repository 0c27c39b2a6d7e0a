// Stand-in for the host's TeltaTro.Types object model (served by the native engine): scripts (saved SQL and
// MapBasic statements), script variables and Python scopes. The host's Python is IronPython here (NuGet package).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using IronPython.Hosting;
using IronPython.Runtime.Types;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;

namespace TeltaTro.Types
{
    /// <summary>A saved statement (SQL select, MapBasic, Python).</summary>
    public partial interface ITeltaTroScript
    {
        string Name { get; set; }
        string ScriptText { get; set; }
        string Text { get; }
        ScriptType ScriptType { get; set; }
        string Group { get; set; }
        string Owner { get; set; }
        string Description { get; set; }
        string Connection { get; set; }
        string FilePath { get; set; }
        bool Favorite { get; set; }
        DateTime LastAccessed { get; set; }
        IScriptVariables Variables { get; }
        bool HasVariables { get; }
        string Application { get; set; }
        bool BrowseOutput { get; set; }
        bool MapOutput { get; set; }
        bool FindOutput { get; set; }
        string CoordSys { get; set; }
        string DMBSOutputType { get; set; }
        string ToolKit { get; set; }
        bool IsModified { get; set; }
        StyleOverrideMode StyleOverrideMode { get; set; }
        int StyleOverrideColor { get; set; }
        DateTime Created { get; set; }
        string VariableDeclarations { get; }
        string VariableSetters { get; }
        string ScriptTextComplete { get; }
        void Save();
    }

    /// <summary>How a query's result layer is styled.</summary>
    public enum StyleOverrideMode
    {
        None = 0,
        Off = None,
        Auto,
        Manual,
        Specify,
        Rotate,
    }

    /// <summary>The kinds of script variables (the Input dialog's control types).</summary>
    public enum ScriptVariableType
    {
        String,
        List,
        Integer,
        SmallInt,
        LargeInt,
        Float,
        Logical,
        Date,
        Table,
        Column,
        Window,
        Layer,
        Values,
        File,
        CoordSys,
        ReadOnly,
        Color,
        Brush,
        Pen,
        Symbol,
        Font,
    }

    /// <summary>Plain script record.</summary>
    public partial class TeltaTroScript : CrossAppDomainObject, ITeltaTroScript, INotifyPropertyChanged
    {
        private ScriptVariables _variables = new ScriptVariables();
        private string _name;
        private string _scriptText;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged(); }
        }

        public string ScriptText
        {
            get { return _scriptText; }
            set { _scriptText = value; OnPropertyChanged(); }
        }

        /// <summary>The statement as run: variable declarations and setters, then the script text.</summary>
        public string Text => ScriptTextComplete;

        public ScriptType ScriptType { get; set; }
        public string Group { get; set; }
        public string Owner { get; set; }
        public string Description { get; set; }
        public string Connection { get; set; }
        public string FilePath { get; set; }
        public bool Favorite { get; set; }
        public DateTime LastAccessed { get; set; }
        public IScriptVariables Variables => _variables;
        public bool HasVariables => _variables.Count > 0;
        public string Application { get; set; }
        public bool BrowseOutput { get; set; }
        public bool MapOutput { get; set; }
        public bool FindOutput { get; set; }
        public string CoordSys { get; set; }
        public string DMBSOutputType { get; set; }
        public string ToolKit { get; set; }
        public bool IsModified { get; set; }
        public StyleOverrideMode StyleOverrideMode { get; set; }
        public int StyleOverrideColor { get; set; }
        public DateTime Created { get; set; } = DateTime.Now;

        /// <summary>The script this one was cloned from, or null.</summary>
        public ITeltaTroScript Parent { get; set; }

        /// <summary>The variable names, one per line.</summary>
        public string VariableNames => string.Join(Environment.NewLine, _variables.Select(v => v.Name));

        public string ScriptTextWithoutVariables => ScriptText;

        /// <summary>Writes the script text to FilePath (when set) and clears IsModified.</summary>
        public void Save()
        {
            if (!string.IsNullOrWhiteSpace(FilePath))
                System.IO.File.WriteAllText(FilePath, ScriptText ?? string.Empty);
            IsModified = false;
        }

        /// <summary>A copy whose Parent is this script.</summary>
        public TeltaTroScript Clone()
        {
            var clone = (TeltaTroScript)MemberwiseClone();
            clone.PropertyChanged = null;
            clone._variables = new ScriptVariables();
            foreach (var v in _variables)
                clone._variables.Add(v is ScriptVariable sv ? sv.Clone() : v);
            clone.Parent = this;
            return clone;
        }

        /// <summary>"Dim name As type" lines for the variables.</summary>
        public string VariableDeclarations
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var v in _variables)
                    sb.Append("Dim ").Append(v.Name).Append(" As ").Append(MapBasicType(v.Type)).Append(Environment.NewLine);
                return sb.ToString();
            }
        }

        /// <summary>"name = value" lines for the variables that have a value.</summary>
        public string VariableSetters
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var v in _variables.Where(v => v.Value != null))
                    sb.Append(v.Name).Append(" = ").Append(v.Value).Append(Environment.NewLine);
                return sb.ToString();
            }
        }

        public string ScriptTextComplete => VariableDeclarations + VariableSetters + ScriptText;

        private static string MapBasicType(ScriptVariableType type)
        {
            switch (type)
            {
                case ScriptVariableType.Integer:
                case ScriptVariableType.SmallInt:
                case ScriptVariableType.LargeInt:
                case ScriptVariableType.Float:
                case ScriptVariableType.Logical:
                case ScriptVariableType.Date:
                    return type.ToString();
                case ScriptVariableType.Window:
                case ScriptVariableType.Color:
                    return "Integer";
                case ScriptVariableType.Brush:
                case ScriptVariableType.Pen:
                case ScriptVariableType.Symbol:
                case ScriptVariableType.Font:
                    return type.ToString();
                default:
                    return "String";
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => Name;
    }

    /// <summary>The saved scripts.</summary>
    public partial interface ITeltaTroScripts : IList<ITeltaTroScript>
    {
    }

    /// <summary>Plain list of saved scripts.</summary>
    public partial class TeltaTroScripts : TeltaTroObservableCollection<ITeltaTroScript>, ITeltaTroScripts
    {
    }

    /// <summary>A variable of a script.</summary>
    public partial interface IScriptVariable
    {
        string Name { get; set; }
        ScriptVariableType Type { get; set; }
        string Value { get; set; }
        string Prompt { get; set; }
        string HelpText { get; set; }
        string DefaultValueExpr { get; set; }
        string ValuesExpr { get; set; }
        IDictionary<string, string> Properties { get; }
    }

    /// <summary>The variables of a script.</summary>
    public partial interface IScriptVariables : IList<IScriptVariable>
    {
    }

    /// <summary>Plain list of a script's variables.</summary>
    public partial class ScriptVariables : List<IScriptVariable>, IScriptVariables
    {
    }

    /// <summary>Plain script variable.</summary>
    public partial class ScriptVariable : IScriptVariable
    {
        public ScriptVariable()
        {
        }

        /// <summary>A new variable of the script (not yet in its Variables).</summary>
        public ScriptVariable(TeltaTroScript script)
        {
            Script = script;
        }

        public ScriptVariable(string name, ScriptVariableType type, string value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; set; }
        public ScriptVariableType Type { get; set; }
        public string Value { get; set; }
        public string Prompt { get; set; }
        public string HelpText { get; set; }
        public string DefaultValueExpr { get; set; }
        public string ValuesExpr { get; set; }
        public bool IsNew { get; set; }

        /// <summary>The script the variable belongs to, or null.</summary>
        public TeltaTroScript Script { get; set; }

        public IDictionary<string, string> Properties { get; private set; } = new Dictionary<string, string>();

        /// <summary>The properties as "key=value;key=value".</summary>
        public string PropertiesString
        {
            get { return string.Join(";", Properties.Select(p => p.Key + "=" + p.Value)); }
            set
            {
                Properties.Clear();
                ParseProperties(Properties, value);
            }
        }

        /// <summary>Adds the "key=value" pairs of a ";"-separated string (a bare key gets an empty value).</summary>
        public static void ParseProperties(IDictionary<string, string> properties, string text)
        {
            if (properties == null || string.IsNullOrWhiteSpace(text))
                return;
            foreach (var part in text.Split(';'))
            {
                if (string.IsNullOrWhiteSpace(part))
                    continue;
                var eq = part.IndexOf('=');
                var key = (eq < 0 ? part : part.Substring(0, eq)).Trim();
                var value = eq < 0 ? string.Empty : part.Substring(eq + 1).Trim();
                properties[key] = value;
            }
        }

        public ScriptVariable Clone()
        {
            var clone = (ScriptVariable)MemberwiseClone();
            clone.Properties = new Dictionary<string, string>(Properties);
            return clone;
        }

        public override string ToString() => Name;
    }

    /// <summary>A named Python scope of the host.</summary>
    public partial interface ITeltaTroPythonScope
    {
        string Name { get; }
        void ExecutePythonCode(string code, string fileName);
        IList<IPythonSymbol> GetSymbols(string parent);
        string GetSymbolDescription(IPythonSymbol symbol);
    }

    /// <summary>A Python symbol the editor asks the scope to describe.</summary>
    public partial interface IPythonSymbol
    {
        /// <summary>The symbol's name.</summary>
        string Text { get; }
        /// <summary>The object the symbol belongs to ("" at top level).</summary>
        string Stub { get; }
        bool IsInstance { get; }
        string Description { get; }
    }

    /// <summary>Plain Python symbol.</summary>
    public partial class PythonSymbolImpl : IPythonSymbol
    {
        public PythonSymbolImpl(string text, string stub, bool isInstance)
        {
            Text = text;
            Stub = stub;
            IsInstance = isInstance;
        }

        public string Text { get; }
        public string Stub { get; }
        public bool IsInstance { get; }
        public string Description { get; set; }
    }

    /// <summary>
    /// A Python scope of the host, run on IronPython: each scope is a module of its own engine. What the code
    /// prints goes to Output line by line; an error is thrown as "Type : message" (a syntax error adds
    /// ", file, line, column").
    /// </summary>
    public partial class TeltaTroPythonScope : CrossAppDomainObject, ITeltaTroPythonScope
    {
        private readonly ScriptEngine _engine = Python.CreateEngine();
        private readonly MemoryStream _printed = new MemoryStream();
        private readonly ScriptScope _scope;

        public TeltaTroPythonScope(string name)
        {
            Name = name;
            _engine.Runtime.IO.SetOutput(_printed, Encoding.UTF8);
            _engine.Runtime.IO.SetErrorOutput(_printed, Encoding.UTF8);
            _scope = _engine.CreateScope();
        }

        public string Name { get; }

        /// <summary>Takes each line the code prints; null drops them.</summary>
        public Action<string> Output { get; set; }

        public void ExecutePythonCode(string code, string fileName)
        {
            if (code == null)
                return;
            try
            {
                _engine.CreateScriptSourceFromString(code, fileName ?? "<string>", SourceCodeKind.Statements).Execute(_scope);
            }
            catch (Exception e)
            {
                string message, typeName;
                _engine.GetService<ExceptionOperations>().GetExceptionMessage(e, out message, out typeName);
                var syntax = e as SyntaxErrorException;
                throw new InvalidOperationException(syntax == null ? typeName + " : " + e.Message
                    : string.Format(CultureInfo.InvariantCulture, "{0} : {1}, {2}, {3}, {4}", typeName, e.Message, syntax.SourcePath, syntax.Line, syntax.Column), e);
            }
            finally
            {
                var printed = Encoding.UTF8.GetString(_printed.ToArray()).Replace("\r\n", "\n").TrimEnd('\n');
                _printed.SetLength(0);
                if (printed.Length > 0)
                    foreach (var line in printed.Split('\n'))
                        Output?.Invoke(line);
            }
        }

        /// <summary>The names the scope's code defined (parent empty), or the members of the object a dotted parent names.</summary>
        public IList<IPythonSymbol> GetSymbols(string parent)
        {
            IEnumerable<string> names;
            if (string.IsNullOrEmpty(parent))
            {
                names = _scope.GetVariableNames().Where(n => n != "__builtins__");
            }
            else
            {
                var owner = Resolve(parent);
                if (owner == null)
                    return new List<IPythonSymbol>();
                names = _engine.Operations.GetMemberNames(owner);
            }
            var stub = parent ?? string.Empty;
            return names.Select(n => (IPythonSymbol)new PythonSymbolImpl(n, stub, !(Resolve(stub.Length == 0 ? n : stub + "." + n) is PythonType))).ToList();
        }

        /// <summary>The object's doc string, else the name of its type.</summary>
        public string GetSymbolDescription(IPythonSymbol symbol)
        {
            var value = symbol == null ? null : Resolve(string.IsNullOrEmpty(symbol.Stub) ? symbol.Text : symbol.Stub + "." + symbol.Text);
            if (value == null)
                return string.Empty;
            object doc;
            if (_engine.Operations.TryGetMember(value, "__doc__", out doc) && doc is string text && !string.IsNullOrWhiteSpace(text))
                return text;
            return _engine.Operations.GetMember<string>(_engine.Operations.GetMember<object>(value, "__class__"), "__name__");
        }

        private object Resolve(string dotted)
        {
            var parts = dotted.Split('.');
            object value;
            if (!_scope.TryGetVariable(parts[0], out value))
                return null;
            foreach (var part in parts.Skip(1))
            {
                if (value == null || !_engine.Operations.TryGetMember(value, part, out value))
                    return null;
            }
            return value;
        }
    }
}
