/*
 * Plain data holder with a parameterless constructor and public get/set properties: thirteen
 * strings and two bools, IsSuccess and RetryResult. It has no logic, so every property stays null
 * or false until a caller sets it, and LastUpdated is held as text rather than a date type.
 */
namespace Formula.Services.Log.Models.Logis.Params
{
    public class ApiGateParams
    {
        public ApiGateParams() { }

        public bool IsSuccess { get; set; }
        public string RecoverSessionResult { get; set; }
        public string LastApiUri { get; set; }
        public string LastApiParameters { get; set; }
        public string RecoverApiSessionSecret { get; set; }
        public string SessionActionUserId { get; set; }
        public string ErrorResult { get; set; }
        public string Exception { get; set; }
        public string RetryReason { get; set; }
        public string Method { get; set; }
        public string Uri { get; set; }
        public string Owner { get; set; }
        public bool RetryResult { get; set; }
        public string LoadFallbackKey { get; set; }
        public string LastUpdated { get; set; }
    }
}
