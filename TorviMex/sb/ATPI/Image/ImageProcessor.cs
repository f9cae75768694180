/*
 * Reads an image file into a Base64 string, tagged with its extension as the type. Whether a file
 * counts as an image depends only on its extension from a fixed list; the bytes are never
 * inspected. ImageProcessingResult carries the success flag, the Base64 text and the type.
 */
using System;
using System.IO;
using System.Linq;
using TorviMex.sb.ATPI.WindowAplication.Abstract;
using System.Drawing;

namespace TorviMex.sb.ATPI.Image
{
    /// <summary>
    /// Processes images and converts them to Base64 strings along with information about the image type.
    /// </summary>
    internal class ImageProcessor
    {
        /// <summary>
        /// Converts an image file to a Base64 string representation and returns information about the image type.
        /// </summary>
        /// <param name="filePath">The path to the image file.</param>
        /// <returns>An <see cref="ImageProcessingResult"/> object containing the Base64 string representation and image type information.</returns>
        public ImageProcessingResult GetBase64Image(string filePath)
        {
            // The extension without its dot, in lower case: "C:\pics\Photo.PNG" gives "png", and a
            // path with no extension gives "".
            string type = Path.GetExtension(filePath).TrimStart('.').ToLowerInvariant();
            // A missing file or an extension outside the list gives Status false with null Result
            // and Type; no exception is raised for these cases.
            if (!File.Exists(filePath) || !IsImageFile(type))
            {
                return new ImageProcessingResult(false, null, null);
            }
            // Reads the whole file into memory at once, so the Base64 string is about four thirds
            // of the file size.
            return new ImageProcessingResult(true, Convert.ToBase64String(File.ReadAllBytes(filePath)), type);
        }

        /// <summary>
        /// Determines if a given file extension corresponds to an image file.
        /// </summary>
        /// <param name="fileExtension">The file extension (without leading dot).</param>
        /// <returns><c>true</c> if the extension represents an image file; otherwise, <c>false</c>.</returns>
        public bool IsImageFile(string fileExtension)
        {
            string[] imageExtensions = { "png", "jpg", "jpeg", "gif", "bmp", "webp", "ico", "svg", "tif", "tiff" };
            // Null is compared as null and matches nothing, so it returns false.
            return imageExtensions.Contains(fileExtension?.ToLowerInvariant());
        }
    }

    /// <summary>
    /// Represents the result of processing an image file to extract information about its encoding and type.
    /// </summary>
    internal class ImageProcessingResult
    {
        /// <summary>
        /// On success Result is Base64 and Type is the lower-case extension; on failure both are
        /// null.
        /// </summary>
        public ImageProcessingResult(bool status, string result, string type)
        {
            Status = status;
            Result = result;
            Type = type;
        }

        /// <summary>
        /// Gets a value indicating whether the image processing was successful.
        /// </summary>
        public bool Status { get; }
        /// <summary>
        /// Gets the Base64-encoded representation of the image.
        /// </summary>
        public string Result { get; }

        /// <summary>
        /// Gets the format of the image, such as "png", "jpg", or "gif".
        /// </summary>
        public string? Type { get; }
    }
}
