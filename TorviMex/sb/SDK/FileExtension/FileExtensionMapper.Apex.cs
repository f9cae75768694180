namespace TorviMex.sb.SDK.FileExtension
{
    /// <summary>
    /// Has no members; it adds no behaviour.
    /// </summary>
    internal class FileExtensionMapper
    {
    }
}
