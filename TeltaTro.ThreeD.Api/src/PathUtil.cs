using System;
using System.IO;

namespace TeltaTro.ThreeD.Api
{
    /// <summary>
    /// Path helpers for the saved model: stored paths may be file URIs or paths relative to the
    /// model's folder.
    /// </summary>
    public static class PathUtil
    {
        /// <summary>
        /// Turns a file URI ("file:///C:/Views/city.json") into a local path; any other text,
        /// including relative paths and null, comes back as it is.
        /// </summary>
        public static string ConvertToLocalPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase) &&
                Uri.TryCreate(path, UriKind.Absolute, out var uri) && uri.IsFile)
                return uri.LocalPath;
            return path;
        }

        /// <summary>
        /// Returns path relative to basePath ("C:\Views\_3Dcache\a.json" from "C:\Views" gives
        /// "_3Dcache\a.json"). A relative path, a missing base, or a path on another root comes back
        /// unchanged.
        /// </summary>
        public static string GetRelativePath(string path, string basePath)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(basePath))
                return path;
            try
            {
                if (!Path.IsPathRooted(path) || !Path.IsPathRooted(basePath))
                    return path;
                var separator = Path.DirectorySeparatorChar.ToString();
                var baseFolder = basePath.EndsWith(separator) || basePath.EndsWith("/") ? basePath : basePath + separator;
                var baseUri = new Uri(Path.GetFullPath(baseFolder));
                var pathUri = new Uri(Path.GetFullPath(path));
                if (baseUri.Scheme != pathUri.Scheme)
                    return path;
                var relativeUri = baseUri.MakeRelativeUri(pathUri);
                if (relativeUri.IsAbsoluteUri)
                    return path;
                return Uri.UnescapeDataString(relativeUri.ToString()).Replace('/', Path.DirectorySeparatorChar);
            }
            catch (Exception)
            {
                return path;
            }
        }
    }
}
