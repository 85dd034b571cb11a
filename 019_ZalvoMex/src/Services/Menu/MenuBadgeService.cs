using System;
using AutoMapper;
using Formula.Core.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using Formula.Data.Game;
using Formula.Services.Log.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.UpdateCenter;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.LogD.Enums;

namespace ZalvoMex.Services.Menu
{
    /// <summary>
    /// Fills menu badges from new-post inquiries, store version and my-game counts.
    /// </summary>
    public class MenuBadgeService : IMenuBadgeService
    {
        /// <summary>
        /// Articles older than this period are not treated as new.
        /// </summary>
        private readonly TimeSpan _articleValidityPeriod;
        private readonly IMapper _mapper;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IMenuStorageService _menuStorageService;
        private readonly INewPostInquiryService _newPostInquiryService;
        private readonly IMyGameService _myGameService;
        private readonly IAppServiceContainer _appServiceContainer;
        private readonly ILogHandler _logHandler;
    }
}
