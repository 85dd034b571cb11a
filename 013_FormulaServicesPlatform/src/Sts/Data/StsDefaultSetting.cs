using System;

namespace Formula.Services.Platform.Sts.Data
{
    /// <summary>
    /// Fixed identity values sent in the session handshake.
    /// </summary>
    public static class StsDefaultSetting
    {
        /// <summary>
        /// 기본 Connection Type (400 : NcLauncher)
        /// </summary>
        public const int ConnType = 400;

        /// <summary>
        /// ProcessId
        /// </summary>
        public const int ProcessId = 28848;

        /// <summary>
        /// 프로덕트 타입 (PC : 1000)
        /// </summary>
        public const int ProductType = 1000;

        /// <summary>
        /// 앱 인덱스
        /// </summary>
        public const int AppIndex = 1;

        /// <summary>
        /// Build
        /// </summary>
        public const int Build = 1001;
    }
}
