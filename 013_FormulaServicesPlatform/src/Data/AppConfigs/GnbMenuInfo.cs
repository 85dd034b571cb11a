/*
 * Immutable menu entry that Newtonsoft.Json builds through the marked constructor, with read-only
 * Id and Status. A status missing from the JSON defaults to MenuStatus.On.
 */
using Formula.Data.Menu;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.AppConfigs
{
    public class GnbMenuInfo
    {
        [JsonConstructor]
        public GnbMenuInfo(
            string id,
            MenuStatus status = MenuStatus.On)
        {
            Id = id;
            Status = status;
        }


        #region Properties

        public string Id { get; }

        public MenuStatus Status { get; }

        #endregion
    }
}
