using System;
using System.Linq;
using Formula.Core.Extensions;
using Formula.Core.Types;
using Microsoft.Win32;

namespace Formula.Core.Helpers
{
    public static class RegistryHelper
    {
        // 주의: 장치별로 한번 생성한 뒤에 값을 변경하지 않는다.
        private const string MachineIdRegPath = @"SOFTWARE\Microsoft\SQMClient";
        private const string MachineId = "MachineId";

        public static string GetMachineId(Action<Exception> exceptionAction)
        {
            var machineId = string.Empty;
            try
            {
                // The view matches the OS bitness, so a 32-bit process still reads the 64-bit view
                // on 64-bit Windows.
                var platform = Environment.Is64BitOperatingSystem ? BinaryType.X64 : BinaryType.X86;
                machineId = GetLocalMachineRegistryString(MachineIdRegPath, MachineId, platform);
            }
            catch (Exception ex)
            {
                // Errors are passed to the callback, and an empty string is returned.
                exceptionAction?.Invoke(ex);
            }

            return machineId;
        }

        /// <summary>
        /// 대상 경로에서 현재 유저 하위 키를 가져온다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="key">하위 키</param>
        /// <param name="architectureType">아키텍처 타입</param>
        /// <returns>하위 키의 값</returns>
        public static string GetCurrentUserRegistryString(string targetPath, string key, BinaryType architectureType = BinaryType.AnyCpu)
        {
            return GetCurrentUserRegistry(targetPath, key, architectureType)?.ToString();
        }

        /// <summary>
        /// 대상 경로에서 현재 유저 하위 키를 가져온다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="key">하위 키</param>
        /// <param name="architectureType">아키텍처 타입</param>
        /// <returns>하위 키의 값</returns>
        public static object GetCurrentUserRegistry(string targetPath, string key, BinaryType architectureType = BinaryType.AnyCpu)
        {
            // A missing subkey makes OpenSubKey return null, so the result is null instead of an
            // exception.
            using var path = GetCurrentUserRegistry(architectureType).OpenSubKey(targetPath);
            return path?.GetValue(key);
        }

        /// <summary>
        /// 대상 경로에서 로컬 머신 하위 키에 있는 문자열을 가져온다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="key">하위 키</param>
        /// <param name="architectureType">아키텍처 타입[기본: AnyCpu]</param>
        /// <returns>하위 키의 값</returns>
        public static string GetLocalMachineRegistryString(string targetPath, string key, BinaryType architectureType = BinaryType.AnyCpu)
        {
            return GetLocalMachineRegistry(targetPath, key, architectureType)?.ToString();
        }

        /// <summary>
        /// 대상 경로에서 로컬 머신 하위 키에 있는 정보를 가져온다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="key">하위 키</param>
        /// <param name="architectureType">아키텍처 타입[기본: AnyCpu]</param>
        /// <returns>하위 키의 값</returns>
        public static object GetLocalMachineRegistry(string targetPath, string key, BinaryType architectureType = BinaryType.AnyCpu)
        {
            // The view comes from architectureType; AnyCpu uses the process's default view, which
            // is redirected for 32-bit processes on 64-bit Windows.
            using var path = GetLocalMachineRegistry(architectureType).OpenSubKey(targetPath);
            return path?.GetValue(key);
        }

        /// <summary>
        /// 대상 경로에서 로컬 머신 하위 키를 가져온다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="architectureType">하위 키의 값</param>
        /// <param name="permission">권한[기본: Default]</param>
        /// <returns>RegistryKey</returns>
        public static RegistryKey GetLocalMachineRegistryKey(string targetPath, BinaryType architectureType = BinaryType.AnyCpu, RegistryKeyPermissionCheck permission = RegistryKeyPermissionCheck.Default)
        {
            // The returned key is not disposed here, so the caller owns it and must dispose it.
            return GetLocalMachineRegistry(architectureType).OpenSubKey(targetPath, permission);
        }

        /// <summary>
        /// CreateSubKey opens the key if it exists, or creates it; writing under LocalMachine
        /// usually needs admin rights.
        /// </summary>
        public static RegistryKey CreateLocalMachineRegistryKey(string targetPath, BinaryType architectureType = BinaryType.AnyCpu, RegistryKeyPermissionCheck permission = RegistryKeyPermissionCheck.ReadWriteSubTree)
        {
            return GetLocalMachineRegistry(architectureType).CreateSubKey(targetPath, permission);
        }

        /// <summary>
        /// 대상 경로에서 값의 종류를 가져온다.
        /// </summary>
        /// <param name="targetPath">레지스트리 경로</param>
        /// <param name="key">키</param>
        /// <param name="architectureType">아키텍처 타입[기본: AnyCpu]</param>
        /// <returns>값 종류</returns>
        public static RegistryValueKind GetLocalMachineRegistryValueKind(string targetPath, string key, BinaryType architectureType = BinaryType.AnyCpu)
        {
            using var path = GetLocalMachineRegistry(architectureType).OpenSubKey(targetPath);
            // A missing path gives Unknown, but a missing value under an existing path makes
            // GetValueKind throw.
            return path?.GetValueKind(key) ?? RegistryValueKind.Unknown;
        }

        public static string[] GetRegistrySubKeyNames(string targetPath, BinaryType architectureType = BinaryType.AnyCpu)
        {
            using var path = GetLocalMachineRegistry(architectureType).OpenSubKey(targetPath);
            // A missing path gives an empty array, never null.
            return path?.GetSubKeyNames() ?? Array.Empty<string>();
        }

        /// <summary>
        /// 대상 경로, 대상 하위 키를 가져오거나 없다면 바로 생성해서 값을 지정한다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="key">대상 키</param>
        /// <param name="value">값</param>
        /// <param name="architectureType">아키텍처 타입[기본: AnyCpu]</param>
        public static void SetLocalMachineRegistry(string targetPath, string key, string value, BinaryType architectureType = BinaryType.AnyCpu)
        {
            using var path = CreateLocalMachineRegistryKey(targetPath, architectureType, RegistryKeyPermissionCheck.ReadWriteSubTree);
            path?.SetValue(key, value);
        }

        /// <summary>
        /// 대상 경로, 대상 하위 키를 가져오거나 없다면 바로 생성해서 값을 지정한다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="key">대상 키</param>
        /// <param name="value">값</param>
        /// <param name="architectureType">아키텍처 타입[기본: AnyCpu]</param>
        public static void SetLocalMachineRegistryExpandString(string targetPath, string key, string value, BinaryType architectureType = BinaryType.AnyCpu)
        {
            using var path = CreateLocalMachineRegistryKey(targetPath, architectureType, RegistryKeyPermissionCheck.ReadWriteSubTree);
            path?.SetValue(key, value, RegistryValueKind.ExpandString);
        }

        /// <summary>
        /// 대상 경로, 대상 하위 키를 가져오거나 없다면 바로 생성해서 값을 지정한다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="key">대상 키</param>
        /// <param name="value">값</param>
        /// <param name="valueKind">값 종류</param>
        /// <param name="architectureType">아키텍처 타입[기본: AnyCpu]</param>
        public static void SetLocalMachineRegistryWithType(string targetPath, string key, object value, RegistryValueKind valueKind, BinaryType architectureType = BinaryType.AnyCpu)
        {
            using var path = CreateLocalMachineRegistryKey(targetPath, architectureType, RegistryKeyPermissionCheck.ReadWriteSubTree);
            path?.SetValue(key, value, valueKind);
        }

        /// <summary>
        /// 대상 경로에서 대상 키를 제거한다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="key">대상 키</param>
        /// <param name="architectureType">아키텍처 타입</param>
        public static object DeleteLocalMachineRegistry(string targetPath, string key, BinaryType architectureType = BinaryType.AnyCpu)
        {
            // This overload opens or creates the path for writing, so calling it on a missing path
            // leaves an empty key behind.
            using var path = CreateLocalMachineRegistryKey(targetPath, architectureType, RegistryKeyPermissionCheck.ReadWriteSubTree);
            var value = path?.GetValue(key);
            if (value == null)
            {
                return null;
            }

            // Deletes only after reading, so the removed value can be returned; null means nothing
            // was deleted.
            path.DeleteValue(key);

            return value;
        }
        
        /// <summary>
        /// 대상 경로에서 대상 키를 가져왔을 때 null이 아니면 true를 반환한다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="architectureType">아키텍처 타입</param>
        public static bool IsLocalMachineRegistryExists(string targetPath, BinaryType architectureType = BinaryType.AnyCpu)
        {
            using var path = GetLocalMachineRegistry(architectureType).OpenSubKey(targetPath);
            return path != null;
        }

        /// <summary>
        /// 대상 경로에서 대상 키를 제거한다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="architectureType">아키텍처 타입</param>
        public static void DeleteLocalMachineRegistry(string targetPath, BinaryType architectureType = BinaryType.AnyCpu)
        {
            // An empty name makes DeleteSubKeyTree delete the opened key itself with all its
            // children.
            using var path = GetLocalMachineRegistry(architectureType).OpenSubKey(targetPath, true);
            path?.DeleteSubKeyTree(string.Empty);
        }

        public static void DeleteValueLocalMachineRegistry(string targetPath, string valueName, BinaryType architectureType = BinaryType.AnyCpu)
        {
            using var path = GetLocalMachineRegistry(architectureType).OpenSubKey(targetPath, true);
            // DeleteValue throws if the value is missing under an existing key; a missing path
            // does nothing.
            path?.DeleteValue(valueName);
        }

        /// <summary>
        /// 대상 경로에서 대상 키를 제거한다.
        /// </summary>
        /// <param name="targetPath">대상 경로</param>
        /// <param name="architectureType">아키텍처 타입</param>
        public static void DeleteCurrentUserRegistry(string targetPath, BinaryType architectureType = BinaryType.AnyCpu)
        {
            using var path = GetCurrentUserRegistry(architectureType).OpenSubKey(targetPath, true);
            path?.DeleteSubKeyTree(string.Empty);
        }

        /// <summary>
        /// 레지스트리 경로에 존재하는 하위 트리에 접근하여 키를 반환하여 직접 사용한다.
        /// 사용 완료시에는 반드시 키 메모리에서 해제해야 한다.
        /// </summary>
        /// <param name="path">레지스트리 경로</param>
        /// <param name="binaryType">바이너리 타입</param>
        /// <returns>레지스트리 키</returns>
        public static RegistryKey OpenKey(string path, BinaryType binaryType = BinaryType.AnyCpu)
        {
            // The first segment names the hive, for example "HKEY_LOCAL_MACHINE\SOFTWARE\X" gives
            // hive "HKEY_LOCAL_MACHINE" and subkey "SOFTWARE\X".
            string[] pathParts = path?.Split('\\') ?? Array.Empty<string>();
            string baseKeyType = pathParts.FirstOrDefault();
            string combinedSubKeys = string.Join("\\", pathParts.Skip(1));

            // Null or empty paths, or a path starting with a backslash, return null.
            if (string.IsNullOrEmpty(baseKeyType))
            {
                return null;
            }

            var reg = GetBaseKey(baseKeyType, binaryType);
            // Opened writable; the caller must dispose the returned key.
            return reg?.OpenSubKey(combinedSubKeys, true);
        }

        /// <summary>
        /// 레지스트리 경로에 존재하는 하위 트리에 접근하여 키를 반환하여 직접 사용한다.
        /// 사용 완료시에는 반드시 키 메모리에서 해제해야 한다.
        /// </summary>
        /// <param name="path">레지스트리 경로</param>
        /// <param name="binaryType">바이너리 타입</param>
        /// <returns>레지스트리 키</returns>
        public static RegistryKey CreateKey(string path, BinaryType binaryType = BinaryType.AnyCpu)
        {
            string[] pathParts = path?.Split('\\') ?? Array.Empty<string>();
            string baseKeyType = pathParts.FirstOrDefault();
            string combinedSubKeys = string.Join("\\", pathParts.Skip(1));

            if (string.IsNullOrEmpty(baseKeyType))
            {
                return null;
            }

            var reg = GetBaseKey(baseKeyType, binaryType);
            // Creates any missing subkeys, opens them writable, and the caller owns the key.
            return reg?.CreateSubKey(combinedSubKeys, true);
        }

        private static RegistryKey GetBaseKey(string baseKeyType, BinaryType binaryType)
        {
            RegistryHive hive;
            // Only full hive names such as "HKEY_CURRENT_USER" match; abbreviations like "HKCU"
            // return null.
            if (baseKeyType.EqualsOrdinalIgnoreCase(Registry.LocalMachine.Name))
            {
                hive = RegistryHive.LocalMachine;
            }
            else if (baseKeyType.EqualsOrdinalIgnoreCase(Registry.CurrentUser.Name))
            {
                hive = RegistryHive.CurrentUser;
            }
            else if (baseKeyType.EqualsOrdinalIgnoreCase(Registry.ClassesRoot.Name))
            {
                hive = RegistryHive.ClassesRoot;
            }
            else if (baseKeyType.EqualsOrdinalIgnoreCase(Registry.CurrentConfig.Name))
            {
                hive = RegistryHive.CurrentConfig;
            }
            else if (baseKeyType.EqualsOrdinalIgnoreCase(Registry.Users.Name))
            {
                hive = RegistryHive.Users;
            }
            else if (baseKeyType.EqualsOrdinalIgnoreCase(Registry.PerformanceData.Name))
            {
                hive = RegistryHive.PerformanceData;
            }
            else
            {
                return null;
            }

            return RegistryKey.OpenBaseKey(hive, GetRegistryViewBy(binaryType));
        }

        private static RegistryKey GetCurrentUserRegistry(BinaryType binaryType)
        {
            return RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, GetRegistryViewBy(binaryType));
        }

        private static RegistryKey GetLocalMachineRegistry(BinaryType binaryType)
        {
            return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, GetRegistryViewBy(binaryType));
        }

        private static RegistryView GetRegistryViewBy(BinaryType binaryType)
        {
            // Arm86 maps to the 32-bit view together with X86.
            if (binaryType is BinaryType.X86 or BinaryType.Arm86)
            {
                return RegistryView.Registry32;
            }

            if (binaryType is BinaryType.X64 or BinaryType.Arm64)
            {
                return RegistryView.Registry64;
            }

            // AnyCpu and any other value use the view that matches the running process.
            return RegistryView.Default;
        }
    }
}
