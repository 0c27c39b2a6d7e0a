/*
 * Reads command-line switches into an UploadSettings and an AppConfiguration, then starts the
 * uploader either headless or behind a MainWindow. Switches may come from the process arguments,
 * from command files read line by line, or from table-list files. The same parsing chain runs for
 * all three, and relative paths are resolved against the directory of whichever file is being
 * read. After parsing, FinalizeTableList merges folder-discovered tables, applies /ServerOperation
 * and /AppendAll, and marks every table initialized before the Uploader sees the settings.
 * WriteCommandLineArgs does the reverse, turning the settings back into a response file that
 * ProcessCommandFile can read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using EasyLoaderCore;
using RalnoTec.Properties;

// ReSharper disable once CheckNamespace
namespace WelviVio
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    /// <h3 id="StartApplication">End-user defined slot StartApplication</h3>
    /// @dot digraph StartApplication_cluster {

    /// // Source files:

    /// //  ${SOURCEDIR}/App.xaml.cs

    /// // ***************************************************************************
    /// // *** Start Application
    /// // ***************************************************************************

    ///  // WN slot: StartApplication - messages to other cluster activities:
    ///  " StartApplication" -> "Main0 UploadSettings and AppConfiguration instances" ;
    ///  " StartApplication" -> "Process command-line args" ;
    ///  " StartApplication" -> "Main5 Create Uploader instance and register WNP CB";
    ///  " StartApplication" -> "Main7 StartApplication- If /NoUI start upload else show MainWindow dialog";

    ///  "Main0 UploadSettings and AppConfiguration instances" [URL="#ac1"];

    ///  "Process command-line args" [URL="\ref ProcessCommandArgs", tooltip="Process command-line args"];

    ///  "Main5 Create Uploader instance and register WNP CB" [URL="#ma5"];

    ///  "Main7 StartApplication- If /NoUI start upload else show MainWindow dialog" [URL="#ma7"];

    /// }
    /// @enddot
    public partial class App
    {
        /// <summary>
        /// Stays null until StartApplication creates it after parsing succeeds, so the network
        /// handlers and the finally block both check for null before using it.
        /// </summary>
        private Uploader _uploader;

        /// <summary>
        /// Win32 call; -1 attaches to the parent process's console, so Console output from this
        /// windowed process shows in the console that launched it.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = false)]
        public static extern bool AttachConsole(int processId);

        /// <summary>
        /// Read-only view used by the static network-change handlers, which reach the uploader
        /// through Application.Current.
        /// </summary>
        public Uploader UploaderObj => _uploader;

        /// <summary>
        /// Assigned once in StartApplication after parsing; SaveOptionsFile depends on it being
        /// set, because it reads SaveCommandFileName from it.
        /// </summary>
        public AppConfiguration AppConfiguration { get; private set; }

        /// <summary>
        /// Matches a bare flag: it strips one leading '/' or '-' and compares the rest to each
        /// name, ignoring case, so "-help", "/HELP" and "/?" all match ("?", "Help"). The argument
        /// must be non-empty because arg[0] is read.
        /// </summary>
        private static bool IsSwitch(string arg, params string[] names)
        {
            // An argument without a '/' or '-' prefix is never a switch.
            if (arg[0] != '/' && arg[0] != '-')
                return false;
            arg = arg.Substring(1);
            // Whole-name comparison, so "/Ab" does not match "A"; only an exact name, in any case,
            // counts.
            return names.Any(p => string.Compare(p, arg, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Matches either "/name=value" or "/name value". In the second form the next argument is
        /// taken as the value and i is advanced so the caller's loop skips it. Example: args ["/S",
        /// "Data Source=x"] at i=0 gives value "Data Source=x" and i=1, and the loop's ++i then
        /// moves on to index 2.
        /// </summary>
        private static bool IsArgWithValue(string arg, string nextarg, ref int i, out string value, params string[] names)
        {
            // Callers read value only when this returns true, but it is cleared first so the out
            // parameter is always assigned.
            value = null;
            if (arg[0] != '/' && arg[0] != '-')
                return false;
            arg = arg.Substring(1);
            // argname=value
            if (names.Any(p => arg.StartsWith(p + "=", StringComparison.OrdinalIgnoreCase)))
            {
                // The value starts after the first '='. For "/S=Server=a;Db=b", arg is
                // "S=Server=a;Db=b" and value becomes "Server=a;Db=b", so later '=' characters
                // stay in the value.
                value = arg.Substring(arg.IndexOf('=') + 1);
                return true;
            }
            // argname value
            if (!names.Any(p => string.Compare(p, arg, StringComparison.OrdinalIgnoreCase) == 0))
                return false;
            // With no following argument (the caller passes "" at the end) or a following
            // "/switch", the space form does not match. The caller can then try the same name as a
            // plain switch, as with /A and /Save.
            if (string.IsNullOrWhiteSpace(nextarg) || nextarg.StartsWith("/"))
                return false;
            value = nextarg;
            // Consumes the next argument; this is why i is passed by ref.
            ++i;
            return true;
        }

        /// <summary>
        /// Prints help to the console that launched the process. ProcessCommandArgs returns false
        /// right after calling this, so StartApplication exits without starting an upload.
        /// </summary>
        private static void ShowCommandOptions()
        {
            // The result is ignored; if there is no parent console the WriteLine calls below
            // produce no visible output.
            AttachConsole(-1);
            Console.WriteLine("WelviVio Command-line Options");
            Console.WriteLine("  All parameters may be prefaced by either '/' or '-'");
            Console.WriteLine("\t/A[ppendAll][=ServerTableName]");
            Console.WriteLine("\t/B <value> | /SchemaName=<value>");
            Console.WriteLine("\t/C | /CreateIndexes");
            Console.WriteLine("\t/D <value> | /OutputFolder=<value>");
            Console.WriteLine("\t/E | /ExclusiveUse");
            Console.WriteLine("\t/F <value> | /LogFileName=<value>");
            Console.WriteLine("\t/G | /GrantAll");
            Console.WriteLine("\t/I | /NoCreateSpatialIndex");
            Console.WriteLine("\t/K[ NO_IDENTITY] | /AutomatedKey[=NO_IDENTITY]");
            Console.WriteLine("\t/L <value> | /TableList=<value>");
            Console.WriteLine("\t/M [MICODE|XY] | /SpatialObjectType=[MICODE|XY]commandfile");
            Console.WriteLine("\t/O <value> | /OracleConnectionString=<value>");
            Console.WriteLine("\t/Q | /QuitWhenDone");
            Console.WriteLine("\t/S <value> | /ConnectionString=<value>");
            Console.WriteLine("\t/T <value> | /Table=<value>, where value: TeltaTro Tab File;Server Table Name;[Range];CreateNew|Replace|Append;add_to_mapcatalog [true|false]");
            Console.WriteLine("\t/U | /NoCreatePrimaryKey");
            Console.WriteLine("\t/X <value> | /CommitInterval=<value>");
            Console.WriteLine("\t/Y <value> | /StyleColumnName=<value>");
            Console.WriteLine("\t/Z | /AutoSelectSqlServerSpatial");
            Console.WriteLine("\t/AppLocale=<value>");
            Console.WriteLine("\t/CommandFile=<value> | /cf=<value>, where value == path to command file");
            Console.WriteLine("\t/Folder=<value>, where value: FolderName;CreateNew|Replace|Append;add_to_mapcatalog_flag [true|false];include_subfolders_flag [true|false]");
            Console.WriteLine("\t/Min[imized]");
            Console.WriteLine("\t/NoStart");
            Console.WriteLine("\t/NoUi");
            Console.WriteLine("\t/Save[CommandArgs][=<value>]");
            Console.WriteLine("\t/TableUploadErrorThreshold=<value>");
            Console.WriteLine("\t/InsertRowErrorThreshold=<value>");
            Console.WriteLine("\t/ConvertWKBOnOracle");
            Console.WriteLine("\t/NoTreatEmptyStringAsNull");
            Console.WriteLine("\t/? | /Help -- Show this list of command options and terminate");
            Console.WriteLine("[Enter] to continue...");
        }

        /// <summary>
        /// Reads a table-list file. Each line holds the same value format as /Table (file;server
        /// name;range;operation;add-to-catalog), and blank lines and '#' comments are skipped. Each
        /// parsed table is appended to uploadSettings.Tables. Tables without an explicit operation
        /// are also recorded in DefaultTableOperations so that /ServerOperation can fill them in
        /// later. A missing file returns false; the /L caller ignores the result, so parsing
        /// continues.
        /// </summary>
        private static bool ProcessTableListFile(string filename, ref UploadSettings uploadSettings,
            ref AppConfiguration appConfiguration, string currentDirectory)
        {
            if (string.IsNullOrEmpty(filename))
                return false;
            if (uploadSettings == null)
                return false;
            // The name is stored as given on the command line, before it is resolved against
            // currentDirectory.
            uploadSettings.TableList = filename;
            var bReturn = true;
            try
            {
                // A relative list-file name is resolved against the directory of the command file
                // or the process; see GetFileDirectory.
                var fileDir = currentDirectory;
                GetFileDirectory(ref filename, ref fileDir);
                // Only FileNotFoundException is caught here. Other I/O errors, such as a missing
                // directory, propagate to ProcessCommandArgs, which shows them and aborts parsing.
                using var sr = new StreamReader(filename);
                string line;
                var tableArgs = new TableConfiguration();
                // One TableConfiguration is reused for every line; ProcessTableArgs calls
                // Initialize on it before parsing each line.
                while ((line = sr.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (string.IsNullOrEmpty(line))
                        continue;
                    if (line.StartsWith("#"))
                        continue;
                    // An empty line was already skipped, so each line handed over is non-empty.
                    bReturn = ProcessTableArgs(line, ref tableArgs);
                    if (!bReturn)
                        continue;
                    // The Table takes a snapshot of the parsed fields, so reusing tableArgs on the
                    // next line does not change tables already added.
                    var table = new Table(tableArgs.Name)
                    {
                        ServerTable = tableArgs.ServerName, AddToMapCatalog = tableArgs.AddToMapCatalog,
                        RangeString = tableArgs.RangeString,
                    };
                    // An explicit fourth field wins. Otherwise the table waits in
                    // DefaultTableOperations until ApplyDefaultOperation runs in
                    // FinalizeTableList.
                    if (tableArgs.TableOperationSet)
                        table.Operation = tableArgs.TableOperation;
                    else
                        appConfiguration.DefaultTableOperations.Add(table);
                    uploadSettings.Tables.Add(table);
                }
            }
            catch (FileNotFoundException)
            {
                // A missing list file gives false, but tables from lines already read stay in the
                // settings.
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Stores a connection for /S or /O. serverOrDSN records which switch supplied it ("S" or
        /// "O"), and WriteCommandLineArgs looks at its first letter to write the matching switch
        /// back. An optional "[name]" prefix becomes the FriendlyName.
        /// </summary>
        private static void ProcessConnectionString(string value, string serverOrDSN, ref UploadSettings uploadSettings)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(serverOrDSN) || uploadSettings == null)
                return;
            // Creates the connection only if none exists, so a later /S or /O overwrites the
            // fields of the same object instead of replacing it.
            uploadSettings.connection ??= new Connection();
            uploadSettings.connection.ServerOrDSN = serverOrDSN;
            var connectionString = value;
            if (value.StartsWith("["))
            {
                // Example: "[Prod]Data Source=x" has ']' at index 5, so FriendlyName is "Prod"
                // (Substring(1, 4)) and the connection string is "Data Source=x" (Substring(6)).
                var endFriendlyNameIndex = value.IndexOf(']');
                // Without a closing ']' the whole value, bracket included, is used as the
                // connection string.
                if (endFriendlyNameIndex > 0)
                {
                    uploadSettings.connection.FriendlyName = value.Substring(1, endFriendlyNameIndex - 1);
                    connectionString = value.Substring(endFriendlyNameIndex + 1);
                }
            }
            uploadSettings.connection.ConnectionString = connectionString;
        }

        /// <summary>
        /// Parses "file;server;range;operation;addToCatalog" into tableConfiguration, creating it
        /// if null and otherwise calling Initialize on it. Empty fields keep whatever the
        /// configuration already holds. A bad operation or boolean is silently ignored. It returns
        /// true for any non-empty value, because Split always yields at least one element.
        /// </summary>
        private static bool ProcessTableArgs(string value, ref TableConfiguration tableConfiguration)
        {
            var bReturn = false;
            if (tableConfiguration == null)
                tableConfiguration = new TableConfiguration();
            else
                tableConfiguration.Initialize();
            if (!string.IsNullOrEmpty(value))
            {
                string[] args;
                // A drive prefix such as "C:" is put into Name directly and only the rest is
                // split. Example: "C:\d\a.tab;Roads" gives Name "C:" + "\d\a.tab" and args
                // ["\d\a.tab", "Roads"].
                if ((value.Length > 1) && (value[1] == Path.VolumeSeparatorChar))
                {
                    tableConfiguration.Name = value.Substring(0, 2);
                    args = value.Substring(2).Split(new[] { ';' });
                }
                else
                    args = value.Split(new[] { ';' });
                if (args.Length > 0)
                {
                    tableConfiguration.Name += args[0];
                    // The default server table name is the file name without its extension
                    // ("a.tab" becomes "a"), and a non-empty second field replaces it.
                    tableConfiguration.ServerName = Path.GetFileNameWithoutExtension(tableConfiguration.Name);
                    bReturn = true;
                }
                if ((args.Length > 1) && (!string.IsNullOrEmpty(args[1])))
                    tableConfiguration.ServerName = args[1];
                if ((args.Length > 2) && (!string.IsNullOrEmpty(args[2])))
                    tableConfiguration.RangeString = args[2];
                if ((args.Length > 3) && (!string.IsNullOrEmpty(args[3])))
                {
                    try
                    {
                        // Enum.Parse is case-sensitive here, so "append" throws ArgumentException
                        // and is dropped, leaving the operation unset.
                        tableConfiguration.TableOperation =
                            (Operation)Enum.Parse(typeof(Operation), args[3]);
                    }
                    catch (ArgumentException)
                    {
                    }
                }
                if ((args.Length > 4) && (!string.IsNullOrEmpty(args[4])))
                {
                    try
                    {
                        // bool.Parse accepts "true" or "false" in any case; any other text throws
                        // FormatException and is ignored.
                        tableConfiguration.AddToMapCatalog = bool.Parse(args[4]);
                    }
                    catch (FormatException)
                    {
                    }
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Parses "folder;operation;addToCatalog;includeSubfolders" the same way ProcessTableArgs
        /// parses table values: a drive prefix is kept in Name, empty fields are skipped, and
        /// unparsable fields are silently ignored. It returns true for any non-empty value.
        /// </summary>
        private static bool ProcessFolderArgs(string value, ref FolderConfiguration folderConfiguration)
        {
            var bReturn = false;
            if (folderConfiguration == null)
                folderConfiguration = new FolderConfiguration();
            else
                folderConfiguration.Initialize();
            if (!string.IsNullOrEmpty(value))
            {
                string[] args;
                if ((value.Length > 1) && (value[1] == Path.VolumeSeparatorChar))
                {
                    folderConfiguration.Name = value.Substring(0, 2);
                    args = value.Substring(2).Split(new[] { ';' });
                }
                else
                    args = value.Split(new[] { ';' });
                // Name is the folder path; the caller checks it with Directory.Exists before using
                // it.
                if (args.Length > 0)
                {
                    folderConfiguration.Name += args[0];
                    bReturn = true;
                }
                if ((args.Length > 1) && (!string.IsNullOrEmpty(args[1])))
                {
                    try
                    {
                        // A folder with an explicit operation passes it to every table found in
                        // it; otherwise the found tables go to DefaultTableOperations.
                        folderConfiguration.TableOperation =
                            (Operation)Enum.Parse(typeof(Operation), args[1]);
                    }
                    catch (ArgumentException)
                    {
                    }
                }
                if ((args.Length > 2) && (!string.IsNullOrEmpty(args[2])))
                {
                    try
                    {
                        folderConfiguration.AddToMapCatalog = bool.Parse(args[2]);
                    }
                    catch (FormatException)
                    {
                    }
                }
                if ((args.Length > 3) && (!string.IsNullOrEmpty(args[3])))
                {
                    try
                    {
                        // When true, the caller searches subdirectories as well
                        // (SearchOption.AllDirectories).
                        folderConfiguration.IncludeSubFolders = bool.Parse(args[3]);
                    }
                    catch (FormatException)
                    {
                    }
                }
            }
            return bReturn;
        }

        /// <summary>
        /// A non-empty filename replaces the stored save name, so later calls to the one-argument
        /// overload write to the same file.
        /// </summary>
        public void SaveOptionsFile(UploadSettings uploadSettings, string filename)
        {
            if (!string.IsNullOrEmpty(filename))
                AppConfiguration.SaveCommandFileName = filename;
            SaveOptionsFile(uploadSettings);
        }

        /// <summary>
        /// Writes to AppConfiguration.SaveCommandFileName, which is either set by /Save or by the
        /// overload above. When it is empty, the default name in WriteCommandLineArgs applies.
        /// </summary>
        public void SaveOptionsFile(UploadSettings uploadSettings)
        {
            WriteCommandLineArgs(AppConfiguration.SaveCommandFileName, uploadSettings, AppConfiguration);
        }

        /// <summary>
        /// Writes the settings as a response file with one "/Name=value" or "/Flag" per line.
        /// Because '=' comes before any space on each line, ProcessCommandFile reads each line back
        /// as a single token. One-way flags (/CreateIndexes, /NoCreateSpatialIndex, ...) are
        /// written only when the setting holds the value that flag would set. Any exception is
        /// swallowed, so a failed save leaves no trace.
        /// </summary>
        private static void WriteCommandLineArgs(string filename, UploadSettings uploadSettings,
            AppConfiguration appConfiguration)
        {
            if (uploadSettings == null)
                return;
            // A relative default name ends up in the process's current directory.
            if (string.IsNullOrEmpty(filename))
                filename = "WelviVio.rsp";
            try
            {
                // StreamWriter truncates an existing file, so each save replaces the previous
                // contents.
                using var outputFile = new StreamWriter(filename);
                if (!string.IsNullOrEmpty(appConfiguration.AppLocale))
                    outputFile.WriteLine("/AppLocale={0}", appConfiguration.AppLocale);
                // With a target name this writes "/AppendAll=Name", which the parser's value form
                // reads back; without one it writes the bare switch.
                if (uploadSettings.AppendAll)
                    outputFile.WriteLine(!string.IsNullOrEmpty(uploadSettings.AppendAllServerTableName)
                        ? $"/AppendAll={uploadSettings.AppendAllServerTableName}" : "/AppendAll");
                if (!string.IsNullOrEmpty(uploadSettings.Schema))
                    outputFile.WriteLine("/SchemaName={0}", uploadSettings.Schema);
                if (uploadSettings.CreateIndexes)
                    outputFile.WriteLine("/CreateIndexes");
                if (!string.IsNullOrEmpty(uploadSettings.OutputDirectory))
                    outputFile.WriteLine("/OutputFolder={0}", uploadSettings.OutputDirectory);
                if (uploadSettings.ExclusiveUser)
                    outputFile.WriteLine("/ExclusiveUse");
                if (!uploadSettings.TreatEmptyStringAsNull)
                    outputFile.WriteLine("/NoTreatEmptyStringAsNull");
                if (!string.IsNullOrEmpty(uploadSettings.LogFileName))
                    outputFile.WriteLine("/LogFileName={0}", uploadSettings.LogFileName);
                if (uploadSettings.GrantPublicFullAccess)
                    outputFile.WriteLine("/GrantAll");
                if (!uploadSettings.CreateSpatialIndex)
                    outputFile.WriteLine("/NoCreateSpatialIndex");
                if (!uploadSettings.CreateIdentityColumn)
                    outputFile.WriteLine("/AutomatedKey=NO_IDENTITY");
                // Only a set value is written, and NONE writes nothing. SYSTEM_DEFAULT maps back
                // to /AutoSelectSqlServerSpatial, which the parser turns into SYSTEM_DEFAULT
                // again.
                if (uploadSettings.SpatialObjectType is SpatialObjectType sObjType)
                {
                    switch (sObjType)
                    {
                        case SpatialObjectType.MICODE:
                            outputFile.WriteLine("/SpatialObjectType=MICODE");
                            break;
                        case SpatialObjectType.XY:
                            outputFile.WriteLine("/SpatialObjectType=XY");
                            break;
                        case SpatialObjectType.SYSTEM_DEFAULT:
                            outputFile.WriteLine("/AutoSelectSqlServerSpatial");
                            break;
                    }
                }
                // NoUi and StartMinimized live in AppConfiguration, not UploadSettings, which is
                // why both objects are passed in.
                if (appConfiguration.NoUi)
                    outputFile.WriteLine("/NoUI");
                if (appConfiguration.StartMinimized)
                    outputFile.WriteLine("/Minimized");
                // Folder lines use the same field order that ProcessFolderArgs parses, so loading
                // the file enumerates the folders again.
                foreach (var folder in appConfiguration.Folders)
                    outputFile.WriteLine("/Folder={0};{1};{2};{3}", folder.Name, folder.TableOperation.ToString(),
                        folder.AddToMapCatalog.ToString(), folder.IncludeSubFolders.ToString());
                // Tables that came from a listed folder are skipped, because the /Folder line
                // above recreates them. Only tables given individually, or whose folder is no
                // longer listed, are written as /Table.
                foreach (var table in uploadSettings.Tables)
                    if (string.IsNullOrEmpty(table.SourceFolder) || !appConfiguration.Folders.Any(p =>
                        string.Compare(p.Name, table.SourceFolder, StringComparison.OrdinalIgnoreCase) == 0))
                        outputFile.WriteLine("/Table={0};{1};{2};{3};{4}", table.FileName, table.ServerTable,
                            table.RangeString, table.Operation.ToString(), table.AddToMapCatalog.ToString());
                // The enum name is written; on reload it falls into the Enum.Parse branch of the
                // /P handling.
                if (appConfiguration.ServerOperationSet)
                    outputFile.WriteLine("/ServerOperation={0}", appConfiguration.ServerOperation.ToString());
                if (uploadSettings.connection != null)
                    if (!string.IsNullOrEmpty(uploadSettings.connection.ServerOrDSN))
                    {
                        // "O" (from /O) selects OracleConnectionString; anything else, such as
                        // "S", selects ConnectionString. The friendly name is written back inside
                        // brackets so ProcessConnectionString splits it off again.
                        var argName =
                            char.ToUpper(uploadSettings.connection.ServerOrDSN[0]) == 'O'
                                ? "OracleConnectionString"
                                : "ConnectionString";
                        if (!string.IsNullOrEmpty(uploadSettings.connection.FriendlyName))
                            outputFile.WriteLine("/{0}=[{1}]{2}", argName, uploadSettings.connection.FriendlyName,
                                uploadSettings.connection.ConnectionString);
                        else
                            outputFile.WriteLine("/{0}={1}", argName, uploadSettings.connection.ConnectionString);
                    }
                if (uploadSettings.QuitWhenDone)
                    outputFile.WriteLine("/QuitWhenDone");
                if (!uploadSettings.CreatePrimaryKey)
                    outputFile.WriteLine("/NoCreatePrimaryKey");
                // These three numeric settings are written on every save, even when they hold
                // their defaults.
                outputFile.WriteLine("/CommitInterval={0}", uploadSettings.CommitInterval);
                outputFile.WriteLine("/TableUploadErrorThreshold={0}", uploadSettings.TableUploadErrorThreshold);
                outputFile.WriteLine("/InsertRowErrorThreshold={0}", uploadSettings.InsertRowErrorThreshold);
                // NO_STYLE is the sentinel the /Y parser maps to UseStyleColumn = false, so a
                // disabled style column survives the round trip.
                if (!uploadSettings.UseStyleColumn)
                    outputFile.WriteLine(@"/StyleColumnName=NO_STYLE");
                else if (!string.IsNullOrEmpty(uploadSettings.StyleColumnName))
                    outputFile.WriteLine("/StyleColumnName={0}", uploadSettings.StyleColumnName);
                if (uploadSettings.StartPaused)
                    outputFile.WriteLine("/NoStart");
                if (uploadSettings.ConvertWKBOnOracle)
                    outputFile.WriteLine("/ConvertWKBOnOracle");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resolves a path in place. A rooted filename only sets fileDir to its directory. A
        /// relative one is combined with fileDir, and fileDir becomes the directory of the result.
        /// Example: "out\log.txt" with fileDir "C:\work" gives "C:\work\out\log.txt" and fileDir
        /// "C:\work\out". When fileDir is null and the path is relative, neither value changes.
        /// </summary>
        private static void GetFileDirectory(ref string filename, ref string fileDir)
        {
            if (Path.IsPathRooted(filename))
                fileDir = Path.GetDirectoryName(filename);
            else if (fileDir != null)
            {
                filename = Path.Combine(fileDir, filename);
                fileDir = Path.GetDirectoryName(filename);
            }
        }

        /// <summary>
        /// Runs each line of a command file through ProcessCommandArgs as if it were typed on the
        /// command line. Relative paths inside the file resolve against the file's own directory,
        /// and nested /cf switches recurse. Reading stops at the first line that fails, and that
        /// false aborts the whole parse.
        /// </summary>
        private static bool ProcessCommandFile(string filename, ref UploadSettings uploadSettings,
            ref AppConfiguration appConfiguration, string currentDirectory)
        {
            if (string.IsNullOrEmpty(filename))
                return false;
            var bReturn = true;
            try
            {
                // fileDir ends up as the command file's directory and is passed on as
                // currentDirectory for every line.
                var fileDir = currentDirectory;
                GetFileDirectory(ref filename, ref fileDir);
                using var sr = new StreamReader(filename);
                string line;
                // The bReturn test stops the loop after a line that returns false, for example one
                // containing /Help.
                while (bReturn && ((line = sr.ReadLine()) != null))
                {
                    line = line.Trim();
                    if (string.IsNullOrEmpty(line))
                        continue;
                    if (line.StartsWith("#"))
                        continue;
                    // A line becomes two tokens only when a space comes before any '='. "/T
                    // C:\a.tab" gives ["/T", "C:\a.tab"], while "/Table=C:\My Files\a.tab" stays
                    // one token, so spaces inside an "=value" are kept.
                    var tokens = new List<string>();
                    var space = line.IndexOf(' ');
                    var eq = line.IndexOf('=');
                    if (space > 0)
                        if ((eq < 0) || (space < eq))
                        {
                            tokens.Add(line.Substring(0, space));
                            tokens.Add(line.Substring(space + 1));
                        }
                        else
                            tokens.Add(line);
                    else
                        tokens.Add(line);
                    // Each line is parsed on its own, so a switch's value must be on the same line
                    // as the switch.
                    bReturn = ProcessCommandArgs(tokens, ref uploadSettings, ref appConfiguration, fileDir);
                }
            }
            catch (FileNotFoundException)
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Applies the switches in args to the two settings objects. It returns false to stop
        /// startup, either for /Help or when any exception is thrown, including errors from nested
        /// command files. The else-if chain lets only the first matching test handle an argument.
        /// The value form of a name is tried before its bare form, and unrecognized arguments are
        /// ignored.
        /// </summary>
        private static bool ProcessCommandArgs(IList<string> args, ref UploadSettings uploadSettings,
            ref AppConfiguration appConfiguration, string currentDirectory)
        {
            if (uploadSettings == null)
                return false;
            if (appConfiguration == null)
                return false;
            try
            {
                // IsArgWithValue may advance i to consume a value argument, so the loop index
                // changes inside the body.
                for (var i = 0; i < args.Count; ++i)
                {
                    var arg = args[i];
                    // "" at the end makes the space form of a value switch fail cleanly instead of
                    // indexing past the list.
                    var nextarg = (i + 1 < args.Count) ? args[i + 1] : "";
                    if (IsSwitch(arg, "?", "Help"))
                    {
                        ShowCommandOptions();
                        return false;
                    }
                    string value;
                    // Lines in a nested command file resolve relative paths against that file's
                    // directory; only the file name given here resolves against currentDirectory.
                    if (IsArgWithValue(arg, nextarg, ref i, out value, "cf", "CommandFile"))
                    {
                        if (!ProcessCommandFile(value, ref uploadSettings, ref appConfiguration, currentDirectory))
                            return false;
                    }
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "AppLocale"))
                        appConfiguration.AppLocale = value;
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "A", "AppendAll"))
                    {
                        // This branch handles "/A=Name" or "/A Name"; a bare "/A" falls through to
                        // the IsSwitch test below. Only the text before the first ';' is used as
                        // the target server table.
                        uploadSettings.AppendAll = true;
                        var options = value.Split(new[] { ';' });
                        if (options.Length > 0)
                            uploadSettings.AppendAllServerTableName = options[0];
                    }
                    else if (IsSwitch(arg, "A", "AppendAll"))
                        uploadSettings.AppendAll = true;
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "B", "SchemaName"))
                        uploadSettings.Schema = value;
                    else if (IsSwitch(arg, "C", "CreateIndexes", "CreateIndices"))
                        uploadSettings.CreateIndexes = true;
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "D", "OutputFolder"))
                    {
                        // The output folder, the log file name and the save file are all resolved
                        // against currentDirectory; inside a command file that is the file's
                        // directory.
                        var fileDir = currentDirectory;
                        GetFileDirectory(ref value, ref fileDir);
                        uploadSettings.OutputDirectory = value;
                    }
                    else if (IsSwitch(arg, "E", "ExclusiveUse"))
                        uploadSettings.ExclusiveUser = true;
                    else if (IsSwitch(arg, "NoTreatEmptyStringAsNull"))
                        uploadSettings.TreatEmptyStringAsNull = false;
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "F", "LogFileName"))
                    {
                        var fileDir = currentDirectory;
                        GetFileDirectory(ref value, ref fileDir);
                        uploadSettings.LogFileName = value;
                    }
                    else if (IsSwitch(arg, "G", "GrantAll"))
                        uploadSettings.GrantPublicFullAccess = true;
                    else if (IsSwitch(arg, "I", "NoCreateSpatialIndex"))
                        uploadSettings.CreateSpatialIndex = false;
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "K", "AutomatedKey"))
                    {
                        // Only NO_IDENTITY, in any case, has an effect; any other value is
                        // consumed and ignored.
                        if (string.Compare(value, "NO_IDENTITY", true, CultureInfo.InvariantCulture) == 0)
                            uploadSettings.CreateIdentityColumn = false;
                    }
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "M", "SpatialObjectType"))
                    {
                        // The spatial type is taken from the first /M or /Z that sets it, and
                        // later ones are ignored. Values other than MICODE or XY leave it unset.
                        if ((uploadSettings.SpatialObjectType == null) &&
                            ((string.Compare(value, "MICODE", true, CultureInfo.InvariantCulture) == 0) ||
                             (string.Compare(value, "XY", true, CultureInfo.InvariantCulture) == 0)))
                        {
                            uploadSettings.SpatialObjectType ??= SpatialObjectType.NONE;
                            uploadSettings.SpatialObjectType = (string.Compare(value, "MICODE", true,
                                                                    CultureInfo.InvariantCulture) == 0)
                                ? SpatialObjectType.MICODE
                                : SpatialObjectType.XY;
                        }
                    }
                    else if (IsSwitch(arg, "NoUI"))
                        appConfiguration.NoUi = true;
                    else if (IsSwitch(arg, "Min", "Minimized"))
                        appConfiguration.StartMinimized = true;
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "L", "TableList"))
                        ProcessTableListFile(value, ref uploadSettings, ref appConfiguration, currentDirectory);
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "T", "Table"))
                    {
                        // A fresh TableConfiguration is used per /T, so fields from an earlier /T
                        // never carry over.
                        var tableArgs = new TableConfiguration();
                        ProcessTableArgs(value, ref tableArgs);
                        var table = new Table(tableArgs.Name)
                        {
                            ServerTable = tableArgs.ServerName, AddToMapCatalog = tableArgs.AddToMapCatalog,
                            RangeString = tableArgs.RangeString
                        };
                        // Same rule as in table-list files: without an explicit operation the
                        // table is recorded for ApplyDefaultOperation.
                        if (tableArgs.TableOperationSet)
                            table.Operation = tableArgs.TableOperation;
                        else
                            appConfiguration.DefaultTableOperations.Add(table);
                        uploadSettings.Tables.Add(table);
                    }
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "Folder"))
                    {
                        // The whole value, including its ";"-separated options, goes through
                        // GetFileDirectory, so a relative folder is made absolute before the
                        // fields are split.
                        var fileDir = currentDirectory;
                        GetFileDirectory(ref value, ref fileDir);
                        var folder = new FolderConfiguration();
                        ProcessFolderArgs(value, ref folder);
                        // A folder that does not exist is dropped without an error and is not
                        // recorded in Folders.
                        if (Directory.Exists(folder.Name))
                        {
                            appConfiguration.Folders.Add(folder);
                            var tables = new Collection<Table>();
                            // RecurseFolders holds static delegates. Each /Folder replaces them
                            // with a closure over its own tables collection before calling
                            // TraverseFolders, so every file path passed to ProcessFile becomes a
                            // Table for this folder only.
                            RecurseFolders.ProcessFile = delegate(string file)
                            {
                                var newTable = new Table(file) { AddToMapCatalog = folder.AddToMapCatalog };
                                tables.Add(newTable);
                            };
                            // Errors reported during traversal are discarded.
                            RecurseFolders.LogError = delegate { };
                            RecurseFolders.TraverseFolders(new[] { folder.Name },
                                folder.IncludeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                            // Folder tables go to FolderTables, not Tables. FinalizeTableList
                            // merges them later, skipping files already listed by /T or /L.
                            foreach (var table in tables)
                            {
                                if (folder.TableOperationSet)
                                    table.Operation = folder.TableOperation;
                                else
                                    appConfiguration.DefaultTableOperations.Add(table);
                                // SourceFolder lets WriteCommandLineArgs leave these tables out,
                                // because the /Folder line reproduces them.
                                table.SourceFolder = folder.Name;
                                appConfiguration.FolderTables.Add(table);
                            }
                        }
                    }
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "O", "OracleConnectionString"))
                        ProcessConnectionString(value, "O", ref uploadSettings);
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "P", "ServerOperation"))
                    {
                        // The single letters are matched case by case; anything else goes to
                        // Enum.Parse. Example: "/P=r" gives Replace, and "/P=Append" is parsed by
                        // name.
                        appConfiguration.ServerOperationSet = true;
                        switch (value)
                        {
                            case "A":
                            case "a":
                                appConfiguration.ServerOperation = Operation.Append;
                                break;
                            case "C":
                            case "c":
                                appConfiguration.ServerOperation = Operation.Create;
                                break;
                            case "R":
                            case "r":
                                appConfiguration.ServerOperation = Operation.Replace;
                                break;
                            default:
                                try
                                {
                                    appConfiguration.ServerOperation =
                                        (Operation)Enum.Parse(typeof(Operation), value);
                                }
                                catch (ArgumentException)
                                {
                                    // An unparsable value clears the flag, so
                                    // ApplyDefaultOperation leaves the pending tables untouched.
                                    appConfiguration.ServerOperationSet = false;
                                }
                                break;
                        }
                    }
                    else if (IsSwitch(arg, "Q", "QuitWhenDone"))
                        uploadSettings.QuitWhenDone = true;
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "S", "ConnectionString"))
                        ProcessConnectionString(value, "S", ref uploadSettings);
                    else if (IsSwitch(arg, "U", "NoCreatePrimaryKey"))
                        uploadSettings.CreatePrimaryKey = false;
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "X", "CommitInterval"))
                    {
                        long newValue;
                        // A non-numeric interval is ignored without a message.
                        if (long.TryParse(value, out newValue))
                            uploadSettings.CommitInterval = newValue;
                    }
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "TableUploadErrorThreshold"))
                    {
                        int newValue;
                        if (int.TryParse(value, out newValue))
                        {
                            // Both thresholds accept 0 to 100 inclusive. An out-of-range number
                            // keeps the previous value and prints a notice to the console; a
                            // non-numeric value is ignored without a message.
                            if (newValue >= 0 && newValue <= 100)
                                uploadSettings.TableUploadErrorThreshold = newValue;
                            else
                                Console.WriteLine(string.Format(
                                    RalnoTec.Properties.Resources.Err_Threshold_Command_Line_Arg_Ignored,
                                    "TableUploadErrorThreshold"));
                        }
                    }
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "InsertRowErrorThreshold"))
                    {
                        int newValue;
                        if (int.TryParse(value, out newValue))
                        {
                            if (newValue >= 0 && newValue <= 100)
                                uploadSettings.InsertRowErrorThreshold = newValue;
                            else
                                Console.WriteLine(string.Format(
                                    RalnoTec.Properties.Resources.Err_Threshold_Command_Line_Arg_Ignored, "InsertRowErrorThreshold"));
                        }
                    }
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "Y", "StyleColumnName"))
                    {
                        // NO_STYLE, in any case, turns the style column off; any other name turns
                        // it on and names the column.
                        uploadSettings.StyleColumnName = value;
                        uploadSettings.UseStyleColumn =
                            (string.Compare(value, "NO_STYLE", StringComparison.OrdinalIgnoreCase) != 0);
                    }
                    else if (IsSwitch(arg, "Z", "AutoSelectSqlServerSpatial"))
                    {
                        if (uploadSettings.SpatialObjectType == null)
                        {
                            uploadSettings.SpatialObjectType = SpatialObjectType.NONE;
                            uploadSettings.SpatialObjectType = SpatialObjectType.SYSTEM_DEFAULT;
                        }
                    }
                    else if (IsSwitch(arg, "NoStart"))
                        uploadSettings.StartPaused = true;
                    else if (IsArgWithValue(arg, nextarg, ref i, out value, "SaveCommandArgs", "Save"))
                    {
                        // "/Save=path" or "/Save path" sets the target; a bare /Save falls through
                        // to the branch below and uses WelviVio.rsp in currentDirectory. The file
                        // is written in StartApplication, after FinalizeTableList.
                        appConfiguration.SaveCommandFile = true;
                        var fileDir = currentDirectory;
                        GetFileDirectory(ref value, ref fileDir);
                        appConfiguration.SaveCommandFileName = value;
                    }
                    else if (IsSwitch(arg, "SaveCommandArgs", "Save"))
                    {
                        appConfiguration.SaveCommandFile = true;
                        var fileDir = currentDirectory;
                        var defaultFile = "WelviVio.rsp";
                        GetFileDirectory(ref defaultFile, ref fileDir);
                        appConfiguration.SaveCommandFileName = defaultFile;
                    }
                    else if (IsSwitch(arg, "ConvertWKBOnOracle"))
                        uploadSettings.ConvertWKBOnOracle = true;
                }
            }
            catch (Exception ex)
            {
                // In /NoUI mode the error is not shown. Either way parsing stops and
                // StartApplication exits.
                if (!appConfiguration.NoUi)
                    MessageBox.Show(ex.Message, RalnoTec.Properties.Resources.Main_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs only after a /ServerOperation that parsed successfully. Its operation is given to
        /// every table recorded without an explicit operation (from /T, /L and folders) and to
        /// every folder that did not name one.
        /// </summary>
        internal static void ApplyDefaultOperation(AppConfiguration appConfiguration)
        {
            if (!appConfiguration.ServerOperationSet)
                return;
            foreach (var table in appConfiguration.DefaultTableOperations)
                table.Operation = appConfiguration.ServerOperation;
            foreach (var folder in appConfiguration.Folders.Where(folder => !folder.TableOperationSet))
                folder.TableOperation = appConfiguration.ServerOperation;
        }

        /// <summary>
        /// Redirects all tables into one server table. With a target name, every table whose server
        /// name differs is retargeted there with Append. Without one, the first table's server name
        /// becomes the target and the later tables are retargeted to it. Example: tables a and b
        /// with "/AppendAll=Big": both become Append into Big, no table already had that name, so a
        /// gets its original operation back and creates Big while b appends.
        /// </summary>
        internal static void ApplyAppendAll(UploadSettings uploadSettings)
        {
            // Does nothing without /AppendAll or with no tables, which also keeps Tables[0] below
            // in range.
            if (!uploadSettings.AppendAll || (uploadSettings.Tables.Count == 0))
                return;
            var first = true;
            var append = false;
            var unadjustedServerTableName = string.Empty;
            // Captured before the loop so the first table's operation can be restored if the loop
            // sets it to Append.
            var firstOperation = uploadSettings.Tables[0].Operation;
            foreach (var table in uploadSettings.Tables)
            {
                // After the first pass without a name, AppendAllServerTableName has just been
                // filled in, so every later table takes this branch.
                if (!string.IsNullOrEmpty(uploadSettings.AppendAllServerTableName))
                {
                    // Ordinal comparison: a table already named exactly like the target is left as
                    // is and counts as the one that creates it.
                    if (string.CompareOrdinal(uploadSettings.AppendAllServerTableName, table.ServerTableNameString) ==
                        0)
                        append = true;
                    else
                    {
                        table.ServerTable = uploadSettings.AppendAllServerTableName;
                        table.UnadjustedServerNameString = unadjustedServerTableName;
                        table.Operation = Operation.Append;
                    }
                }
                else if (first)
                {
                    // The first table keeps its own operation and name, and its server name
                    // becomes the shared target.
                    uploadSettings.AppendAllServerTableName = table.ServerTableNameString;
                    unadjustedServerTableName = table.UnadjustedServerNameString;
                    first = false;
                    append = true;
                }
            }
            // When no table already had the target name, the first table gets its original
            // operation back so something creates the target before the others append to it.
            if (!append)
                uploadSettings.Tables[0].Operation = firstOperation;
        }

        /// <summary>
        /// Entry point for the whole program. It parses arguments, finalizes the table list, sets
        /// the culture, optionally saves a response file, starts the Uploader, and then either
        /// uploads directly (/NoUI) or runs the main window until it closes. Exceptions are
        /// swallowed, and the finally block always calls Term on an uploader that was created.
        /// </summary>
        internal static void StartApplication(string[] args)
        {
            // Creating the App makes it Application.Current, which the static network handlers
            // cast back to App.
            var app = new App();
            try
            {
                // AppLocale starts from the application config file, and an /AppLocale switch
                // overrides it.
                var appConfiguration = new AppConfiguration
                {
                    /// Main0 UploadSettings and AppConfiguration instances
                    NoUi = false,
                    StartMinimized = false,
                    AppLocale = ConfigurationManager.AppSettings["AppLocale"],
                    SaveCommandFile = false,
                    ServerOperationSet = false,
                };
                var uploadSettings = new UploadSettings();
                // A false result (help shown, or a parse error) returns at once; the finally block
                // runs but finds no uploader.
                if (!ProcessCommandArgs(args, ref uploadSettings, ref appConfiguration,
                        Environment.CurrentDirectory))
                    return;
                // Must run before the uploader is initialized, so the Uploader gets the merged and
                // adjusted table list.
                FinalizeTableList(uploadSettings, appConfiguration);
                app.AppConfiguration = appConfiguration;
                if (!string.IsNullOrEmpty(app.AppConfiguration.AppLocale))
                {
                    // An invalid culture name throws here; the outer catch swallows it and the
                    // application ends silently.
                    var ci = new CultureInfo(app.AppConfiguration.AppLocale);
                    Thread.CurrentThread.CurrentUICulture = ci;
                    Thread.CurrentThread.CurrentCulture = ci;
                    // WPF elements format with their Language property rather than the thread
                    // culture, so this makes the UI follow the chosen locale. OverrideMetadata may
                    // only be called once per type, which this single startup path satisfies.
                    FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                        new FrameworkPropertyMetadata(
                            XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.Name)));
                }
                // Saving happens after FinalizeTableList, so the file records table operations and
                // names as adjusted there.
                if (app.AppConfiguration.SaveCommandFile)
                    WriteCommandLineArgs(app.AppConfiguration.SaveCommandFileName, uploadSettings,
                        app.AppConfiguration);
                /// Main5 Create Uploader instance and register WNP CB
                app._uploader = new Uploader();
                // Init receives the same settings object that StartUpload or MainWindow will use.
                app._uploader.Init(uploadSettings);
                // Both network events only set a flag on the uploader; they are registered after
                // the uploader exists, so the handlers can find it.
                NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;
                NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
                if (app.AppConfiguration.NoUi)
                {
                    // In /NoUI mode QuitWhenDone is always forced on.
                    uploadSettings.QuitWhenDone = true;
                    app._uploader.StartUpload(uploadSettings);
                }
                else
                {
                    /// Main7 StartApplication- If /NoUI start upload else show MainWindow dialog
                    var wnd = new MainWindow(uploadSettings);
                    if (app.AppConfiguration.StartMinimized)
                        wnd.WindowState = WindowState.Minimized;
                    // Run blocks until the main window closes; only then does the finally block
                    // call Term.
                    app.Run(wnd);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every exit path, including parse failure (when _uploader is still null)
                // and a swallowed exception.
                if (app._uploader != null)
                    app._uploader.Term();
            }
        }

        /// <summary>
        /// Reports an address change by setting the uploader's network-changed flag to true. It
        /// does nothing if no uploader exists yet.
        /// </summary>
        private static void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            var uploader = ((App)Current).UploaderObj;
            uploader?.SetNetworkStatusChanged(true);
        }

        /// <summary>
        /// Handles availability changes the same way as address changes; e.IsAvailable is not read,
        /// so both events set the same flag.
        /// </summary>
        private static void NetworkChange_NetworkAvailabilityChanged(object sender,
            NetworkAvailabilityEventArgs e)
        {
            var uploader = ((App)Current).UploaderObj;
            uploader?.SetNetworkStatusChanged(true);
        }

        /// <summary>
        /// Completes the table list in a fixed order. Folder tables are merged first, so the
        /// default operation also reaches them. The default operation is applied before the Oracle
        /// renaming and before AppendAll, so AppendAll's Append overrides it for redirected tables.
        /// Finally every table is marked Initialized.
        /// </summary>
        private static void FinalizeTableList(UploadSettings uploadSettings, AppConfiguration appConfig)
        {
            foreach (var folderTable in appConfig.FolderTables)
            {
                var fn = folderTable.FileName;
                // Comparison is by file name, ignoring case, so a file listed explicitly with /T
                // or /L keeps its own settings and the copy found in a folder is dropped.
                if (uploadSettings.Tables.All(p => string.Compare(p.FileName, fn, StringComparison.OrdinalIgnoreCase) != 0))
                    uploadSettings.Tables.Add(folderTable);
            }
            ApplyDefaultOperation(appConfig);
            // For an Oracle connection, spaces in server table names are replaced with underscores
            // before AppendAll compares names. Example: "My Roads" becomes "My_Roads".
            if ((uploadSettings.connection != null) && uploadSettings.connection.IsOracle)
                foreach (var table in uploadSettings.Tables)
                    table.AdjustServerTableName(table.ServerTable.Replace(' ', '_'));
            ApplyAppendAll(uploadSettings);
            /* Initialize all tables in list: */
            foreach (var table in uploadSettings.Tables)
                table.Initialized = true;
        }
    }
}
