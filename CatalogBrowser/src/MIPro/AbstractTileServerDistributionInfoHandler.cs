/*
 * Turns a catalog distribution entry into a tile-server table in the host application and adds
 * that table to a map, instead of launching a file. Subclasses decide in CanHandle whether an
 * entry's URL suits them, and build a MapBasicTileParams from it in GetMapBasicTileParams. Handle
 * then gives those parameters a temporary file path, renders them into a Create Table statement,
 * runs it, and runs a Map From statement for the same sanitized table name. Cleanup holds no state
 * and does nothing.
 */
extern alias SchemaProviderDefinitions_MP4_0;

using System.Text;

namespace LANVARIO.MIPro
{
    using System;
    using System.Collections.Generic;
    using IDistributionInfo = SchemaProviderDefinitions_MP4_0::SchemaProviderDefinitions.IDistributionInfo;

    internal abstract class AbstractTileServerDistributionInfoHandler : ITileServerDistributionInfoHandler
    {
        public abstract bool CanHandle(IDistributionInfo info);

        public abstract MapBasicTileParams GetMapBasicTileParams(IDistributionInfo info);

        #region IDistributionInfoHandler Members

        /// <summary>
        /// Always returns null, so the caller gets no files to launch; the table exists only
        /// through the two statements sent to the host. Exceptions from GetMapBasicTileParams or
        /// from the host calls are not caught here.
        /// </summary>
        public List<FileLaunchInfo> Handle(IDistributionInfo info)
        {
            MapBasicTileParams tileParams = GetMapBasicTileParams(info);
            // providing the FilePath allows TeltaTro to cache the tiles locally (for all TILESERVER tables)
            tileParams.FilePath = FileUtilities.GetMiProTempFilePathWithoutExtension();

            // The create statement must run before Map From, because the second statement names
            // the table that the first one makes.
            string mapBasicCreateTableStatement = BuildMapBasicCreateTableStatement(tileParams);
            TeltaTro.MelsaNex.Interop.InteropServices.TeltaTroApplication.Do(mapBasicCreateTableStatement);
            
            // The name passes through the same ToTableIdentifier as in the create statement, so
            // both statements refer to one table.
            string mapBasicMapTableStatement = "Map From " + ToTableIdentifier(tileParams.TableName);
            TeltaTro.MelsaNex.Interop.InteropServices.TeltaTroApplication.Do(mapBasicMapTableStatement);

            return null; // do not launch anything
        }

        public void Cleanup()
        {
            // no-op
        }

        #endregion

        /// <summary>
        /// Replaces every character other than a letter, digit or underscore with an underscore and
        /// keeps the length; for example "My Map-1" becomes "My_Map_1". Null and empty names are
        /// returned unchanged.
        /// </summary>
        private static string ToTableIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            StringBuilder identifier = new StringBuilder(name.Length);
            foreach (char c in name)
            {
                identifier.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            }
            return identifier.ToString();
        }

        /// <summary>
        /// Clauses are written in a fixed order. The optional ones (File, MinLevel, Width, the two
        /// timeouts and AttributionText) are appended only when set. Quoted values have embedded
        /// quotes doubled, so a"b is written as "a""b".
        /// </summary>
        private string BuildMapBasicCreateTableStatement(MapBasicTileParams tileParams)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Create Table ").Append(ToTableIdentifier(tileParams.TableName));
            if (tileParams.FilePath != null)
            {
                stringBuilder.Append(" File \"").Append(tileParams.FilePath).Append("\"");
            }
            stringBuilder.Append(" Type TILESERVER");
            stringBuilder.Append(" TileType \"").Append(tileParams.TileTypeValue.ToString()).Append("\"");
            // A null URL still produces the URL clause with an empty quoted value, because
            // Append(null) adds nothing.
            stringBuilder.Append(" URL \"").Append(tileParams.UrlWithTokens == null ? null : tileParams.UrlWithTokens.Replace("\"", "\"\"")).Append("\"");
            // The enum is cast to its number, so StartTileNum.One is written as StartTileNum 1.
            stringBuilder.Append(" StartTileNum ").Append((int) tileParams.StartTileNumber);
            stringBuilder.Append(" MaxLevel ").Append(tileParams.MaxLevel);
            if (tileParams.MinLevel != null)
            {
                stringBuilder.Append(" MinLevel ").Append(tileParams.MinLevel);
            }
            stringBuilder.Append(" Height ").Append(tileParams.Height);
            if (tileParams.Width != null)
            {
                stringBuilder.Append(" Width ").Append(tileParams.Width);
            }
            if (tileParams.ReadTimeout != null)
            {
                stringBuilder.Append(" ReadTimeout ").Append(tileParams.ReadTimeout);
            }
            if (tileParams.RequestTimeout != null)
            {
                stringBuilder.Append(" RequestTimeout ").Append(tileParams.RequestTimeout);
            }
            if (tileParams.AttributionText != null)
            {
                stringBuilder.Append(" AttributionText \"").Append(tileParams.AttributionText.Replace("\"", "\"\"")).Append("\"");
            }
            // CoordSys is appended unquoted and last, so it must already be a complete clause.
            stringBuilder.Append(" ").Append(tileParams.CoordSys);
            return stringBuilder.ToString();
        }
    }
}
