/*
 * Describes what was acted on, using room-named fields: depth goes to RoomType, the button to
 * RoomName, the action key to RoomInfo and the position key to RoomEnter. The typed constructor
 * reads keys from enum attributes, and the depth from the button's own attribute. The string
 * constructor takes depth and button as given. The empty constructor lets callers fill every
 * field, including RoomId, directly.
 */
using Formula.Infrastructure.LogD.Enums;
using Formula.Infrastructure.LogD.Extensions;
using Newtonsoft.Json;

namespace Formula.Infrastructure.LogD.Models
{
    public class EntityMessage
    {
        public EntityMessage()
        {
        }

        /// <summary>
        /// Here the position parameter comes before the action, unlike the typed constructor. A
        /// non-empty customPositionValue overrides the position key; for example, "top" replaces
        /// whatever key RoomEnter held.
        /// </summary>
        public EntityMessage(string entityDepthType,
            string entityButtonType,
            EntityPositionType entityPositionType = EntityPositionType.Empty,
            EntityActionType entityActionType = EntityActionType.Click, string customPositionValue = null)
        {
            RoomType = entityDepthType;
            RoomName = entityButtonType;
            RoomInfo = entityActionType.GetKey();
            RoomEnter = entityPositionType.GetKey();

            if (string.IsNullOrEmpty(customPositionValue) == false)
            {
                RoomEnter = customPositionValue;
            }
        }

        public EntityMessage(EntityButtonType entityButtonType, EntityActionType entityActionType, EntityPositionType entityPositionType, string customPositionValue = null)
        {
            var entityButtonAttribute = entityButtonType.GetEntityButtonAttribute();
            // A button without an EntityButtonAttribute falls back to EntityDepthType.None. The
            // key of None then becomes RoomType, or "" if None carries no key.
            var entityDepthType = entityButtonAttribute?.EntityDepthType ?? EntityDepthType.None;
            RoomType = entityDepthType.GetKey();
            RoomName = entityButtonType.GetKey();
            // For example, EntityActionType.View yields "view" and Click yields "click".
            RoomInfo = entityActionType.GetKey();
            RoomEnter = entityPositionType.GetKey();
            if (string.IsNullOrEmpty(customPositionValue) == false)
            {
                RoomEnter = customPositionValue;
            }
        }

        [JsonProperty("roomId")]
        public long? RoomId { get; set; }
        [JsonProperty("roomName")]
        public string RoomName { get; set; }
        [JsonProperty("roomType")]
        public string RoomType { get; set; }
        [JsonProperty("roomEnter")]
        public string RoomEnter { get; set; }
        [JsonProperty("roomInformation")]
        public string RoomInfo { get; set; }
    }
}
