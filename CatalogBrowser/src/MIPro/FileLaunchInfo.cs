/*
 * Carries one file to be launched plus optional named parameters that a handler can attach for the
 * launcher, such as a table alias.
 */
using System.Collections.Generic;
using System.IO;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Holds information to perform a launch of a specified file
    /// </summary>
    public class FileLaunchInfo
    {
        /// <summary>
        /// Keys are compared with the default, case-sensitive string comparer.
        /// </summary>
        private Dictionary<string, object> _params = new Dictionary<string, object>();

        /// <summary>
        /// Constructs a new FileLaunchInfo for the specified info
        /// </summary>
        /// <param name="fileInfo">The file info</param>
        public FileLaunchInfo(FileInfo fileInfo)
        {
            FileInfo = fileInfo;
        }

        /// <summary>
        /// Gets the file info
        /// </summary>
        public FileInfo FileInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Adds a new param to the info
        /// </summary>
        /// <param name="key">The param key</param>
        /// <param name="value">The param value</param>
        public void AddParam(string key, object value)
        {
            // Adding a key that is already present throws, since Dictionary.Add does not
            // overwrite.
            _params.Add(key, value);
        }

        /// <summary>
        /// Gets the value for the param with the specified key
        /// </summary>
        /// <param name="key">The param key</param>
        /// <returns>The param value for the specified key</returns>
        public object GetParam(string key)
        {
            // A missing key yields null rather than throwing, so null also covers a key stored
            // with a null value.
            if (_params.ContainsKey(key))
            {
                return _params[key];
            }
            return null;
        }
    }
}
