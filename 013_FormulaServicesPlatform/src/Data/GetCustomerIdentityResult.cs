/*
 * Holds a customer identity reply that links a user id to a customer key, with a registration time
 * as a non-nullable DateTime.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data
{
	public class GetCustomerIdentityResult
	{
		[JsonProperty(PropertyName = "user_id")]
		public string UserId { get; set; }

		[JsonProperty(PropertyName = "customer_key")]
		public string CustomerKey { get; set; }
        
        [JsonProperty(PropertyName = "registered")]
        public DateTime Registered { get; set; }
    }
}
