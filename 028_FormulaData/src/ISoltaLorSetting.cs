namespace Formula.Data
{
    /// <summary>
    /// Base of IGameConfig, so every game configuration also carries its update server identity.
    /// </summary>
    public interface ISoltaLorSetting
    {
        /// <summary>
        /// 해당 게임에 대한 CompanyId. 게임별로 다른 ID가 부여됨.
        /// </summary>
        string GameId { get; }

        /// <summary>
        /// 업데이트 서버 주소. 게임마다 업데이트 서버가 다르고 주소가 한 번 정해지면 변경되지 않는다.
        /// </summary>
        string UpdateServerAddress { get; }

        /// <summary>
        /// 업데이트 서버를 구분하기 위한 Id. 게임마다 업데이트 서버가 다르고 이 값은 잘 변경되지 않는다.
        /// </summary>
        Models.CompanyId UpdateServerCompanyId { get; }
    }
}
