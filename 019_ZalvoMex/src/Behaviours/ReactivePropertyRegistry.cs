using System;
using System.Linq.Expressions;
using System.Windows;

namespace ZalvoMex.Behaviours
{
    public static class ReactivePropertyRegistry
    {
        /// <summary>
        /// Registers a dependency property named after the property the expression picks, with no
        /// metadata.
        /// </summary>
        public static DependencyProperty Register<TOwner, TValue>(Expression<Func<TOwner, TValue>> property)
        {
            return DependencyProperty.Register(((MemberExpression)property.Body).Member.Name, typeof(TValue), typeof(TOwner));
        }
    }
}
