/*
 * One action inside a PurpleScriptItem, with settable fields for a registry value (path, name,
 * value, RegistryValueKind), a process or command, and an OS requirement.
 */
using Microsoft.Win32;

namespace Formula.Data.Models
{

    public sealed class PurpleScriptActionItem
    {
        public string Path { get; set; }
        public string Name { get; set; }
        public object Value { get; set; }
        public RegistryValueKind Kind { get; set; }
        public bool NoCleanUp { get; set; }
        public string Process { get; set; }
        public string Command { get; set; }
        public string HasRunKey { get; set; }
        public PurpleScriptRequirementOS RequirementOS { get; set; }
    }
}
