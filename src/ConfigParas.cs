/*
 * Reads two appSettings values lazily and caches them in static fields.
 */
using System;
using System.Configuration;

namespace Elnotra.Model
{
    public static class ConfigParas
    {
        private static string _dataFolder = null;
        public static string DataFolder
        {
            get
            {
                // A non-empty cached or assigned value is returned as is, while assigning null or
                // empty makes the next read load and resolve the setting again.
                if (!string.IsNullOrEmpty(_dataFolder)) return _dataFolder;
                // Example for the ".." case: BaseDirectory C:\App\bin\ with setting ..\Data trims
                // to C:\App\bin, is cut at the last backslash to C:\App, and gets \Data appended
                // to give C:\App\Data.
                _dataFolder = ConfigurationManager.AppSettings["DataFolder"];
                // No setting gives BaseDirectory plus "Data"; a ".\" prefix is replaced by
                // BaseDirectory, a ".." prefix by the parent folder of BaseDirectory.
                if (string.IsNullOrEmpty(_dataFolder))
                    _dataFolder = System.AppDomain.CurrentDomain.BaseDirectory + "Data";
                else if (_dataFolder.StartsWith(@".\"))
                    _dataFolder = System.AppDomain.CurrentDomain.BaseDirectory + _dataFolder.Substring(2, _dataFolder.Length - 2);
                else if (_dataFolder.StartsWith(".."))
                    _dataFolder = System.AppDomain.CurrentDomain.BaseDirectory.Substring(0, System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\').LastIndexOf(@"\")) + _dataFolder.Substring(2, _dataFolder.Length - 2);
                return _dataFolder;
            }
            set { _dataFolder = value; }
        }

        private static int _modelCache = -1;
        public static int ModelCache
        {
            get
            {
                // A missing or non-numeric setting gives 10. A negative configured value is
                // returned but read again on every call, since only values of 0 or more count as
                // cached.
                if (_modelCache < 0)
                {
                    string strModelCache = ConfigurationManager.AppSettings["ModelCache"];
                    if (!int.TryParse(strModelCache, out _modelCache))
                        _modelCache = 10;
                }
                return _modelCache;
            }
        }
    }
}
