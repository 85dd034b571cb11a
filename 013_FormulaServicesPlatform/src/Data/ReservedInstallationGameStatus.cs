namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Values are stored or sent as numbers; CancelReservation is 2, not -1.
    /// </summary>
    public enum ReservedInstallationGameStatus
    {
        /// <summary>
        /// 예약됨
        /// </summary>
        Reserved = 0,

        /// <summary>
        /// 설치됨
        /// </summary>
        Installed = 1,

        /// <summary>
        /// 예약 취소함
        /// </summary>
        CancelReservation = 2
    }
}
