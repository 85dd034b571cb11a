using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    /// <summary>
    /// T is the type the code is given as (int or PurpleOnResponseCode); Code stays a plain int for JSON.
    /// </summary>
    public class ResultBase<T>
    {
        [JsonProperty("result_code")]
        public int Code { get; set; }

        [JsonProperty("result_msg")]
        public string Message { get; set; }

        public ResultBase()
        {
            // Defaults to 1, so a result that sets nothing reports success.
            Code = (int)PurpleOnResponseCode.Success;
        }

        public ResultBase(T code, string message)
        {
            Code = System.Convert.ToInt32(code);
            Message = message;
        }
    }
}
