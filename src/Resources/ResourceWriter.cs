/*
 * Writes a byte array to a file, replacing any existing content.
 */
using System.IO;

namespace FarEastMod.Resources
{
    public static class ResourceWriter
    {
        public static void WriteTo(byte[] data, string path)
        {
            File.WriteAllBytes(path, data);
        }
    }
}
