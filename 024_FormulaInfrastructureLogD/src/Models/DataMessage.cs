/*
 * Holds free-form payload for a log record: seven nullable strings and five nullable numbers,
 * serialized as string1–string7 and number1–number5. Values can be passed to the constructor or
 * set afterwards. LogDService uses the object-initializer form, and it sends an empty instance
 * when no data is given.
 */
using Newtonsoft.Json;

namespace Formula.Infrastructure.LogD.Models
{
    public class DataMessage
    {
        /// <summary>
        /// All parameters are optional and the strings come before the numbers, so positional
        /// arguments fill CustomString1 onward first. With no arguments, every slot is null.
        /// </summary>
        public DataMessage(string customString1 = null, 
            string customString2 = null, 
            string customString3 = null, 
            string customString4 = null, 
            string customString5 = null, 
            string customString6 = null, 
            string customString7 = null, 
            long? customNumber1 = null, 
            long? customNumber2 = null, 
            long? customNumber3 = null, 
            long? customNumber4 = null, 
            long? customNumber5 = null)
        {
            CustomString1 = customString1;
            CustomString2 = customString2;
            CustomString3 = customString3;
            CustomString4 = customString4;
            CustomString5 = customString5;
            CustomString6 = customString6;
            CustomString7 = customString7;
            CustomNumber1 = customNumber1;
            CustomNumber2 = customNumber2;
            CustomNumber3 = customNumber3;
            CustomNumber4 = customNumber4;
            CustomNumber5 = customNumber5;
        }

        [JsonProperty("string1")]
        public string CustomString1 { get; set; }
        [JsonProperty("string2")]
        public string CustomString2 { get; set; }
        [JsonProperty("string3")]
        public string CustomString3 { get; set; }
        [JsonProperty("string4")]
        public string CustomString4 { get; set; }
        [JsonProperty("string5")]
        public string CustomString5 { get; set; }
        [JsonProperty("string6")]
        public string CustomString6 { get; set; }
        [JsonProperty("string7")]
        public string CustomString7 { get; set; }
        /// <summary>
        /// Nullable, so a number that is not supplied stays null rather than becoming 0.
        /// </summary>
        [JsonProperty("number1")]
        public long? CustomNumber1 { get; set; }
        [JsonProperty("number2")]
        public long? CustomNumber2 { get; set; }
        [JsonProperty("number3")]
        public long? CustomNumber3 { get; set; }
        [JsonProperty("number4")]
        public long? CustomNumber4 { get; set; }
        [JsonProperty("number5")]
        public long? CustomNumber5 { get; set; }
    }
}
