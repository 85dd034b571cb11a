using System;

namespace Formula.Services.Log.Enums
{
    /// <summary>
    /// Flag values that callers combine to pick backends. Bit 1 is skipped, so values start at 1,
    /// 4, 8.
    /// </summary>
    [Flags]
    public enum LogType
    {
        Logger = 1 << 0,
        Map = 1 << 2,
        Aws = 1 << 3,
        LogD = 1 << 4,
        Logis = 1 << 5,
    }
}
