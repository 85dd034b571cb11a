/*
 * Kind of update-centre target; Purple routes to its own manager.
 */
namespace ZalvoMex.Services.UpdateCenter
{
	public enum UpdateTargetType
	{
		Purple = 0,
		Game = 1,
		Module = 2,
	}
}
