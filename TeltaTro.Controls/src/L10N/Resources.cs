/*
 * Looks up strings, bitmaps, icons and file streams embedded in one assembly, each kind kept in
 * its own resource table named "Strings", "Bitmaps", "Icons" or "Files", optionally behind a
 * dotted prefix. Each public getter checks the name, gets the ResourceManager for its table, and
 * passes it to GetResource, which fetches the object and checks its runtime type. A missing entry
 * raises ResourceNotFoundException and a wrong type raises ResourceTypeMismatchException, so a
 * getter never returns null. The managers for the fixed tables are created on first use and then
 * reused, while GetTableString builds a new one on each call.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using TeltaTro.Engine;

namespace TeltaTro.L10N
{
    public class Resources : IResources
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resourceAssembly"></param>
        public Resources(Assembly resourceAssembly)
        {
            if (resourceAssembly == null)
            {
                throw new ArgumentNullException();
            }
            _assembly = resourceAssembly;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resourceAssembly"></param>
        /// <param name="tablePrefix"></param>
        public Resources(Assembly resourceAssembly, String tablePrefix)
            : this(resourceAssembly)
        {
            // A null prefix is allowed and means table names are used bare; only an empty string
            // is rejected.
            if (tablePrefix != null && tablePrefix.Length == 0)
            {
                throw new ArgumentException();
            }
            _resTablePrefix = tablePrefix;

            // Appending the dot joins prefix "App.Res" and table "Strings" as "App.Res.Strings"; a
            // prefix that already ends in a dot is kept as given.
            if (_resTablePrefix != null && !_resTablePrefix.EndsWith("."))
            {
                _resTablePrefix += ".";
            }
        }
        #endregion Construction

        #region Public interface

        /// <summary>
        /// Retrieve string from the Strings table
        /// </summary>
        /// <param name="resName"></param>
        /// <returns></returns>
        public String GetString(string resName)
        {
            VerifyResourceName(resName);
            return (string)GetResource(StringResourceManager, resName, typeof(String));
        }

        /// <summary>
        /// Retrieve string from specified table
        /// </summary>
        /// <param name="resTable"></param>
        /// <param name="resName"></param>
        /// <returns></returns>
        public String GetTableString(string resTable, string resName)
        {
            // On this path only the table name goes through VerifyResourceName.
            VerifyResourceName(resTable);
            // Unlike the fixed tables, this ResourceManager is not cached, so a new one is built
            // on every call.
            ResourceManager rmTable = LoadResourceTable(resTable);
            return (string)GetResource(rmTable, resName, typeof(String));
        }

        /// <summary>
        /// The Strings entry is looked up first, so a missing name throws before String.Format
        /// fills placeholders such as {0} from args.
        /// </summary>
        public String GetString(string resName, params object[] args)
        {
            return String.Format(GetString(resName), args);
        }

        /// <summary>
        /// GetBitmap
        /// </summary>
        /// <param name="resName"></param>
        /// <returns></returns>
        public Bitmap GetBitmap(string resName)
        {
            VerifyResourceName(resName);
            return (Bitmap)GetResource(BitmapResourceManager, resName, typeof(Bitmap));
        }

        /// <summary>
        /// GetIcon
        /// </summary>
        /// <param name="resName"></param>
        /// <returns></returns>
        public Icon GetIcon(string resName)
        {
            VerifyResourceName(resName);
            return (Icon)GetResource(IconResourceManager, resName, typeof(Icon));
        }

        /// <summary>
        /// GetFile
        /// </summary>
        /// <param name="resName"></param>
        /// <returns></returns>
        public Stream GetFile(string resName)
        {
            VerifyResourceName(resName);
            return (Stream)GetResource(FileResourceManager, resName, typeof(Stream));
        }

        #endregion Public interface

        #region Helpers

        private void VerifyResourceName(String resName)
        {
            if (resName == null || resName.Length == 0)
            {
                // Empty names also raise ArgumentNullException, not ArgumentException.
                throw new System.ArgumentNullException();
            }
        }

        private ResourceManager LoadResourceTable(String tableName)
        {
            // With prefix "App.Res." and table "Icons" the base name is "App.Res.Icons"; with no
            // prefix it is just "Icons".
            String resPath = (_resTablePrefix != null) ? _resTablePrefix + tableName : tableName;

            return new ResourceManager(resPath, this._assembly);
        }

        private Object GetResource(ResourceManager rm, string resName, Type resType)
        {
            // GetObject resolves the name for the current UI culture, falling back through parent
            // cultures to the neutral resources.
            Object resource = rm.GetObject(resName);

            if (resource == null)
            {
                // BaseName carries the full prefixed table name, so the message names the exact
                // table that was searched.
                throw new TeltaTro.Engine.ResourceNotFoundException(resName, rm.BaseName, _assembly);
            }

            // The runtime type must match exactly, except that any Stream is accepted for a file
            // resource; otherwise a subclass of the requested type is rejected.
            if (resource.GetType() != resType)
            {
                // A file stored as a byte array is wrapped in a new MemoryStream, so each call
                // hands out a separate stream over the same bytes.
                if ((resType == typeof(Stream)) && (resource.GetType() == typeof(byte[])))
                {
                    return new MemoryStream((byte[])resource);
                }
                else if ((resType == typeof(Stream)) && (resource is Stream))
                {
                    // Stream is abstract, so GetType never equals it exactly and every Stream
                    // request reaches these branches; a concrete stream is returned as is.
                    return resource;
                }
                else
                {
                    throw new TeltaTro.Engine.ResourceTypeMismatchException(resName, resType, resource.GetType());
                }
            }

            // The runtime type equals resType exactly here, so the caller's cast succeeds.
            return resource;
        }
        #endregion Helpers

        #region Properties

        private ResourceManager StringResourceManager
        {
            get
            {
                // Loaded on the first string lookup and reused for the life of this instance.
                if (_stringResourceManager == null)
                {
                    _stringResourceManager = LoadResourceTable("Strings");
                }
                return _stringResourceManager;
            }
        }

        private ResourceManager FileResourceManager
        {
            get
            {
                if (_fileResourceManager == null)
                {
                    _fileResourceManager = LoadResourceTable("Files");
                }
                return _fileResourceManager;
            }
        }

        private ResourceManager BitmapResourceManager
        {
            get
            {
                if (_bitmapResourceManager == null)
                {
                    _bitmapResourceManager = LoadResourceTable("Bitmaps");
                }
                return _bitmapResourceManager;
            }
        }

        private ResourceManager IconResourceManager
        {
            get
            {
                if (_iconResourceManager == null)
                {
                    _iconResourceManager = LoadResourceTable("Icons");
                }
                return _iconResourceManager;
            }
        }

        private ResourceManager CursorResourceManager
        {
            get
            {
                if (_cursorResourceManager == null)
                {
                    _cursorResourceManager = LoadResourceTable("Cursors");
                }
                return _cursorResourceManager;
            }
        }
        #endregion Properties

        #region Member variables

        private Assembly _assembly;
        /// <summary>
        /// Null when no prefix was given; otherwise it always ends with a dot.
        /// </summary>
        private string _resTablePrefix;
        /// <summary>
        /// Each of these managers stays null until its property first loads the table.
        /// </summary>
        private ResourceManager _stringResourceManager;
        private ResourceManager _bitmapResourceManager;
        private ResourceManager _cursorResourceManager;
        private ResourceManager _iconResourceManager;
        private ResourceManager _fileResourceManager;
        #endregion Member variables
    }
}
