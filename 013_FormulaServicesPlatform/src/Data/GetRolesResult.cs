/*
 * Has the same shape as GetUserRolesResult; the subclass adds no members.
 */
using Formula.Data.Models;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
	public class GetRolesResult : GetUserRolesResult
	{
	}
}
