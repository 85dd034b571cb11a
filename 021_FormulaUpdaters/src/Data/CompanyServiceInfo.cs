/*
 * Copies a native service-info struct from the updater library into an immutable managed object,
 * paired with the UpdateInfo it belongs to. The constructor decodes the fixed-size text buffers
 * into strings and copies the numeric fields unchanged. Nothing is read from the struct after
 * construction.
 */
using System;
using Formula.Data.Game;

namespace Formula.Updaters.Data
{
    public class CompanyServiceInfo
    {
        public CompanyServiceInfo(UpdateInfo updateInfo, 
            global::TinyUpdater.NET.USNativeMethods.CompanyServiceInfo companyServiceInfo)
        {
            // A null UpdateInfo throws before any field is copied.
            UpdateInfo = updateInfo ?? throw new ArgumentNullException(nameof(updateInfo));
            // The executable name is decoded from bytes as UTF-8, while the other text fields are
            // built directly from character buffers. In each case only trailing NUL padding is
            // removed, so a NUL in the middle stays in the string.
            ExeFileName = System.Text.Encoding.UTF8.GetString(companyServiceInfo.exeFileName).TrimEnd('\0');
            ExeArgument = new string(companyServiceInfo.exeArgument).TrimEnd('\0');
            GameArgument = new string(companyServiceInfo.gameArgument).TrimEnd('\0');
            GameLanguagePak = new string(companyServiceInfo.gameLanguagePack).TrimEnd('\0');
            UpdateMethodCode = companyServiceInfo.updateMethodCode;
            ExeEnableFlag = companyServiceInfo.exeEnableFlag;
            GlobalVersion = companyServiceInfo.globalVersion;
            FullDownloadUrl = new string(companyServiceInfo.fullDownloadUrl).TrimEnd('\0');
            FullDownloadType = companyServiceInfo.fullDownloadType;
            FullDownloadSize = new string(companyServiceInfo.fullDownloadSize).TrimEnd('\0');
            FullDownloadVersion = new string(companyServiceInfo.fullDownloadVersion).TrimEnd('\0');
            Message = (new string(companyServiceInfo.message))?.TrimEnd('\0');
            Success = companyServiceInfo.success;
        }

        public UpdateInfo UpdateInfo { get; }
        public string ExeArgument { get; }
        public uint ExeEnableFlag { get; }
        public string ExeFileName { get; }
        public string FullDownloadSize { get; }
        public uint FullDownloadType { get; }
        public string FullDownloadUrl { get; }
        public string FullDownloadVersion { get; }
        public string GameArgument { get; }
        public string GameLanguagePak { get; }
        public uint GlobalVersion { get; }
        public string Message { get; }
        public bool Success { get; }
        public uint UpdateMethodCode { get; }
    }
}
