namespace Formula.Data.Game
{
    /// <summary>
    /// A build id is tied to the group it was made for, so two groups can reuse one build value.
    /// </summary>
    public class BuildId : Id
    {
        /// <summary>
        /// Class Initialize
        /// </summary>
        public BuildId(GroupId groupId, string value) : base(value)
        {
            // Kept as given, with no null check, unlike the group's own constructor.
            GroupId = groupId;
        }

        /// <summary>
        /// Group Id for SopGame
        /// </summary>
        public GroupId GroupId { get; }
    }
}
