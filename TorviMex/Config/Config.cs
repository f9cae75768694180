/*
 * Holds fixed application identity, version and debug settings, plus the current Windows user name
 * and a motherboard UUID, all set once in the constructor.
 */
using System;

namespace TorviMex.Config
{
    public class Config
    {
        public string Name { get; }
        public string AppName {  get; }
        public string AppFullName { get; }
        public float Version { get; }
        public int VersionInt { get; }
        public bool EnableDebugingCode { get; }   

        public bool IsDebug { get; }
        public string Statement {  get; }
        public float VersionDev { get; }
        public int VersionIntDev { get; }

        public string UserInformation { get;}
        public string UserInformationBoardID { get;}
        public Config() 
        {
            Name = "TorviMex";
            AppName = "TorviMex";
            AppFullName = "TorviMex - your box you want";

            Version = 1.2f;
            VersionInt = 1;
            EnableDebugingCode = true;

            IsDebug = true;
            Statement = "DEBUG";
            VersionDev = 2;
            VersionIntDev = 2;
            UserInformation = Environment.UserName;
            // The board ID comes from a hardware query run in the constructor, so every new Config
            // repeats that query.
            UserInformationBoardID = TorviMex.sb.SDK.Systems.HardwareInformation.GetMotherboardUUID();
        }
    }
}
