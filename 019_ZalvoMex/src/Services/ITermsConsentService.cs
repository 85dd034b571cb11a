/*
 * Shows terms of a type to a user for an app group when needed, with optional confirm, cancel and
 * pass callbacks. Also updates consent for given terms ids and reports success as a bool.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Domain;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Services
{
    public interface ITermsConsentService
    {
        Task ShowTermsIfNeedAsync(IPurpleUser user, TermsType termsType, string appGroupCode, Action confirmHandler = null, Action cancelHandler = null, Action passHandler = null);

        Task<bool> UpdateConsentAsync(string appGroupCode, IEnumerable<string> targetTermsIds);
    }
}
