/*
 * Status values for a module service's update phase (updating, canceled, failed, completed,
 * disabled) and its run phase (executing, activating, executed, failed).
 */
namespace ZalvoMex.Models
{
    /// <summary>
    /// 모듈 서비스 실행시 변경되는 상태값
    /// </summary>
    public enum ModuleServiceStatus
    {
        None,
        Updating,
        CanceledUpdate,
        FailedUpdate,
        CompletedUpdate,
        DisableByPurpleUpdate,
        BackgroundExecuting,
        ForegroundExecuting,
        Activating,
        Executed,
        FailedExecute,
    }
}
