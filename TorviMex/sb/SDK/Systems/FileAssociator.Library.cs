/*
 * Registers two file extensions and their program IDs under HKEY_CLASSES_ROOT so the shell opens
 * those files with the given executable. Both program IDs get a description and an open command,
 * and the Rentetro_ID program also gets a DefaultIcon. Writing to HKCR normally requires an
 * elevated process; any exception is passed to Logging.Log and the method returns false.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;

namespace TorviMex.sb.SDK.Systems;
class FileAssociator
{
    public static bool InstalizedAddFileAssociation(string applicationPath, string imagePath)
    {
        try
        {
            // Register the file association
            RegistryKey key = Registry.ClassesRoot.CreateSubKey(".timo");

            // The .timo key is created but given no default value, so only .timp is linked to a
            // program ID, namely Configure.RentetroProfile_ID.
            key = Registry.ClassesRoot.CreateSubKey(".timp");
            key.SetValue("", Configure.RentetroProfile_ID);

            // OpenSubKey with writable true returns null when the key is missing, which is why
            // CreateSubKey is used as the fallback.
            key = Registry.ClassesRoot.OpenSubKey(Configure.Rentetro_ID, true);
            if (key == null)
            {
                key = Registry.ClassesRoot.CreateSubKey(Configure.Rentetro_ID);
            }
            key.SetValue("", @"Rentetro Application File");

            key = Registry.ClassesRoot.OpenSubKey(Configure.RentetroProfile_ID, true);
            if (key == null)
            {
                key = Registry.ClassesRoot.CreateSubKey(Configure.RentetroProfile_ID);
            }
            key.SetValue("", @"Rentetro Backup Profile");

            key = Registry.ClassesRoot.OpenSubKey(Configure.Rentetro_ID + @"\shell\open\command", true);
            if (key == null)
            {
                key = Registry.ClassesRoot.CreateSubKey(Configure.Rentetro_ID + @"\shell\open\command");
            }
            // The shell replaces %1 with the opened file's path. For example, C:\App\app.exe
            // becomes "C:\App\app.exe %1".
            key.SetValue("", applicationPath + " " + "%1");

            key = Registry.ClassesRoot.OpenSubKey(Configure.RentetroProfile_ID + @"\shell\open\command", true);
            if (key == null)
            {
                key = Registry.ClassesRoot.CreateSubKey(Configure.RentetroProfile_ID + @"\shell\open\command");
            }
            key.SetValue("", applicationPath + " " + "%1");

            // Only the Rentetro_ID program receives an icon. The profile program ID gets none.
            key = Registry.ClassesRoot.OpenSubKey(Configure.Rentetro_ID + @"\DefaultIcon", true);
            if (key == null)
            {
                key = Registry.ClassesRoot.CreateSubKey(Configure.Rentetro_ID + @"\DefaultIcon", true);
            }
            key.SetValue("", imagePath);

            Logging.Log("File associations added successfully.");
            return true;
        }
        catch (Exception ex)
        {
            Logging.Log("Error adding file associations: " + ex.Message);
            return false;
        }
    }
}
