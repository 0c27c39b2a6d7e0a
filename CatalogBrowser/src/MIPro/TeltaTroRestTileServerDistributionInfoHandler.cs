/*
 * Handles tile URLs containing /tile. by rewriting a sample tile URL into a level/row/column
 * template, then refining the defaults from the server's description.json for that map.
 * GetMapBasicTileParams builds the template and the description URL in one pass over the path
 * segments, creates parameters with default level, height and coordinate system, and passes them
 * to MergeInMapDescriptionSettings. That method reads the level count, tile size, EPSG code and
 * bounds by plain string splitting, and swaps the bounds into the coordinate system clause. A
 * failure there leaves the remaining defaults in place.
 */
extern alias SchemaProviderDefinitions_MP4_0;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace LANVARIO.MIPro
{
    using IDistributionInfo=SchemaProviderDefinitions_MP4_0::SchemaProviderDefinitions.IDistributionInfo;
    using System;

    internal class TeltaTroRestTileServerDistributionInfoHandler : AbstractTileServerDistributionInfoHandler
    {
        private const ushort DEFAULT_MAX_LEVEL = 20;
        private const ushort DEFAULT_HEIGHT = 256;
        private const string DEFAULT_COORDSYS = "epsg:3857";
        /// <summary>
        /// Fed minX, minY, maxX and maxY in that order, producing for example Bounds(-10,-5)
        /// (10,5).
        /// </summary>
        private const string BOUNDS_FORMAT = "Bounds({0},{1}) ({2},{3})";

        public override bool CanHandle(IDistributionInfo info)
        {
            return info.Url.Contains("/tile.");
        }

        public override MapBasicTileParams GetMapBasicTileParams(IDistributionInfo info)
        {
            string tableName = info.Name;

            string urlToFetchDescription = null;

            StringBuilder modifiedUrl = new StringBuilder();
            string[] splittedUrl = info.Url.Split('/');
            MapBasicTileParams.StartTileNum startTileNum = MapBasicTileParams.StartTileNum.Zero; // default, unless timestamp found in URL
            for (int i = 0; i < splittedUrl.Length; i++)
            {
                if (i != 0)
                {
                    modifiedUrl.Append('/');
                }

                if (i == splittedUrl.Length - 2)
                { // y or y:x part
                    if (splittedUrl[i].Contains(":"))
                    {
                        modifiedUrl.Append("{ROW}:{COL}");
                        startTileNum = MapBasicTileParams.StartTileNum.One; // timestamp-based -> start tileNum at 1
                    }
                    else
                    {
                        modifiedUrl.Append("{ROW};{COL}");
                        startTileNum = MapBasicTileParams.StartTileNum.Zero;
                    }
                }
                else if (i == splittedUrl.Length - 3)
                { // z part
                    modifiedUrl.Append("{LEVEL}");
                }
                else
                {
                    modifiedUrl.Append(splittedUrl[i]);
                }

                /*
                 * Set up the URL to fetch the map description file
                 */
                if (i == splittedUrl.Length - 4) // go to ../MapName part of path
                {
                    urlToFetchDescription = modifiedUrl.ToString() + "/description.json";
                    if (tableName == null)
                    { // derive table name from path if not provided, not-null-ness guaranteed by caller
                        tableName = splittedUrl[i];
                    }
                }
            }

            var tileParams= new MapBasicTileParams(
                tableName,
                MapBasicTileParams.TileType.LevelRowColumn,
                modifiedUrl.ToString(),
                startTileNum,
                DEFAULT_MAX_LEVEL,
                DEFAULT_HEIGHT,
                InteropHelper.GetCoordSysFromEPSG(DEFAULT_COORDSYS)
                );

            // The defaults set above stay in place whenever the description cannot be fetched or
            // parsed.
            MergeInMapDescriptionSettings(urlToFetchDescription, ref tileParams);

            return tileParams;
        }

        private void MergeInMapDescriptionSettings(string urlToFetchDescription, ref MapBasicTileParams tileParams)
        {
            try
            {
                // A failed download, or any parse error below, is swallowed by the catch, possibly
                // after some fields were already changed.
                string jsonResult = new WebClient().DownloadString(urlToFetchDescription);
                /*
                 * Get to the back actual map description object, stripping away metadata wrappings, as they arise
                 */
                int responseIndex =
                    jsonResult.IndexOf("Response"); // array of map descriptions vs a single map description object
                // With a Response wrapper, the text after the first { that follows Response is
                // kept, minus that brace and the last two characters. Without the wrapper, only
                // the outermost braces are removed. Quotes are dropped afterwards so keys and
                // values can be split on commas and colons.
                if (responseIndex != -1)
                {
                    int openCurlyBraceIndex = jsonResult.IndexOf('{', responseIndex);
                    jsonResult = jsonResult.Substring(openCurlyBraceIndex + 1,
                                                      jsonResult.Length - openCurlyBraceIndex - 3);
                }
                else
                { // strip away outer wrapping curly braces
                    int openCurlyBraceIndex = jsonResult.IndexOf('{', 0);
                    jsonResult = jsonResult.Substring(openCurlyBraceIndex + 1,
                                                      jsonResult.Length - openCurlyBraceIndex - 2);
                }
                jsonResult = jsonResult.Trim().Replace("\"", "");

                string[] mapDescriptionFields = jsonResult.Split(',');
                foreach (var field in mapDescriptionFields)
                {
                    // A coordSys value written as epsg:3857 splits into coordSys, epsg and 3857,
                    // so entry[2] holds the code; a value not starting with epsg leaves the
                    // default.
                    string[] entry = field.Split(':');
                    string key = entry[0].Trim();
                    if (key.Equals("numberOfLevels", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // numberOfLevels becomes MaxLevel directly; a non-numeric value throws and
                        // ends the merge.
                        tileParams.MaxLevel = ushort.Parse(entry[1].Trim());
                    }
                    else if (key.Equals("coordSys", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (entry[1].Trim().Equals("epsg", StringComparison.InvariantCultureIgnoreCase))
                        {
                            tileParams.CoordSys = InteropHelper.GetCoordSysFromEPSG("epsg:" + entry[2].Trim());
                        }
                    }
                    else if (key.Equals("tileWidth", StringComparison.InvariantCultureIgnoreCase))
                    {
                        tileParams.Width = ushort.Parse(entry[1].Trim());
                    }
                    else if (key.Equals("tileHeight", StringComparison.InvariantCultureIgnoreCase))
                    {
                        tileParams.Height = ushort.Parse(entry[1].Trim());
                    }
                }
                string bounds = ParseBoundsFromJson(jsonResult);
                ReplaceBoundsString(bounds, ref tileParams);
            }
            catch (Exception)
            {
                // whatever description set through parameters and/or registered in TeltaTro.dat will be used
            }
        }

        /// <summary>
        /// Takes the text between the braces after a lowercase bounds key and picks out minX, minY,
        /// maxX and maxY. Missing keys stay empty, and no match at all gives Bounds(,) (,), which
        /// IsValidBoundsString rejects.
        /// </summary>
        private string ParseBoundsFromJson(string mapDescription)
        {
            string bounds = String.Empty;
            string boundsRegex = "bounds[\\s\\n\\r]*:[\\s\\n\\r]*\\{[\\s\\n\\r]*(.*)[\\s\\n\\r]*\\}";
            string boundsField = Regex.Match(mapDescription, boundsRegex).Groups[1].Value;

            string minX = String.Empty, minY = String.Empty, maxX = String.Empty, maxY = String.Empty;

            string[] boundsSubFields = boundsField.Split(',');
            foreach (var subField in boundsSubFields)
            {
                string[] entry = subField.Split(':');
                string key = entry[0].Trim();
                if (key.Equals("minX", StringComparison.InvariantCultureIgnoreCase))
                {
                    minX = entry[1].Trim();
                }
                else if (key.Equals("minY", StringComparison.InvariantCultureIgnoreCase))
                {
                    minY = entry[1].Trim();
                }
                else if (key.Equals("maxX", StringComparison.InvariantCultureIgnoreCase))
                {
                    maxX = entry[1].Trim();
                }
                else if (key.Equals("maxY", StringComparison.InvariantCultureIgnoreCase))
                {
                    maxY = entry[1].Trim();
                }
            }
            bounds = String.Format(BOUNDS_FORMAT, minX, minY, maxX, maxY);
            return bounds;
        }

        /// <summary>
        /// Cuts everything from the first Bounds in the clause to its end and appends the new
        /// bounds, so ... Bounds (a, b) (c, d) becomes ... Bounds(-10,-5) (10,5), and any text
        /// after the old bounds is lost. Nothing changes when the clause has no Bounds or the new
        /// string fails validation.
        /// </summary>
        private void ReplaceBoundsString(string bounds, ref MapBasicTileParams tileParams)
        {
            // continue with valid bounds
            string coordinates = tileParams.CoordSys;
            if (coordinates.Contains("Bounds") && IsValidBoundsString(bounds))
            {
                int coordLength = coordinates.Length;
                int indexOfBounds = coordinates.IndexOf("Bounds");
                coordinates = coordinates.Remove(indexOfBounds, coordLength - indexOfBounds);
                coordinates += bounds;
                tileParams.CoordSys = coordinates;
            }
        }

        private bool IsValidBoundsString(string bounds)
        {
            // Accepts signed decimals with an optional exponent, such as -1.5e3 or .5. The whole
            // string must be Bounds followed by exactly two parenthesized pairs.
            const string number = @"[-+]?(?:\d+\.?\d*|\.\d+)(?:[eE][-+]?\d+)?";
            string regexPattern = @"^Bounds\s*\(\s*" + number + @"\s*,\s*" + number + @"\s*\)\s*\(\s*" + number + @"\s*,\s*" + number + @"\s*\)$";
            return Regex.IsMatch(bounds, regexPattern);
        }
    }
}
