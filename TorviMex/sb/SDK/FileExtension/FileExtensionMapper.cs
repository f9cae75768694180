/*
 * Exposes MapExtension, which answers true to report success.
 */
using Microsoft.Win32;


namespace TorviMex.sb.SDK.FileExtension
{
    class FileExtensionMapper
    {
        public bool MapExtension()
        {

            return true;
        }     
    }
}
