/*
 * Collects hardware, OS, network and disk facts about the local Windows machine through WMI
 * queries, a DxDiag COM object, the registry and network interface APIs, and turns them into
 * display strings or small models. Most getters compute once and keep the result in a private
 * static field. Later calls return that cached text, including an "Unknown" or "N/A" fallback
 * written after a failed query. UseDisableAccelerationGpu combines the CPU string from GetCPUInfo
 * with GetVideoControllers and the OS architecture into one cached yes/no answer. The map from
 * physical disks to drive letters is built once during type initialization and is then only read
 * by GetPhysicalDiskInfo(string).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;
using Formula.Core.Exceptions;
using Formula.Core.Extensions;
using Formula.Core.Models;
using Formula.Core.Types;
using Formula.Core.Helpers.Win32;

namespace Formula.Core.Helpers
{
    public static class DeviceInfoHelper
    {
        private const string DxDiagSystemInfo = "DxDiag_SystemInfo";
        private const string DirectXVersionMajor = "dwDirectXVersionMajor";
        private const string DirectXVersionMinor = "dwDirectXVersionMinor";
        /// <summary>
        /// Passed unchanged as the header version in the init parameters given to
        /// IDxDiag.Initialize.
        /// </summary>
        private const uint DxDiagHeaderVersion = 111u;

        /// <summary>
        /// Cache for GetDirectXVersion; the string caches below follow the same rule that null or
        /// empty means "not computed yet", and a fallback such as "Unknown" also counts as
        /// computed, so a failed lookup is not retried.
        /// </summary>
        private static string _directXVersion;
        private static string _cpuInfo;
        private static string _vga;
        private static string _usedMemory;
        private static string _totalMemory;
        private static string _cpuSpeed;
        private static string _numberOfLogicalProcessor;
        private static string _numberOfPhysicalProcessor;
        private static string _mainBoardInfo;
        private static string _osVersion;
        private static string _macAddress;
        private static string _adUserName;
        private const string DisplayNameKey = "LastLoggedOnDisplayName";
        private const string LogonUIRegPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Authentication\LogonUI";

        /// <summary>
        /// Stays null until a WMI read succeeds, so GetVideoControllers repeats the query on every
        /// call for as long as it keeps failing.
        /// </summary>
        private static string[] _videoControllers;

        /// <summary>
        /// Maps a GPU name to a CPU-name prefix; UseDisableAccelerationGpu answers true only when a
        /// controller name equals a key exactly and the CPU name starts with its value, compared
        /// ignoring case.
        /// </summary>
        private static readonly Dictionary<string, string> _useDisableAccelerationRenderGpus = new Dictionary<string, string> { ["Intel(R) Iris(R) Xe Graphics"] = "11th Gen Intel(R) Core(TM)" };

        /// <summary>
        /// CPU names treated as unidentifiable; "Unknown" is the fallback GetCPUInfo caches, so a
        /// failed processor query on its own makes the answer true.
        /// </summary>
        private static readonly HashSet<string> _useDisableAccelerationRenderCpus = new HashSet<string>
                                                                                    {
                                                                                        "Unknown", "Not Available", string.Empty
                                                                                    };
        /// <summary>
        /// OS architectures for which the answer is true regardless of CPU or GPU.
        /// </summary>
        private static readonly HashSet<Architecture> _useDisableAccelerationRenderArch = new HashSet<Architecture> { Architecture.Arm, Architecture.Arm64 };

        /// <summary>
        /// Null until UseDisableAccelerationGpu first runs, then holds its cached answer.
        /// </summary>
        private static bool? _useDisableAccelerationRender;
        /// <summary>
        /// Asks DxDiag for the DirectX version as "major.minor", e.g. major 12 and minor 1 give
        /// "12.1"; any COM failure leaves "Unknown", which is then cached.
        /// </summary>
        public static string GetDirectXVersion()
        {
            if (string.IsNullOrEmpty(_directXVersion))
            {
                var directXVersion = "Unknown";
                IDxDiag dx = null;
                IDxDiagContainer root = null;
                IDxDiagContainer systemInfoContainer = null;
                try
                {
                    dx = (IDxDiag)new DxDiag();
                    // Size must be the marshalled size of the struct so the COM side receives a
                    // correctly described layout.
                    var parameter = new DxDiagInitParams
                                    {
                                        Size = Marshal.SizeOf<DxDiagInitParams>(),
                                        DxDiagHeaderVersion = DxDiagHeaderVersion
                                    };
                    dx.Initialize(ref parameter);

                    dx.GetRootContainer(out root);
                    // The version properties are read from the "DxDiag_SystemInfo" child
                    // container, not from the root.
                    root.GetChildContainer(DxDiagSystemInfo, out systemInfoContainer);

                    systemInfoContainer.GetProp(DirectXVersionMajor, out var major);
                    systemInfoContainer.GetProp(DirectXVersionMinor, out var minor);

                    // Only a non-empty major value replaces "Unknown"; minor is used as returned.
                    if (!string.IsNullOrEmpty(major?.ToString()))
                    {
                        directXVersion = $"{major}.{minor}";
                    }
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    // Each of the three COM references is released even when an earlier step
                    // threw; objects that were never created are still null and are skipped by the
                    // helper.
                    ReleaseComObject(dx);
                    ReleaseComObject(root);
                    ReleaseComObject(systemInfoContainer);
                }

                _directXVersion = directXVersion;
            }

            return _directXVersion;
        }

        private static void ReleaseComObject(object obj)
        {
            // Skips references that were never assigned because setup stopped early.
            if (obj != null)
            {
                Marshal.ReleaseComObject(obj);
            }
        }

        /// <summary>
        /// Returns "manufacturer|name" from Win32_Processor; UseDisableAccelerationGpu splits on
        /// the '|' and uses the last segment as the name. If either value is empty the result stays
        /// "Unknown".
        /// </summary>
        public static string GetCPUInfo()
        {
            if (string.IsNullOrEmpty(_cpuInfo))
            {
                var cpuInfo = "Unknown";

                try
                {
                    var manufacturer = WmiQueryHelper.ExecuteScalar("Win32_Processor", "Manufacturer");
                    var name = WmiQueryHelper.ExecuteScalar("Win32_Processor", "Name");
                    if (!string.IsNullOrEmpty(manufacturer) && !string.IsNullOrEmpty(name))
                    {
                        cpuInfo = manufacturer + "|" + name;
                    }
                }
                catch
                {
                    // ignored
                }

                _cpuInfo = cpuInfo;
            }

            return _cpuInfo;
        }

        public static string GetVga()
        {
            if (string.IsNullOrEmpty(_vga))
            {
                var vga = "N/A";
                try
                {
                    var keys = new List<string> { "Description", "DriverVersion" };
                    // Both properties come from one query, giving text such as "Adapter X (1.2.3)"
                    // for Description "Adapter X" and DriverVersion "1.2.3".
                    var result = WmiQueryHelper.ExecuteScalar("Win32_DisplayConfiguration", keys);
                    if (result.Any())
                    {
                        vga = result[keys[0]] + " (" + result[keys[1]] + ")";
                    }

                    if (string.IsNullOrEmpty(vga))
                    {
                        vga = "N/A";
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                _vga = vga;
            }

            return _vga;
        }

        /// <summary>
        /// Win32_OperatingSystem reports both sizes in kilobytes, so (total − free) / 1024 gives
        /// megabytes with integer truncation; e.g. total 16,000,000 and free 6,000,000 give
        /// 10,000,000 / 1024 = "9765".
        /// </summary>
        public static string GetUsedMemory()
        {
            if (string.IsNullOrEmpty(_usedMemory))
            {
                var usedMemory = "N/A";
                try
                {
                    var totalMemory = WmiQueryHelper.ExecuteScalar<ulong>("Win32_OperatingSystem", "TotalVisibleMemorySize");
                    var freeMemory = WmiQueryHelper.ExecuteScalar<ulong>("Win32_OperatingSystem", "FreePhysicalMemory");
                    usedMemory = Convert.ToString((totalMemory - freeMemory) / 1024);
                    if (string.IsNullOrEmpty(usedMemory))
                    {
                        usedMemory = "N/A";
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                _usedMemory = usedMemory;
            }

            return _usedMemory;
        }

        public static string GetTotalMemory()
        {
            if (string.IsNullOrEmpty(_totalMemory))
            {
                var totalMemory = "N/A";
                try
                {
                    // Integer division by 1048576 (1024 × 1024) truncates; a value of
                    // 17,179,869,184 yields "16384".
                    var result = Win32Helper.GetTotalPhysMemory();
                    totalMemory = Convert.ToString(result / 1048576);
                    if (string.IsNullOrEmpty(totalMemory))
                    {
                        totalMemory = "N/A";
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                _totalMemory = totalMemory;
            }

            return _totalMemory;
        }

        /// <summary>
        /// Sums Capacity in bytes over every installed memory module, so two 8 GiB modules give
        /// 17,179,869,184; not cached, and any WMI failure returns 0.
        /// </summary>
        public static ulong GetTotalMemoryAsLong()
        {
            try
            {
                return WmiQueryHelper.GetValues<ulong>("Win32_PhysicalMemory", "Capacity")
                                     .Aggregate<ulong, ulong>(0, (prev, next) => prev + next);
            }
            catch (Exception)
            {
                //ignore
            }

            return 0;
        }

        public static string GetCpuSpeed()
        {
            if (string.IsNullOrEmpty(_cpuSpeed))
            {
                var cpuSpeed = "N/A";
                try
                {
                    // MaxClockSpeed is in megahertz, so the cached string looks like "3600".
                    var result = WmiQueryHelper.ExecuteScalar("Win32_Processor", "MaxClockSpeed");
                    cpuSpeed = result;
                    if (string.IsNullOrEmpty(cpuSpeed))
                    {
                        cpuSpeed = "N/A";
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                _cpuSpeed = cpuSpeed;
            }

            return _cpuSpeed;
        }

        public static string GetNumberOfLogicalProcessor()
        {
            if (string.IsNullOrEmpty(_numberOfLogicalProcessor))
            {
                var numberOfLogicalProcessor = "N/A";
                try
                {
                    var result = WmiQueryHelper.ExecuteScalar("Win32_Processor", "NumberOfLogicalProcessors");
                    numberOfLogicalProcessor = result;
                    if (string.IsNullOrEmpty(numberOfLogicalProcessor))
                    {
                        numberOfLogicalProcessor = "N/A";
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                _numberOfLogicalProcessor = numberOfLogicalProcessor;
            }

            return _numberOfLogicalProcessor;
        }

        public static string GetNumberOfPhysicalProcessor()
        {
            if (string.IsNullOrEmpty(_numberOfPhysicalProcessor))
            {
                var numberOfLogicalProcessor = "N/A";
                try
                {
                    // Reads NumberOfCores, so the value is the core count reported for the
                    // processor, not the logical processor count returned by
                    // GetNumberOfLogicalProcessor.
                    var result = WmiQueryHelper.ExecuteScalar("Win32_Processor", "NumberOfCores");
                    numberOfLogicalProcessor = result;
                    if (string.IsNullOrEmpty(numberOfLogicalProcessor))
                    {
                        numberOfLogicalProcessor = "N/A";
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                _numberOfPhysicalProcessor = numberOfLogicalProcessor;
            }

            return _numberOfPhysicalProcessor;
        }

        public static string GetMainBoardInfo()
        {
            if (string.IsNullOrEmpty(_mainBoardInfo))
            {
                const string queryStr = "Win32_BaseBoard";
                var mainBoard = "N/A";
                try
                {
                    var manufacturer = WmiQueryHelper.ExecuteScalar(queryStr, "Manufacturer");
                    var product = WmiQueryHelper.ExecuteScalar(queryStr, "Product");
                    // Manufacturer and product are joined by a single space, e.g. "Vendor Model".
                    mainBoard = manufacturer + " " + product;

                    if (string.IsNullOrEmpty(mainBoard))
                    {
                        mainBoard = "N/A";
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                _mainBoardInfo = mainBoard;
            }

            return _mainBoardInfo;
        }

        /// <summary>
        /// Produces the four-part OS version plus a bitness suffix, e.g. "10.0.19045.0.64bit"; the
        /// suffix reflects the operating system, not the current process.
        /// </summary>
        public static string GetOSVersion()
        {
            if (string.IsNullOrEmpty(_osVersion))
            {
                _osVersion = Environment.OSVersion.Version.ToString();
                _osVersion += Environment.Is64BitOperatingSystem ? ".64bit" : ".32bit";
            }

            return _osVersion;
        }

        /// <summary>
        /// Unlike GetDiskTotalSpace, exceptions from DriveInfo for an invalid or unready drive
        /// reach the caller; the value is the space available to the current user, which quotas can
        /// make smaller than the total free space.
        /// </summary>
        public static long GetDiskAvailableFreeSpace(string path)
        {
            var driveInfo = new DriveInfo(path);
            return driveInfo.AvailableFreeSpace;
        }

        /// <summary>
        /// Returns 0 instead of throwing when the drive is invalid or not ready.
        /// </summary>
        public static long GetDiskTotalSpace(string path)
        {
            try
            {
                var driveInfo = new DriveInfo(path);
                return driveInfo.TotalSize;
            }
            catch
            {
                // ignore...
            }

            return 0L;
        }

        /// <summary>
        /// Returns a device identifier: the lowercase MD5 hex of the chosen adapter's lowercased
        /// MAC, or the MD5 of an empty string when no adapter qualifies. Once the identifier is
        /// cached, later calls return it without querying adapters or invoking the handler.
        /// </summary>
        public static string GetMacAddress(Action<DeviceInfoException> deviceInfoExceptionHandler = null)
        {
            if (string.IsNullOrEmpty(_macAddress))
            {
                var macAddress = string.Empty;

                NetworkInterface networkInterface = null;
                try
                {
                    // Keeps adapters that are up, are not loopback, have no "Virtual" in their
                    // description and have a non-empty address; ordering by Id makes the choice
                    // repeatable when several qualify.
                    networkInterface = NetworkInterface.GetAllNetworkInterfaces()
                                                            .Where(x => x.OperationalStatus == OperationalStatus.Up
                                                                        && x.NetworkInterfaceType != NetworkInterfaceType.Loopback
                                                                        && x.Description.IndexOf("Virtual", StringComparison.OrdinalIgnoreCase) < 0
                                                                        && !string.IsNullOrEmpty(x.GetPhysicalAddress()?.ToString()))
                                                            .OrderBy(x => x.Id)
                                                            .FirstOrDefault();

                    macAddress = networkInterface?.GetPhysicalAddress().ToString();
                    if (string.IsNullOrEmpty(macAddress))
                    {
                        // Thrown so the no-adapter case goes through the same catch, where the
                        // handler receives a DeviceInfoException carrying the chosen interface
                        // (possibly null) and the empty result.
                        throw new ArgumentNullException($"networkInterface : {networkInterface?.Id}, result : {macAddress}");
                    }
                }
                catch (Exception ex)
                {
                    deviceInfoExceptionHandler?.Invoke(new DeviceInfoException(ex, networkInterface, macAddress));
                }

                // PhysicalAddress.ToString gives uppercase hex without separators, so ToLower
                // normalises the text before hashing.
                _macAddress = string.IsNullOrEmpty(macAddress) ? MD5Hash(string.Empty) : MD5Hash(macAddress.ToLower());
            }

            return _macAddress;
        }

        public static string GetVisualCppRedistFileCheckInX86()
        {
            // SystemX86 resolves to the 32-bit system folder (SysWOW64 on 64-bit Windows, System32
            // otherwise), which is searched for x86 CRT files.
            var result = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86).FindPackageGroups(BinaryType.X86, VisualCppCategory.CRT);
            return result.ToString();
        }

        public static string GetVisualCppRedistFileCheckInX64()
        {
            // Runs the same search against the native System folder for x64 CRT files.
            var result = Environment.GetFolderPath(Environment.SpecialFolder.System).FindPackageGroups(BinaryType.X64, VisualCppCategory.CRT);
            return result.ToString();
        }

        /// <summary>
        /// Prefers the display name Windows stores under HKLM for the last interactive logon. Falls
        /// back to Environment.UserName when the key or value is missing or unreadable, and caches
        /// whichever it gets.
        /// </summary>
        public static string GetSystemLogonName()
        {
            if (string.IsNullOrEmpty(_adUserName))
            {
                try
                {
                    // The registry view follows the OS bitness, so a 32-bit process on 64-bit
                    // Windows reads the native hive instead of the redirected WOW6432Node view.
                    var arch = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
                    using (var sourceReg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, arch))
                    using (var dspReg = sourceReg.OpenSubKey(LogonUIRegPath))
                    {
                        _adUserName = dspReg?.GetValue(DisplayNameKey) as string;
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                if (string.IsNullOrEmpty(_adUserName))
                {
                    _adUserName = Environment.UserName;
                }
            }

            return _adUserName;
        }

        /// <summary>
        /// Hashes the ASCII bytes of text and writes each byte as two lowercase hex digits, always
        /// 32 characters; characters outside ASCII are encoded as '?' before hashing.
        /// </summary>
        private static string MD5Hash(string text)
        {
            var sb = new StringBuilder();

            using (var md5 = new MD5CryptoServiceProvider())
            {
                md5.ComputeHash(Encoding.ASCII.GetBytes(text));
                var result = md5.Hash;

                foreach (var b in result)
                {
                    sb.Append(b.ToString("x2"));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Joins the installed versions for the given binary type with ", "; "NotInstalled" means
        /// the lookup worked but found none, and "NotApplicable" means it threw.
        /// </summary>
        public static string GetVisualCppRedistVersion(BinaryType binaryType)
        {
            try
            {
                var vcRedistVersions = binaryType.GetLatestInstalledVersions().ToArray();
                if (vcRedistVersions.Length == 0)
                {
                    return "NotInstalled";
                }

                return string.Join(", ", vcRedistVersions);
            }
            catch (Exception)
            {
                return "NotApplicable";
            }
        }

        /// <summary>
        /// Names of every Win32_VideoController instance; returns null while the query has never
        /// succeeded.
        /// </summary>
        public static string[] GetVideoControllers()
        {
            if (_videoControllers == null)
            {
                try
                {
                    _videoControllers = WmiQueryHelper.GetValues<string>("Win32_VideoController", "Name")
                                                      .ToArray();
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            return _videoControllers;
        }

        /// <summary>
        /// Answers true on ARM architectures, when the CPU name is unidentifiable, or when a listed
        /// GPU is paired with a CPU whose name starts with the mapped prefix; the answer is
        /// computed once and cached.
        /// </summary>
        public static bool UseDisableAccelerationGpu()
        {
            if (_useDisableAccelerationRender == null)
            {
                // The last '|' segment is the processor name; the "Unknown" fallback has no '|',
                // so cpuName becomes "Unknown" and the check below returns true.
                var cpuName = GetCPUInfo().Split('|').Last();
                if (_useDisableAccelerationRenderArch.Contains(RuntimeInformation.OSArchitecture) || _useDisableAccelerationRenderCpus.Contains(cpuName))
                {
                    _useDisableAccelerationRender = true;
                    return _useDisableAccelerationRender.Value;
                }

                // GetVideoControllers can return null, which is treated here as no controllers.
                var gpus = GetVideoControllers() ?? Array.Empty<string>();
                foreach (var gpu in gpus)
                {
                    // The GPU name must equal a dictionary key exactly, because the default string
                    // comparer is case-sensitive. The CPU name must also begin with the mapped
                    // value, ignoring case.
                    if (!string.IsNullOrEmpty(gpu) && _useDisableAccelerationRenderGpus.TryGetValue(gpu, out var cpu) && cpuName.StartsWith(cpu, StringComparison.OrdinalIgnoreCase))
                    {
                        _useDisableAccelerationRender = true;
                        return _useDisableAccelerationRender.Value;
                    }
                }

                // Reached only when no rule matched, so false is cached as well.
                _useDisableAccelerationRender = false;
            }

            return _useDisableAccelerationRender.Value;
        }

        /// <summary>
        /// Set once when the class is initialised, so the WMI disk queries run then, and a failure
        /// leaves null for the lifetime of the process.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, PhysicalDiskInfo> _physicalDiskInfos = GetPhysicalDiskInfo();

        /// <summary>
        /// Maps a directory to the physical disk holding it by its drive root: "D:\games\x" gives
        /// root "D:\", trimmed to "D:", and the disk whose Partitions contains "D:" is returned.
        /// Returns null for a missing directory, an unmatched root or an unavailable map.
        /// </summary>
        public static PhysicalDiskInfo GetPhysicalDiskInfo(string directoryPath)
        {
            if (_physicalDiskInfos == null || string.IsNullOrEmpty(directoryPath) || !Directory.Exists(directoryPath))
            {
                return null;
            }

            try
            {
                // TrimEnd makes the root match Win32_LogicalDisk DeviceID values such as "C:",
                // which have no trailing separator.
                var rootDirectoryPath = Path.GetPathRoot(directoryPath).TrimEnd('\\', '/');

                return _physicalDiskInfos.Values.FirstOrDefault(x => x.Partitions.Contains(rootDirectoryPath));
            }
            catch (Exception)
            {
                // ignored
            }

            return null;
        }

        /// <summary>
        /// The try covers only GetAllNetworkInterfaces; the Where filter runs lazily when the
        /// caller enumerates, and exceptions for each interface are absorbed by
        /// GetIsInternetConnectedInterface.
        /// </summary>
        public static IEnumerable<NetworkInterface> GetConnectedNetworkInfo()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                                       .Where(GetIsInternetConnectedInterface);
            }
            catch (Exception)
            {
                //Ignore
            }

            return Enumerable.Empty<NetworkInterface>();
        }

        /// <summary>
        /// Counts an interface as connected only if its type is defined, it is up, it is neither
        /// loopback nor tunnel, and it reports a positive speed. It must also have at least one DNS
        /// server and one gateway; any exception while reading these gives false.
        /// </summary>
        private static bool GetIsInternetConnectedInterface(NetworkInterface networkInterface)
        {
            try
            {
                // Rejects NetworkInterfaceType values the enum does not define before the switch
                // looks at them.
                if (!Enum.IsDefined(typeof(NetworkInterfaceType), networkInterface.NetworkInterfaceType) || networkInterface.OperationalStatus != OperationalStatus.Up)
                {
                    return false;
                }

                switch (networkInterface.NetworkInterfaceType)
                {
                    case NetworkInterfaceType.Loopback:
                    case NetworkInterfaceType.Tunnel:
                        return false;
                }

                if (networkInterface.Speed <= 0)
                {
                    return false;
                }

                var properties = networkInterface.GetIPProperties();

                return properties.DnsAddresses.Any() && properties.GatewayAddresses.Any();
            }
            catch (Exception)
            {
                // ignore...
            }

            return false;
        }

        /// <summary>
        /// Builds a map from MSFT_PhysicalDisk DeviceId to PhysicalDiskInfo. It then fills each
        /// disk's Index and drive-letter Partitions by walking the Win32_DiskDrive,
        /// Win32_DiskPartition and Win32_LogicalDisk associations; an exception at any step returns
        /// null.
        /// </summary>
        private static IReadOnlyDictionary<string, PhysicalDiskInfo> GetPhysicalDiskInfo()
        {
            if (_physicalDiskInfos != null)
            {
                return _physicalDiskInfos;
            }

            try
            {
                // Get physical disks from MSFT_PhysicalDisk
                var physicalDisks = WmiQueryHelper.Execute("ROOT\\Microsoft\\Windows\\Storage",
                                                            "SELECT DeviceId, MediaType, BusType, Model FROM MSFT_PhysicalDisk",
                                                            disk =>
                                                            {
                                                                var deviceId = disk["DeviceId"]?.ToString() ?? "Unknown";
                                                                // A missing or unparseable MediaType or BusType
                                                                // falls back to Unspecified or Unknown instead of
                                                                // failing the whole map.
                                                                var mediaType = Enum.TryParse<PhysicalDiskMediaType>(disk["MediaType"]?.ToString(), out var parsedMediaType)
                                                                    ? parsedMediaType
                                                                    : PhysicalDiskMediaType.Unspecified;

                                                                var busType = Enum.TryParse<PhysicalDiskBusType>(disk["BusType"]?.ToString(), out var parsedBusType)
                                                                    ? parsedBusType
                                                                    : PhysicalDiskBusType.Unknown;

                                                                var model = disk["Model"]?.ToString() ?? "Unknown";

                                                                var diskInfo = new PhysicalDiskInfo
                                                                               {
                                                                                   MediaType = mediaType,
                                                                                   BusType = busType,
                                                                                   Model = model
                                                                               };
                                                                return (Id: deviceId, Disk: diskInfo);
                                                            }).ToDictionary(x => x.Id, x => x.Disk);

                // Get logical disks from Win32_DiskDrive, with partitions
                var logicalDisks = WmiQueryHelper.Execute("SELECT DeviceID, Index FROM Win32_DiskDrive",
                                                           drive =>
                                                           {
                                                               // Index is kept as a string so it can be used as a
                                                               // key into physicalDisks, whose DeviceId values the
                                                               // linking loop expects to equal these indexes.
                                                               var index = drive["Index"].ToString();
                                                               var driveId = drive["DeviceID"].ToString();
                                                               // Lists the partition DeviceIDs tied to this drive
                                                               // through Win32_DiskDriveToDiskPartition.
                                                               var partitions = WmiQueryHelper
                                                                                .Execute($"ASSOCIATORS OF {{Win32_DiskDrive.DeviceID='{driveId}'}} WHERE AssocClass=Win32_DiskDriveToDiskPartition",
                                                                                         part => part["DeviceID"].ToString())
                                                                                .ToList();
                                                               return (Index: index, Partitions: partitions);
                                                           }).ToDictionary(x => x.Index, x => x.Partitions);

                // Get partitions using Win32_DiskPartition
                var partitions2 = WmiQueryHelper
                                  .Execute("SELECT DeviceID FROM Win32_DiskPartition",
                                           part =>
                                           {
                                               var partId = part["DeviceID"].ToString();
                                               // Drive letters such as "C:" come from the logical
                                               // disks tied to each partition; a partition without
                                               // a letter maps to an empty list.
                                               var logicalDiskNames = WmiQueryHelper
                                                                      .Execute($"ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{partId}'}} WHERE AssocClass=Win32_LogicalDiskToPartition",
                                                                               lDisk => lDisk["DeviceID"].ToString()).ToList();
                                               return (PartitionId: partId, PartitionNames: logicalDiskNames);
                                           }).ToDictionary(x => x.PartitionId, x => x.PartitionNames);

                // Link everything together
                foreach (var entry in logicalDisks)
                {
                    var driveIndex = entry.Key;
                    var partitionIds = entry.Value;

                    // An index with no matching physical DeviceId throws KeyNotFoundException,
                    // which the catch below turns into a null result for the whole map.
                    physicalDisks[driveIndex].Index = driveIndex;
                    foreach (var partitionId in partitionIds)
                    {
                        // Partitions absent from the Win32_DiskPartition results are skipped
                        // rather than failing.
                        if (partitions2.TryGetValue(partitionId, out var logicalDiskPartitions))
                        {
                            foreach (var logicalDisk in logicalDiskPartitions)
                            {
                                physicalDisks[driveIndex].Partitions.Add(logicalDisk);
                            }
                        }
                    }
                }

                return physicalDisks.AsReadOnly();
            }
            catch (Exception)
            {
                // ignored
            }

            return null;
        }
    }
}
