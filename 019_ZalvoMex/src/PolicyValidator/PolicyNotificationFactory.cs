/*
 * Builds policy notices and keeps one open date per game id, with a placeholder token and a date
 * format for the text.
 */
using System;
using System.Collections.Generic;

namespace ZalvoMex.PolicyValidator
{
    public partial class PolicyNotificationFactory : IPolicyNotificationFactory
    {
        private const string OpenDateReplaceString = "{OpenDate}";
        private const string OpenDateFormat = "yyyy. MM. dd. HH:mm";
        private Dictionary<string, DateTime> _gameIdToOpenDate;
    }
}
