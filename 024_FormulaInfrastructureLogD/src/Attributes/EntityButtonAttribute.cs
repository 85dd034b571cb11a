/*
 * Extends the key tag with a depth type, so each button enum value also names its depth, which
 * EntityMessage turns into RoomType.
 */
using Formula.Infrastructure.LogD.Enums;

namespace Formula.Infrastructure.LogD.Attributes
{
    public class EntityButtonAttribute : EntityBaseAttribute
    {
        public EntityButtonAttribute(EntityDepthType entityDepthType, string key) : base(key)
        {
            EntityDepthType = entityDepthType;
        }
        public EntityDepthType EntityDepthType { get; }
    }
}
