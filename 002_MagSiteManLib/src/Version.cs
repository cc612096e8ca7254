/*
 * Compile-time name and release constants; FullName joins the name, "Version", the number and the
 * state in parentheses.
 */
using System;

namespace MagSiteManLib
{
    public class Version
    {
        public const string Number    = "0.04";
        public const string MyName    = "MagSiteMan3";
        public const string State     = "Alpha-Test";
        public const string FullName  = MyName + " Version " + Number + " (" + State + ")";
    }
}
