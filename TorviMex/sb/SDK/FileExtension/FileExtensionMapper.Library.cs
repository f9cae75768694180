/*
 * MapExtension performs no mapping and returns true on every call.
 */
namespace TorviMex.sb.SDK.FileExtension;

class FileExtensionMapper
{
    public bool MapExtension()
    {
        return true;
    }
}
