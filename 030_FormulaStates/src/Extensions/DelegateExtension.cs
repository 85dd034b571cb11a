/*
 * Wraps a handler and a predicate into a new delegate that runs the handler only when the
 * predicate accepts the argument. Skipped async calls return Task.CompletedTask, so callers can
 * always await the result. Overloads that take the predicate first require both delegates.
 * Overloads that take the action first allow a null predicate, which accepts every argument, and
 * can also skip any argument whose runtime type is not exactly T. Null checks run once, when the
 * wrapper is built, not on each call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.States.Extensions;

/// <summary>
/// Delegate 관련 대리자함수 유틸 메서드
/// </summary>
public static class DelegateExtension
{
    #region FilterBy 유틸메서드

    /// <summary>
    /// predicate 만족하면 action 결과 반환
    /// </summary>
    public static Action<T> FilterBy<T>(this Predicate<T> predicate, Action<T> action)
    {
        if (predicate is null)
        {
            throw new ArgumentNullException(nameof(predicate));
        }

        if (action is null)
        {
            throw new ArgumentNullException(nameof(action));
        }

        return args =>
        {
            if (predicate(args))
            {
                action(args);
            }
        };
    }

    /// <summary>
    /// predicate 만족하면 action task 결과 반환
    /// </summary>
    public static Func<T, Task> FilterBy<T>(this Predicate<T> predicate, Func<T, Task> action)
    {
        if (predicate is null)
        {
            throw new ArgumentNullException(nameof(predicate));
        }

        if (action is null)
        {
            throw new ArgumentNullException(nameof(action));
        }

        // A rejected argument yields an already completed task instead of null, so awaiting the
        // wrapper is always valid.
        return args => predicate(args) ? action(args) : Task.CompletedTask;
    }

    /// <summary>
    /// predicate 만족하면 action task 결과 반환
    /// </summary>
    public static Func<T, CancellationToken, Task> FilterBy<T>(this Predicate<T> predicate, Func<T, CancellationToken, Task> action)
    {
        if (predicate is null)
        {
            throw new ArgumentNullException(nameof(predicate));
        }

        if (action is null)
        {
            throw new ArgumentNullException(nameof(action));
        }

        // The token goes to the action unchanged; the predicate never sees it.
        return (args, token) => predicate(args) ? action(args, token) : Task.CompletedTask;
    }

    /// <summary>
    /// predicate 만족하면 action 결과 반환
    /// </summary>
    public static Action<T> FilterBy<T>(this Action<T> action, Predicate<T> predicate = null, bool checkDerivedType = false)
    {
        if (action is null)
        {
            throw new ArgumentNullException(nameof(action));
        }

        return args =>
        {
            // With checkDerivedType set, only exact-type matches pass: if T is a base type and
            // args is a subclass instance, GetType differs from typeof(T) and the handler is
            // skipped.
            if (checkDerivedType && args.GetType() != typeof(T))
            {
                return;
            }

            // A null predicate means no filtering, so the action runs for every argument that
            // passed the type check.
            if (predicate is null || predicate(args))
            {
                action(args);
            }
        };
    }

    /// <summary>
    /// predicate 만족하면 action task 결과 반환
    /// </summary>
    public static Func<T, Task> FilterBy<T>(this Func<T, Task> action, Predicate<T> predicate = null, bool checkDerivedType = false)
    {
        if (action is null)
        {
            throw new ArgumentNullException(nameof(action));
        }

        return args =>
        {
            if (checkDerivedType && args.GetType() != typeof(T))
            {
                return Task.CompletedTask;
            }

            // Same rule as the synchronous overload, written as one expression: the action runs
            // unless a non-null predicate returns false.
            return predicate is not null && !predicate(args) ? Task.CompletedTask : action(args);
        };
    }

    /// <summary>
    /// predicate 만족하면 action task 결과 반환
    /// </summary>
    public static Func<T, CancellationToken, Task> FilterBy<T>(this Func<T, CancellationToken, Task> action, Predicate<T> predicate = null, bool checkDerivedType = false)
    {
        if (action is null)
        {
            throw new ArgumentNullException(nameof(action));
        }

        return (args, token) =>
        {
            if (checkDerivedType && args.GetType() != typeof(T))
            {
                return Task.CompletedTask;
            }

            // The token is forwarded only when the action actually runs.
            return predicate is not null && !predicate(args) ? Task.CompletedTask : action(args, token);
        };
    }

    #endregion
}
