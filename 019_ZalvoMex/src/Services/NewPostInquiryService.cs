/*
 * Holds the app service container, menu storage and a list of supported language codes, with
 * constants for a "notice" string and the ko and en codes.
 */
using System.Collections.Generic;

using Formula.Services.Platform.Data;

using ZalvoMex.Models;
using ZalvoMex.Services.Menu;
using Formula.Domain;
using Formula.Core;

namespace ZalvoMex.Services
{
    public class NewPostInquiryService : INewPostInquiryService
    {
        private const string Notice = "notice";
        private const string Korean = "ko";
        private const string English = "en";
        private readonly IAppServiceContainer _appServiceContainer;
        private readonly IMenuStorageService _menuStorageService;
        private readonly IEnumerable<string> _supportsLanguages;
    }
}
