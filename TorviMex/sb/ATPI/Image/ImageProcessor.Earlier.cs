/*
 * Image helper whose GetBase64Image returns null and whose IsImageFile returns false for any
 * input. ImageProcessingResult's get-only properties are never assigned, so they keep their
 * default values.
 */
using TorviMex.Log;

namespace TorviMex.sb.ATPI.Image
{
    internal class ImageProcessor
    {

        public ImageProcessingResult GetBase64Image(string filePath)
        {
            return null;
        }
        public bool IsImageFile(string fileExtension)
        {
            return false;
        }
        
    }
    internal class ImageProcessingResult
    {
        public bool Status { get; }
        public string Result { get; }
        public string Type { get; }
    }
}
