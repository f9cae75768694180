/*
 * Reads twelve bundled script and stylesheet files from Web\script\SB under the application path.
 * They are returned as one indented JSON object, where each entry holds a display Name and the
 * file's full text as Data. The files are read one after another, so a single missing file throws
 * out of Get and no JSON is produced.
 */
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

class InstalizeSBWebData
{
    public string Get()
    {
        // GetAplicationPath ends with a backslash, so the relative paths below are appended
        // directly. For example, C:\App\ plus Web\script\SB\lib\jquery.js.
        var instalizeManager = new InstalizeManager();

        // ReadAllText loads the whole file, so the returned JSON carries each library's complete
        // source and grows with the bundled files.
        var jQuery = new DataBoulider()
        {
            Name = "jQuery",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\lib\\jquery.js"),

        };

        var jQueryUI = new DataBoulider()
        {
            Name = "jQueryUI",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\lib\\jquery-ui.js")
        };

        var toastr = new DataBoulider()
        {
            Name = "Toastr",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\lib\\toastr.min.js")
        };
        var materializeCore = new DataBoulider()
        {
            Name = "MaterializeCore",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\lib\\materialize.min.js")
        };
        // Stylesheet text uses the same Name and Data shape as the scripts; nothing marks it as
        // CSS except the key chosen below.
        var materialIcon = new DataBoulider()
        {
            Name = "MaterialIcon",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\lib\\material-icons.css")
        };
        var fluentuiIcon = new DataBoulider()
        {
            Name = "Fluentui Icon",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\lib\\latest-icons.min.css")
        };
        var particle = new DataBoulider()
        {
            Name = "Particle",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\lib\\background.min.js")
        };
        var slidingImage = new DataBoulider()
        {
            Name = "slidingImage",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\lib\\SlideImage.min.js")
        };
        // Files from the WebScript folder sit beside the lib folder, one level below
        // Web\script\SB.
        var sbWebFileManagement = new DataBoulider()
        {
            Name = "SBWebFileManagement",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\WebScript\\SBFileManagement.js")
        };

        var sbWebConsole = new DataBoulider()
        {
            Name = "SBWebConsole",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\WebScript\\SBConsole.js")
        };
        var toggleSwitch = new DataBoulider()
        {
            Name = "Toggleswitch",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\WebScript\\toggleswitch.js")
        };
        var slider = new DataBoulider()
        {
            Name = "Slider",
            Data = File.ReadAllText(instalizeManager.GetAplicationPath() + "Web\\script\\SB\\WebScript\\rangevalue.js")
        };

        // The anonymous-object property names become the JSON keys, for example {"jQueryScript":
        // {"Name": "jQuery", "Data": "..."}}. The key differs from Name, so consumers must pick
        // one of them to look entries up.
        return JsonConvert.SerializeObject(new
        {
            jQueryScript = jQuery,
            jQueryUIScript = jQueryUI,
            ToastScript = toastr,
            MaterializeScript = materializeCore,
            MaterialIcon = materialIcon,
            FluentuiIcon = fluentuiIcon,
            ParticleScript = particle,
            SlideImage = slidingImage,
            SBFileManagement = sbWebFileManagement,
            SBConsole = sbWebConsole,
            ToggleSwitch = toggleSwitch,
            SlideRange = slider,
        }, Newtonsoft.Json.Formatting.Indented);
    }

    /// <summary>
    /// One bundled file entry. Data is typed object, but every assignment in Get stores a string,
    /// which Newtonsoft escapes for quotes and newlines.
    /// </summary>
    public class DataBoulider
    {
        public string Name { get; set; }
        public object Data { get; set; }
    }
}
