/*
 * Static class declaring dependency properties that give an element its LogD values (a use flag,
 * game id, entity button types, ads keys, an enable value, a custom string), with one ILogDHandler
 * field.
 */
using Formula.Core;
using Formula.Services.Log;
using ZalvoMex.Handlers;
using System.Windows;

namespace ZalvoMex.AttachedProperties
{
    public static class LogDController
    {
        public static readonly DependencyProperty UseLogDProperty;
        public static readonly DependencyProperty EntityButtonTypeProperty;
        public static readonly DependencyProperty GameIdProperty;
        public static readonly DependencyProperty IsEnableValueProperty;
        public static readonly DependencyProperty ContractEntityButtonTypeProperty;
        public static readonly DependencyProperty ExpandEntityButtonTypeProperty;
        public static readonly DependencyProperty AdsItemKeyProperty;
        public static readonly DependencyProperty AdsTypeKeyProperty;
        public static readonly DependencyProperty CustomString2Property;
        /// <summary>
        /// Static, so this one handler field serves every element that sets these properties, not
        /// one per element.
        /// </summary>
        private static ILogDHandler _logDHandler;
    }
}
