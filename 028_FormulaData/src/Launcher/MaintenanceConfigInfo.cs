namespace Formula.Data.Launcher
{
    /// <summary>
    /// 운영 점검
    /// </summary>
    public class MaintenanceConfigInfo
    {
        /// <summary>
        ///     운영 정책 체크 용 Key 값
        /// </summary>
        public string MaintenanceConfigKey { get; set; }

        /// <summary>
        /// 퍼플 운영 점검 내용
        /// </summary>
        public PurpleConfigInfo Purple { get; set; }
    }
}
