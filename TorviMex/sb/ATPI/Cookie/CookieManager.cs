/*
 * Holds add and read operations for cookies of a Chromium-based browser, but neither uses a
 * browser: Add returns false and Get returns null.
 */
using CefSharp;
using CefSharp.Wpf;
using System.Windows;
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.Cookie
{
    /// <summary>
    /// Manages cookies within a Chromium-based web browser.
    /// </summary>
    internal class CookieManager
    {
        /// <summary>
        /// Adds a new cookie to the specified Chromium-based web browser.
        /// </summary>
        /// <returns>True if the operation is successful; otherwise, false.</returns>
        public bool Add()
        {
            // Always false, whatever the browser state.
            return false;
        }

        /// <summary>
        /// Retrieves all cookies from the specified Chromium-based web browser.
        /// </summary>
        /// <returns>A JSON-formatted string containing all cookies in the browser if the operation is successful; otherwise, null.</returns>
        public string Get()
        {
            // Always null; the null-forgiving operator only silences the nullable warning.
            return null!;
        }
    }

}
