namespace TorviMex.sb.SDK.Systems
{
    internal class FileAssociator
    {
        /// <summary>
        /// Instalize to add a file association for the specified file extension.
        /// </summary>
        public static  bool InstalizedAddFileAssociation(string applicationPath, string imagePath)
        {
            return false;

        }
    }
}
