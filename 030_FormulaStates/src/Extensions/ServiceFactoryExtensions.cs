/*
 * Resolves instances through a ServiceFactory delegate, which maps a requested Type to an object.
 * The generic helpers cast that object to the requested type.
 */
using Formula.States.Jobs;
using System;
using System.Collections.Generic;

namespace Formula.States.Extensions;

/// <summary>
/// ServiceFactory 확장 메서드
/// </summary>
public static class ServiceFactoryExtensions
{
    /// <summary>
    /// 인스턴스 생성
    /// </summary>
    public static object GetInstance(this ServiceFactory factory, Type type)
    {
        if (factory is null)
        {
            throw new ArgumentNullException(nameof(factory));
        }

        return factory(type);
    }

    /// <summary>
    /// 인스턴스 생성
    /// </summary>
    public static T GetInstance<T>(this ServiceFactory factory)
    {
        if (factory is null)
        {
            throw new ArgumentNullException(nameof(factory));
        }

        // An explicit cast: an incompatible object throws InvalidCastException, and null returned
        // for a value-type T throws on unboxing.
        return (T)factory(typeof(T));
    }


    /// <summary>
    /// 인스턴스 생성
    /// </summary>
    public static IEnumerable<T> GetInstances<T>(this ServiceFactory factory)
    {
        if (factory is null)
        {
            throw new ArgumentNullException(nameof(factory));
        }

        // The factory is asked for the sequence type itself, so it must be able to build
        // IEnumerable<T> for this to succeed.
        return (IEnumerable<T>)factory(typeof(IEnumerable<T>));
    }
}
