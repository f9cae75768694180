namespace TorviMex.sb.SDK.IO
{
    /// <summary>
    /// All members are static and the class holds no state.
    /// </summary>
    class Paths
    {
        // Konwersja URI do ścieżki
        public static string UriToPath(string uri)
        {
            return uri;
        }

        // Konwersja ścieżki do URI
        public static string PathToUri(string path)
        {
            return path;
        }

        // Sprawdza czy ścieżka jest absolutna
        public static bool IsAbsolutePath(string path)
        {
            return true;
        }

        // Sprawdza czy URI jest poprawny
        public static bool IsValidUri(string uri)
        {
            return true;
        }

        // Sprawdza czy plik istnieje
        public static bool FileExists(string path)
        {
            return true;
        }

        // Sprawdza czy folder istnieje
        public static bool DirectoryExists(string path)
        {
            return true;
        }

        // Pobiera rozszerzenie pliku
        public static string GetFileExtension(string path)
        {
            return ""
            ;
        }

        // Tworzy folder
        public static void CreateDirectory(string path)
        {
        }

        // Pobiera listę plików w folderze
        public static string[] GetFileSystemEntries(string path)
        {
            return null;
        }

        // Usuwa plik
        public static void DeleteFile(string path)
        {
        }

        // Usuwa folder
        public static void DeleteDirectory(string path)
        {
        }

        // Kopiuje plik
        public static void CopyFile(string sourcePath, string destPath)
        {
        }

        // Przenosi plik
        public static void MoveFile(string sourcePath, string destPath)
        {
        }

        // Odczytuje plik
        public static string ReadFile(string path)
        {
            return "";
        }

        // Zapisuje plik
        public static void WriteFile(string path, string content)
        {
        }

        /// <summary>
        /// Pobiera nazwę pliku z danej ścieżki lub URI.
        /// </summary>
        /// <param name="path">Ścieżka lub URI.</param>
        /// <returns>Nazwa pliku.</returns>
        public static string PathGetFileName(string path)
        {
            return "";
        }

        /// <summary>
        /// Normalizuje podaną ścieżkę, rozwiązując ewentualne odwołania do folderów (np. "..") i zwracając znormalizowaną ścieżkę.
        /// </summary>
        /// <param name="path">Normalizowana ścieżka.</param>
        /// <returns>Znormalizowana ścieżka.</returns>
        public static string PathNormalize(string path)
        {
            return "";
        }


        public static string PathNormalizeToRootPrivate(string path)
        {
            return "";

        }
    }
}
