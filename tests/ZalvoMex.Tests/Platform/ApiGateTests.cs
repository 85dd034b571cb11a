using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Security;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Platform.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Platform
{
    /// <summary>
    /// The gateway services against a stand-in gateway on 127.0.0.1, reached through LauncherAppConfig.ApiGate.
    /// </summary>
    public class ApiGateTests
    {
        private const string ErrorBody = "{\"error\":31002,\"text\":\"denied\"}";
        private readonly Formula.Services.Log.Handlers.ILogHandler _log = ProgramLog.Handler;

        private static LauncherAppConfig Config(int port) => JsonConvert.DeserializeObject<LauncherAppConfig>(
            "{\"ApiGate\":{\"Host\":\"http://127.0.0.1:" + port + "\",\"Port\":" + port + "},\"MaintenanceServiceUri\":\"http://127.0.0.1:" + port + "\"}");

        // Answers each "METHOD /path" from the table (query ignored); anything else is a 404 with an error body.
        private static LocalHttpServer Gateway(Dictionary<string, (int, string)> routes) => new LocalHttpServer(r =>
            routes.TryGetValue(r.Method + " " + r.PathAndQuery.Split('?')[0], out var answer) ? answer : (404, ErrorBody));

        private ApiGate CreateApiGate(LocalHttpServer server) => new ApiGate(_log, Config(server.Port).ApiGate, "app-1", new ApiErrorHandler(_log), 5) { Session = "sess-1", UserId = "user-9" };

        [Fact]
        public async Task TypedCall_ErrorAnswer_ThrowsApiGateExceptionWithServerCode()
        {
            var log = ProgramLog.Listen();
            using (var server = Gateway(new Dictionary<string, (int, string)> { ["GET /icafe/v1.0/me/package_games/G1"] = (403, ErrorBody) }))
            {
                var apiGate = CreateApiGate(server);
                var ex = await Assert.ThrowsAsync<ApiGateException>(() => apiGate.IsPlayableForPackageGameAsync("G1"));
                Assert.Equal(31002, ex.Result.Error);
                Assert.Equal(403, ex.ErrorResultContext.HttpStatusCode);
                Assert.Same(ex.Result, apiGate.LastErrorResult);
                Assert.Equal("Bearer sess-1", server.Requests.Single().Headers["Authorization"]);
                Assert.Single(log.Exceptions("ApiGateException"));
            }
        }

        [Fact]
        public async Task TypedCall_ErrorWithoutBody_GivesClientCode501_AndNoServer_GivesNetworkError()
        {
            using (var server = Gateway(new Dictionary<string, (int, string)> { ["GET /x"] = (500, "") }))
            {
                var ex = await Assert.ThrowsAsync<ApiGateException>(() => CreateApiGate(server).GetAsync<UnitResult>("/x"));
                Assert.Equal(-501, ex.Result.Error);
            }

            var port = LocalHttpServer.FreePort();
            using (var start = new ProgramStart(new JObject { ["apiGate"] = new JObject { ["host"] = "http://127.0.0.1:" + port, ["port"] = port } }).Start())
            {
                var network = await Assert.ThrowsAsync<ApiGateNetworkErrorException>(() => start.Get<ApiGate>().GetAsync<UnitResult>("/x"));
                Assert.Equal(-502, network.Result.Error);
            }
        }

        [Fact]
        public async Task OnetimeToken_PostsAppCredentialWithAppAuthorization_NullOnError()
        {
            var routes = new Dictionary<string, (int, string)> { ["POST /oauth2/v1.0/token"] = (200, "{\"access_token\":\"one-time\"}") };
            using (var server = Gateway(routes))
            {
                var service = new OAuthService(CreateApiGate(server));
                Assert.Equal("one-time", (await service.GetOnetimeTokenAsync()).AccessToken);
                var request = server.Requests.Single();
                Assert.Equal("app app-1", request.Headers["Authorization"]);
                Assert.Equal("app-1", (string)JObject.Parse(request.Body)["app_id"]);
                routes.Clear();
                Assert.Null(await service.GetOnetimeTokenAsync());
            }
        }

        [Fact]
        public async Task WebApiService_PostsNewtonsoftBody_AndKeepsServerErrorOnFailure()
        {
            var routes = new Dictionary<string, (int, string)> { ["POST /ok"] = (200, "{\"access_token\":\"t\"}"), ["POST /bad"] = (400, ErrorBody) };
            using (var server = Gateway(routes))
            {
                var service = new Formula.Services.WebApiService(new Formula.Services.Core.RestSharpClient(server.BaseUri));
                var ok = await service.PostAsync<OnetimeTokenResult>("/ok", new OnetimeTokenRequest { AppId = "a1" });
                Assert.Equal("t", ok.AccessToken);
                Assert.Equal("a1", (string)JObject.Parse(server.Requests.Single().Body)["app_id"]);
                Assert.Null(await service.PostAsync<OnetimeTokenResult>("/bad", new OnetimeTokenRequest()));
                Assert.Equal(31002, service.GetErrorResult().Error);
            }
        }

        [Fact]
        public async Task Maintenance_DecryptsKeyAndPolicy_AndReportsServerError()
        {
            const string privateKey = "private-key-1", appKey = "app-key-2";
            var policy = CryptoHelper.Crypt("{\"service_status\":2}", appKey, CryptType.AES128Encrypt);
            var routes = new Dictionary<string, (int, string)>
            {
                ["GET /app/key"] = (200, JsonConvert.SerializeObject(new { value = CryptoHelper.Crypt(appKey, privateKey, CryptType.AES128Encrypt) })),
                ["POST /app/policy/maintenance"] = (200, JsonConvert.SerializeObject(new { value = policy })),
            };
            using (var server = Gateway(routes))
            {
                Formula.Core.Helpers.TimeoutProvider.SetTimeoutSeconds(5);
                var service = new NcMaintenanceService(_log, Config(server.Port).MaintenanceServiceUri, new ApiErrorHandler(_log));
                var result = await service.GetNcMaintenanceAsync("app-1", MaintenanceAppConfigType.Windows, privateKey, "ko-KR");
                Assert.Equal(PolicyMaintenanceStatus.Maintenance, result.ServiceStatus);
                var body = JObject.Parse(server.Requests.Last().Body);
                Assert.Equal("ko_KR", (string)body["language_code"]);
                Assert.Equal((int)MaintenancePlatformType.PC, (int)body["platform_type"]);

                routes["POST /app/policy/maintenance"] = (500, ErrorBody);
                var ex = await Assert.ThrowsAsync<NcMaintenanceException>(() => service.GetIsNcMaintenanceAsync("app-1", MaintenanceAppConfigType.Windows, privateKey));
                Assert.Equal(31002, ((NcMaintenanceException)ex.InnerException.InnerException).Result.Error);
            }
        }

        [Fact]
        public async Task GameListAndBuildInfo_AreReadWithLanguageHeader()
        {
            var routes = new Dictionary<string, (int, string)>
            {
                ["GET /purple/v1.0/game/store/games"] = (200, "[{\"id\":\"g1\"},{\"id\":\"g2\"}]"),
                ["GET /purple/v1.0/game/build/games/b1"] = (200, "{\"id\":\"b1\"}"),
            };
            using (var server = Gateway(routes))
            {
                var service = new PurplePartnersApiService(CreateApiGate(server), _log);
                var games = await service.GetAllGameListAsync("KR", AppLanguage.ko_KR, includeBuild: true);
                Assert.Equal(new[] { "g1", "g2" }, games.Select(g => g.Identifier));
                Assert.Contains("include=_builds", server.Requests.First().PathAndQuery);
                Assert.Equal("b1", (await service.GetBuildInfoAsync("b1", "KR", AppLanguage.ko_KR)).Identifier);
            }
        }

        [Fact]
        public async Task Characters_KeepsLiveCharactersAndSkipsAFailingAddress()
        {
            var routes = new Dictionary<string, (int, string)>
            {
                ["GET /lm/a"] = (200, "[{\"name\":\"old\",\"deleted\":false,\"last_login_date\":\"2024-01-01T00:00:00\"},{\"name\":\"new\",\"deleted\":false,\"last_login_date\":\"2024-02-01T00:00:00\"},{\"name\":\"gone\",\"deleted\":true,\"last_login_date\":\"2024-03-01T00:00:00\"}]"),
                ["GET /lm/b"] = (500, ErrorBody),
            };
            using (var server = Gateway(routes))
            {
                var service = new GameDataService(CreateApiGate(server), _log);
                var last = await service.GetLastGameCharacterDataAsync(GamePods.LM, new List<string> { "/lm/b", "/lm/a" }, "LM", "ko-KR");
                Assert.Equal("new", last.CharacterName);
            }
        }

        [Fact]
        public async Task CloudSaveCheckpoint_LastSyncStatus_NullOnError()
        {
            var routes = new Dictionary<string, (int, string)> { ["GET /purple/v1.0/checkpoint/LM/lastSyncStatus"] = (200, "{\"lastDeviceId\":\"pc-1\"}") };
            using (var server = Gateway(routes))
            {
                var service = new CloudUserService(_log, CreateApiGate(server));
                Assert.Equal("pc-1", (await service.GetLastSyncStatusAsync("LM")).LastDeviceId);
                routes.Clear();
                Assert.Null(await service.GetLastSyncStatusAsync("LM"));
            }
        }

        [Fact]
        public async Task DeviceAuth_RegistersThenAuthenticatesThroughSolsaRel()
        {
            var routes = new Dictionary<string, (int, string)>
            {
                ["POST /secondary_auth/v1.0/my/devices/register;start"] = (200, "{\"device_id\":\"dev-1\",\"initialization_vector\":\"iv\",\"signature_ids\":[3,5]}"),
                ["POST /secondary_auth/v1.0/my/devices/dev-1/register;finish"] = (200, "{}"),
                ["POST /device_auth/v1.0/my/devices/dev-1/auth;start"] = (200, "{\"nonce_key\":\"n1\",\"signature_ids\":[3,5]}"),
                ["POST /device_auth/v1.0/my/devices/dev-1/auth;finish"] = (200, "{\"token\":\"device-token\"}"),
            };
            using (var server = Gateway(routes))
            {
                var apiGate = CreateApiGate(server);
                apiGate.UserId = "user-" + Guid.NewGuid().ToString("N");
                var service = new DeviceAuthService(apiGate);
                Assert.True((await service.RegisterDeviceAsync("backup", "pc")).IsSucceed);
                var token = await service.AuthenticateAsync();
                Assert.True(token.IsSucceed);
                Assert.Equal("device-token", token.Token);
                Assert.Equal(2, JObject.Parse(server.Requests.Last().Body)["signatures"].Count());
            }
        }

        [Fact]
        public async Task SecondaryAuth_OtpUse_AndCancel_FalseOnGateError()
        {
            var routes = new Dictionary<string, (int, string)> { ["GET /secondary_auth/v1.0/my/otp"] = (200, "{}") };
            using (var server = Gateway(routes))
            {
                var apiGate = CreateApiGate(server);
                Assert.True(await new OtpAuthService(apiGate).GetUsedAsync());
                Assert.Contains("auth_type=12", server.Requests.Single().PathAndQuery);
                Assert.False(await new SecondaryAuthService(apiGate).CancelAsync("s1"));
                routes.Clear();
                Assert.False(await new OtpAuthService(apiGate).GetUsedAsync());
            }
        }

        [Fact]
        public async Task MobilePush_Register_AndErrorBecomesMinus304()
        {
            var routes = new Dictionary<string, (int, string)> { ["POST /mobile_push/v1.0/devices"] = (200, "{\"error\":0}") };
            using (var server = Gateway(routes))
            {
                var service = new MobilePushApiService(CreateApiGate(server));
                var registered = await service.RegisterMobilePushDevicesAsync("app-1", "tok", "KR", "ko", "Asia/Seoul", nightPushEnable: false);
                Assert.Equal(0, registered.Error);
                Assert.Equal("tok", (string)JObject.Parse(server.Requests.Single().Body)["device_token"]);
                Assert.Equal(-304, (await service.UnRegisterMobilePushDevicesAsync("app-1", "tok")).Error);
            }
        }

        [Fact]
        public async Task InternetCafeCharge_SetsModeAndReadsCharge_NullOnError()
        {
            var routes = new Dictionary<string, (int, string)>
            {
                ["PUT /icafe/v1.0/me/charge_mode"] = (200, "{}"),
                ["GET /icafe/v1.0/me/charge"] = (200, "{\"is_chargable\":\"true\",\"i_cafe_code\":\"C9\"}"),
            };
            using (var server = Gateway(routes))
            {
                var service = new InternetCafeService(CreateApiGate(server));
                Assert.NotNull(await service.SetInternetCafeChargeAsync(true));
                Assert.EndsWith("multi_charge_on=1", server.Requests.Single().PathAndQuery);
                Assert.Equal("C9", (await service.GetInternetCafeChargeAsync("app-1", "u1")).ICafeCode);
                routes.Clear();
                Assert.Null(await service.SetInternetCafeChargeAsync(false));
            }
        }
    }
}
