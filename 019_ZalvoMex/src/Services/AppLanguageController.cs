using System;
using System.Globalization;
using System.Threading;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Services
{
    /// <summary>
    /// The launcher's language: the general setting keeps it, the UI culture shows it, and the
    /// remote-play proxy and the agent hear it when they are connected.
    /// </summary>
    public class AppLanguageController : IAppLanguageController
    {
        private readonly AppSetting _appSetting;
        private readonly ILogHandler _logHandler;
        private readonly Lazy<IPurpleOnService> _lazyPurpleOnService;
        private readonly Lazy<ILanleDorAgentService> _lazyLanleDorAgentService;

        public AppLanguageController(AppSetting appSetting, ILogHandler logHandler, Lazy<IPurpleOnService> lazyPurpleOnService,
            Lazy<ILanleDorAgentService> lazyLanleDorAgentService)
        {
            _appSetting = appSetting;
            _logHandler = logHandler;
            _lazyPurpleOnService = lazyPurpleOnService;
            _lazyLanleDorAgentService = lazyLanleDorAgentService;
        }

        public void ChangeLanguage(AppLanguage language)
        {
            if (language == AppLanguage.None)
                return;

            // The enum's names are culture names with an underscore (ko_KR). A language whose culture
            // this system cannot make is not taken, so it is not saved for the next start either.
            CultureInfo culture;
            try
            {
                culture = new CultureInfo(language.ToString().Replace('_', '-'));
            }
            catch (CultureNotFoundException e)
            {
                _logHandler.WriteException(e, $"[AppLanguageController] language {language} not taken");
                return;
            }

            _appSetting.GeneralSetting.AppLanguage = language;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            _logHandler.WriteLog($"[AppLanguageController] language: {culture.Name}");

            if (_lazyPurpleOnService.Value.IsConnected)
                _lazyPurpleOnService.Value.SendPurpleLanguage(culture.Name);
            if (_lazyLanleDorAgentService.Value.IsConnected)
                _lazyLanleDorAgentService.Value.SendPurpleLanguageAsync(culture.Name);
        }
    }
}
