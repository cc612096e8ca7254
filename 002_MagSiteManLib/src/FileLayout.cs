/*
 * Maps a deployment root to a fixed layout of subfolders: master, public, private and management
 * roots, plus per-site and per-version folders beneath them. Every getter except the last creates
 * its folder on demand and returns the full path. The nested getters go through the matching root
 * getter, so both levels exist afterwards. Paths are joined with backslashes, so the layout
 * assumes Windows separators.
 */
using System.IO;

namespace MagSiteManLib
{
    public class FileLayout
    {
        private const string masterImageRootDirectoryName = "master";
        private const string publicRootDirectoryName = "public";
        private const string privateRootDirectoryName = "private";
        private const string managementRootDirectoryName = "management";

        /// <summary>
        /// Returns the joined path after making sure it exists. A missing chain of parents is
        /// created too, so a sub name that contains a backslash produces every level.
        /// </summary>
        private static string forceToCreateDirectory(string deployRoot, string subDirectoryName)
        {
            string fullpath = Path.Combine(deployRoot, subDirectoryName);
            if (!Directory.Exists(fullpath))
            {
                Directory.CreateDirectory(fullpath);
            }
            return fullpath;
        }


        public static string GetPublicRoot(string deployRoot)
        {
            return forceToCreateDirectory(deployRoot, publicRootDirectoryName);
        }

        public static string GetPrivateRoot(string deployRoot)
        {
            return forceToCreateDirectory(deployRoot, privateRootDirectoryName);
        }

        public static string GetMasterRoot(string deployRoot)
        {
            return forceToCreateDirectory(deployRoot, masterImageRootDirectoryName);
        }

        public static string GetManagemanetRoot(string deployRoot)
        {
            return forceToCreateDirectory(deployRoot, managementRootDirectoryName );
        }

        public static string GetPublicDirectory(string deployRoot,string siteID)
        {
            return forceToCreateDirectory(GetPublicRoot(deployRoot), siteID);
        }

        public static string GetPublicDirectoryForMain(string deployRoot, string siteID)
        {
            // For siteID "abc" this returns deployRoot\public\abc\main and creates abc and main if
            // they are missing.
            return forceToCreateDirectory(GetPublicRoot(deployRoot), siteID+"\\main");
        }

        public static string GetPublicDirectoryForExternal(string deployRoot, string siteID)
        {
            return forceToCreateDirectory(GetPublicRoot(deployRoot), siteID + "\\ext");
        }

        public static string GetPrivateDirectory(string deployRoot, string siteID)
        {
            return forceToCreateDirectory(GetPrivateRoot(deployRoot), siteID);
        }

        public static string GetMasterDirectory(string deployRoot, string version)
        {
            return forceToCreateDirectory(GetMasterRoot(deployRoot), version);
        }
        
        public static string GetMasterDirectoryWithoutCreateDirectory(string deployRoot,string version)
        {
            // Only the path to the version folder is joined, though GetMasterRoot still creates
            // the master root itself. Testing the result with Directory.Exists therefore leaves no
            // empty version folder behind.
            return Path.Combine(GetMasterRoot(deployRoot), version);
        }
    }

    /// <summary>
    /// Callback signature that receives a full directory path and returns nothing.
    /// </summary>
    public delegate void GetDeployDirectory(string fullpath);
}
