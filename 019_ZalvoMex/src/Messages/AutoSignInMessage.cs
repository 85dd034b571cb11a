/*
 * Holds the outcome of an automatic sign-in: an error, the market type, the company code, a token
 * and a refresh token.
 */
using System;
using Formula.Domain;
using ZalvoMex.Models;

namespace ZalvoMex.Messages
{
    public class AutoSignInMessage
    {
        private Exception _error;
        private AccountMarketType _accountMarketType;
        private CompanyCode _companyCode;
        private string _token;
        private string _refreshToken;
    }
}
