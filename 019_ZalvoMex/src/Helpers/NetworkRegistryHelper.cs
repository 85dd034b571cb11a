/*
 * Names the NlaSvc Internet parameters registry path and keeps a read-only string dictionary of
 * its original data.
 */
using System.Collections.Generic;

namespace ZalvoMex.Helpers;

internal class NetworkRegistryHelper {

    #region Private Constant Fields

    private const string TargetRegistryPath = @"SYSTEM\CurrentControlSet\Services\NlaSvc\Parameters\Internet";

    #endregion

    #region Private Static Readonly Fields

    private static readonly IReadOnlyDictionary<string, string> _registryOriginalData;

    #endregion

}
