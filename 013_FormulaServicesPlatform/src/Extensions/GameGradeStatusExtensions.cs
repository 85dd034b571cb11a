/*
 * Treats the Conjecture, Use and Paused grades as subscribed; every other GameGradeStatus value
 * gives false.
 */
namespace Formula.Services.Platform.Extensions
{
    #region Using Directives
    
    using Platform.Data;

    #endregion
    
    public static class GameGradeStatusExtensions
    {
        #region Public Methods
        
        public static bool IsSubscribed(this GameGradeStatus status)
        {
            return status == GameGradeStatus.Conjecture
                || status == GameGradeStatus.Use
                || status == GameGradeStatus.Paused;
        }
        
        #endregion
    }
}
