namespace ZalvoMex.Services.UpdateCenter
{
    /// <summary>
    /// Makes the update-centre context of one game, with a progress context of its own.
    /// </summary>
    public class UpdateCenterContextFactory
    {
        public IUpdateCenterContext Create(string gameId, UpdateTargetType updateTargetType = UpdateTargetType.Game)
        {
            return new UpdateCenterContext(gameId)
            {
                UpdateTargetType = updateTargetType,
                ProgressContext = new ProgressContext(),
            };
        }
    }
}
