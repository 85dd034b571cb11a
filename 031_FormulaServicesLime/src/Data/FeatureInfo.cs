/*
 * Carries three on/off feature switches, read from the feature property of the login result.
 */
namespace Formula.Services.Lime.Data
{
    public class FeatureInfo
    {
        public bool EnableSubscribeTopic { get; set; }
        public bool DisableCreateGroup { get; set; }
        public bool DisableCreateChannel { get; set; }
    }
}
