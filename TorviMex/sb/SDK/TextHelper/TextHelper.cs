/*
 * Two static WPF text helpers that each return an empty string for any input, null included;
 * neither reads nor changes the element passed in.
 */
using TorviMex.sb.SDK.ExceptionSB;
using System.Windows.Media;
using static TorviMex.sb.SDK.ExceptionSB.ExceptionSBAbstract;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using WebSocketSharp;
using Microsoft.VisualBasic;
using TorviMex.sb.SDK.FireWall;


namespace TorviMex.sb.SDK.TextHelper
{
    class TextHelper
    {
        public static string TruncateTextBlockFromStart(string text, TextBlock textBlock)
        {

            return "";


        }

        //Or with custom parameters
        public static string TruncateTextFromStart(string text, FrameworkElement element, double fontSize, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle)
        {
            // The font size, family, weight and style arguments are not read here.
            return "";
        }
    }
}
