/*
 * Reads enum attributes for log messages: it returns a button's EntityButtonAttribute, whose depth
 * EntityMessage uses. It also returns the Key of any enum value's EntityBaseAttribute, or an empty
 * string when the value has none.
 */
using Formula.Core.Extensions;
using Formula.Infrastructure.LogD.Attributes;
using Formula.Infrastructure.LogD.Enums;

namespace Formula.Infrastructure.LogD.Extensions
{
    public static class EntityTypeExtension
    {
        public static EntityButtonAttribute GetEntityButtonAttribute(this EntityButtonType entityButtonType)
        {
            return entityButtonType.GetAttribute<EntityButtonAttribute>();
        }

        public static string GetKey<T>(this T entityEnum) where T : System.Enum
        {
            var entityActionAttribute = entityEnum.GetAttribute<EntityBaseAttribute>();
            // For example, EntityActionType.Click gives "click", and a value without the attribute
            // gives "".
            return entityActionAttribute != null ? entityActionAttribute.Key : string.Empty;
        }
    }
}
