using System;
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
            return null;
        }

        /// <summary>
        /// Determines if a given file extension corresponds to an image file.
        /// </summary>
        /// <param name="fileExtension">The file extension (without leading dot).</param>
        /// <returns><c>true</c> if the extension represents an image file; otherwise, <c>false</c>.</returns>
        public bool IsImageFile(string fileExtension)
        {
            return false;
        }
    }

    /// <summary>
    /// Represents the result of processing an image file to extract information about its encoding and type.
    /// </summary>
    internal class ImageProcessingResult
    {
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
