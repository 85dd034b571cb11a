namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Platform API model; only named so far (019 passes it on).
    /// </summary>
    public class ReservedInstallationGameInfo
    {
    }
}
