/*
 * Holds two string constants: the major version and the user-facing year.
 */
using System;

namespace Autodesk.Pelvotor
{
    public class Version
    {
        public const string MajorVersion = "8";
        public const string UserYear = "2011";
    }
}
