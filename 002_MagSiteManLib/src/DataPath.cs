/*
 * Gives the per-user application-data subfolder where the settings and site list files are kept by
 * default.
 */
using System;
using System.IO;

namespace MagSiteManLib
{
    public static class DataPath
    {
        public static string Directory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sample Works\\MagSiteMan3"); }
        }
    }
}
