/*
 * Lists the two log actions, each tagged with the key that GetKey returns.
 */
namespace Formula.Infrastructure.LogD.Enums
{
    public enum EntityActionType
    {
        [Attributes.EntityBase("click")]
        Click = 0,
        [Attributes.EntityBase("view")]
        View = 1
    }
}
