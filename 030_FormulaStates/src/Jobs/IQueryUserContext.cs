/*
 * Exposes a user context; out lets it be read as a base type.
 */
namespace Formula.States.Jobs
{
    public interface IQueryUserContext<out TUserContext>
    {
        TUserContext GetUserContext();
    }
}
