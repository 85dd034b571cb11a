/*
 * Holds the role list, read from the roles key into MyRoles items.
 */
using Formula.Data.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data
{
	public class GetUserRolesResult
	{
		[JsonProperty(PropertyName = "roles")]
		public IList<MyRoles> Roles { get; set; }
	}
}
