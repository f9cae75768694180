using TorviMex.sb.Instalize;
using Newtonsoft.Json;
using TorviMex.SBWindow;
using System.Drawing;
using System.IO;
using System.Reflection.Metadata;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using static TorviMex.sb.SDK.Instalize.InstalizeSBWebData;

namespace TorviMex.sb.SDK.Instalize;

/// <summary>
/// Bundles the web library sources into one indented JSON document; each entry holds a Name and the
/// file's full text.
/// </summary>
class InstalizeSBWebData
{
    /// <summary>
    /// Paths hang off GetAplicationPath, which ends in a separator, and use backslashes, so they
    /// resolve only on Windows; any missing file throws FileNotFoundException and nothing is
    /// returned.
    /// </summary>
    public string Get()
    {
        var InstalizeManagers = new InstalizeManager();

        var tet = new DataBoulider()
        {
            Name = "jQuery",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\lib\\jquery.js"),

        };

        var test1 = new DataBoulider()
        {
            Name = "jQueryUI",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\lib\\jquery-ui.js")
        };

        var test2 = new DataBoulider()
        {
            Name = "Toastr",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\lib\\toastr.min.js")
        };
        var test3 = new DataBoulider()
        {
            Name = "MaterializeCore",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\lib\\materialize.min.js")
        };
        var test4 = new DataBoulider()
        {
            Name = "MaterialIcon",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\lib\\material-icons.css")
        };
        var test6 = new DataBoulider()
        {
            Name = "Fluentui Icon",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\lib\\latest-icons.min.css")
        };
        var test7 = new DataBoulider()
        {
            Name = "Particle",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\lib\\background.min.js")
        };
        var test8 = new DataBoulider()
        {
            Name = "slidingImage",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\lib\\SlideImage.min.js")
        };
        var test9 = new DataBoulider()
        {
            Name = "SBWebFileManagement",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\WebScript\\SBFileManagement.js")
        };

        var test10 = new DataBoulider()
        {
            Name = "SBWebConsole",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\WebScript\\SBConsole.js")
        };
        var test11 = new DataBoulider()
        {
            Name = "Toggleswitch",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\WebScript\\toggleswitch.js")
        };
        var test12 = new DataBoulider()
        {
            Name = "Slider",
            Data = File.ReadAllText(InstalizeManagers.GetAplicationPath() + "Web\\script\\SB\\WebScript\\rangevalue.js")
        };

        // Eleven entries; the anonymous-type member names, not the Name values, become the JSON
        // keys, e.g. FluentuiIcon for "Fluentui Icon".
        var text = JsonConvert.SerializeObject(new
        {
            jQueryScript = tet,
            jQueryUIScript = test1,
            ToastScript = test2,
            MaterializeScript = test3,
            MaterialIcon = test4,
            FluentuiIcon = test6,
            ParticleScript = test7,
            SlideImage = test8,
            SBFileManagement = test9,
            SBConsole = test10,
            ToggleSwitch = test11,
            SlideRange = test12,
        }, Newtonsoft.Json.Formatting.Indented);

        return text;
    }

    public class DataBoulider
    {
        public string Name { get; set; }
        /// <summary>
        /// Holds the file text as a string, which Newtonsoft escapes into a JSON string.
        /// </summary>
        public object Data { get; set; }
    }
}
