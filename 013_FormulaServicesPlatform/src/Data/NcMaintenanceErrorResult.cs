namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Error body of the maintenance API.
    /// </summary>
    public class NcMaintenanceErrorResult : ErrorResultBase
    {
        public NcMaintenanceErrorResult()
        {
            ErrorType = "NcMaintenance";
        }
    }
}
