/*
 * Request data that sets one group user's push flag on or off.
 */
namespace Formula.Services.Lime.Data
{
    public class PushStatusRequest
    {
        public string GroupUserId { get; set; }
        public bool PushStatus { get; set; }
    }
}
