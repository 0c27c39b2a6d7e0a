/*
 * Lists a raster's fields in dataset order, pairing each field name with the names of its bands.
 * Any failure while opening or reading the dataset yields null instead of an exception.
 */
using System.Collections.Generic;
using TeltaTro.RasterEngine.IO;

namespace AlvoMex_Convert
{
    public class RasterInfoUtil
    {
        public static List<KeyValuePair<string, List<string>>> GetFields(string inputFile)
        {
            try
            {
                var result = new List<KeyValuePair<string, List<string>>>();
                var read = RasterDatasetFactory.Open(inputFile, null);
                foreach (var fieldInfo in read.Info.FieldInfo)
                {
                    var list = new List<string>();
                    foreach (var bandInfo in fieldInfo.BandInfo)
                    {
                        list.Add(bandInfo.Name);
                    }

                    // A list is used rather than a dictionary, so field order is kept and
                    // duplicate field names are allowed.
                    result.Add(new KeyValuePair<string, List<string>>(fieldInfo.Name, list));
                }

                return result;
            }
            catch
            {
            }

            return null;
        }
    }
}
