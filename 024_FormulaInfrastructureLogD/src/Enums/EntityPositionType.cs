/*
 * Maps Empty, On and Off to the keys "", "on" and "off", with Empty at zero.
 */
using Formula.Infrastructure.LogD.Attributes;

namespace Formula.Infrastructure.LogD.Enums
{
    public enum EntityPositionType
    {
        [EntityBase("")]
        Empty,
        [EntityBase("on")]
        On,
        [EntityBase("off")]
        Off
    }
}
