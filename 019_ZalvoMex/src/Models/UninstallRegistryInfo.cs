/*
 * An immutable record of one program's uninstall entry: display name, binary type, remove command,
 * icon path and uninstall string. The constructor fixes every value and exposes it read-only with
 * no validation, so null or empty strings pass through as given.
 */
using Formula.Core.Types;

namespace ZalvoMex.Models
{
    public class UninstallRegistryInfo
    {
        private string _displayName;
        private BinaryType _binaryType;
        private string _removeCommand;
        private string _displayIconPath;
        private string _uninstallString;

        /// <summary>
        /// Argument order matters: removeCommand, displayIconPath and uninstallString are all
        /// strings, so swapped arguments still compile without error.
        /// </summary>
        public UninstallRegistryInfo(string displayName, BinaryType binaryType, string removeCommand, string displayIconPath, string uninstallString)
        {
            this._displayName = displayName;
            this._binaryType = binaryType;
            this._removeCommand = removeCommand;
            this._displayIconPath = displayIconPath;
            this._uninstallString = uninstallString;
        }

        public string DisplayName
        {
            get
            {
                return this._displayName;
            }
        }

        public BinaryType BinaryType
        {
            get
            {
                return this._binaryType;
            }
        }

        public string RemoveCommand
        {
            get
            {
                return this._removeCommand;
            }
        }

        public string DisplayIconPath
        {
            get
            {
                return this._displayIconPath;
            }
        }

        public string UninstallString
        {
            get
            {
                return this._uninstallString;
            }
        }
    }
}
