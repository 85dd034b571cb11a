/*
 * Gathers a player's game characters from several game-specific backends through the shared
 * ApiGate client and returns the one with the latest login. GetLastGameCharacterDataAsync passes
 * the game's pod, character URIs, app group code and language to the private dispatcher. The
 * dispatcher walks each URI, picks one per-game fetcher from the pod's DefinedGamePod value, and
 * appends every record it returns to a single list. Each fetcher requests its own response shape
 * and maps the fields into the common GameCharacterData model. A failure on one URI is logged and
 * skipped, so the other URIs still contribute, and GetRequestConfig supplies an optional
 * Accept-Language header callback.
 */
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data.Character;
using Formula.Services.Platform.Exceptions;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// GameCharacterDataService.
    /// </summary>
    /// <seealso cref="Formula.Services.Platform.Services.Interface.IGameCharacterDataService" />
    public class GameCharacterDataService : IGameCharacterDataService
    {
        /// <summary>
        /// The API gate
        /// </summary>
        private readonly ApiGate _apiGate;

        /// <summary>
        /// The log handler
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="GameCharacterDataService"/> class.
        /// </summary>
        /// <param name="apiGate">The API gate.</param>
        /// <param name="logHandler">The log handler.</param>
        public GameCharacterDataService(ApiGate apiGate, ILogHandler logHandler)
        {
            // Both dependencies are rejected at construction, so the fetchers below can use the
            // readonly fields without null checks; the service keeps no per-call state beyond
            // them.
            this._apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
            this._logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        /// <summary>
        /// Gets the last game character data asynchronous.
        /// </summary>
        /// <param name="gameInfo">The game information.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        public async Task<GameCharacterData> GetLastGameCharacterDataAsync(GameInfo gameInfo, string languageCode)
        {
            // A missing game yields null rather than an exception, which matches what callers get
            // when no character is found.
            if (gameInfo == null)
            {
                return null;
            }

            // Only gameInfo itself is null-checked here, so GameGroupInfo must be present on any
            // game passed in.
            var characterData = await GetGameCharacterDataAsync(
                                    gameInfo.GameGroupInfo.LegacyGamePod,
                                    gameInfo.CharacterUris,
                                    gameInfo.AppGroupCode,
                                    languageCode).ConfigureAwait(false);

            // The dispatcher returns null for no URIs and an empty list when every fetch failed or
            // was skipped; in both cases this yields null. OrderByDescending is a stable sort, so
            // on equal LoginAt values the record from the earlier URI wins. Example: logins at
            // 09:00, 12:00 and 10:00 pick the 12:00 record. BNS records never set LoginAt and keep
            // its default, which decides where they sort.
            return characterData?.OrderByDescending(x => x.LoginAt).FirstOrDefault();
        }

        /// <summary>
        /// Gets the game character data asynchronous.
        /// </summary>
        /// <param name="gamePod">The game pod.</param>
        /// <param name="characterUris">The character uris.</param>
        /// <param name="appGroupCode">The application group code.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetGameCharacterDataAsync(
            LegacyGamePod gamePod, 
            IList<string> characterUris, 
            string appGroupCode, 
            string languageCode = null)
        {
            // No URIs at all gives null rather than an empty list; the caller's null-conditional
            // operator absorbs it.
            if (characterUris == null || !characterUris.Any())
            {
                return null;
            }

            // One accumulator collects records from all URIs in URI order, and that order decides
            // ties in the caller's sort.
            var result = new List<GameCharacterData>();
            foreach (var characterUri in characterUris)
            {
                // Blank URIs are skipped before dispatch so they neither call a fetcher nor reach
                // the error log.
                if (string.IsNullOrEmpty(characterUri))
                {
                    continue;
                }
                // The try wraps a single URI, so a network error, a mapping error or the
                // unsupported-pod exception below ends only that URI's contribution and the loop
                // moves on.
                try
                {
                    IEnumerable<GameCharacterData> characterData = null;
                    // The pod is the same for every URI, so all URIs of one game go through the
                    // same fetcher; only the endpoint differs.
                    switch (gamePod.DefinedGamePod)
                    {
                        case DefinedGamePod.LineageM:
                            characterData = await GetLineageMGameCharacterDataAsync(characterUri, languageCode).ConfigureAwait(false);
                            break;
                        case DefinedGamePod.Lineage2M:
                            characterData = await GetLineage2MGameCharacterDataAsync(characterUri, languageCode).ConfigureAwait(false);
                            break;
                        case DefinedGamePod.B2:
                            characterData = await GetB2GameCharacterDataAsync(characterUri, languageCode).ConfigureAwait(false);
                            break;
                        case DefinedGamePod.LineageW:
                            characterData = await GetLineageWGameCharacterDataAsync(characterUri, languageCode).ConfigureAwait(false);
                            break;
                        case DefinedGamePod.BNS:
                            // BNS needs the app group code to resolve the game account id before
                            // it can query characters.
                            characterData = await GetBNSGameCharacterDataAsync(appGroupCode, characterUri, languageCode).ConfigureAwait(false);
                            break;
                        case DefinedGamePod.Aion:
                            characterData = await GetAionGameCharacterDataAsync(characterUri, languageCode).ConfigureAwait(false);
                            break;
                        case DefinedGamePod.L1:
                            characterData = await GetL1GameCharacterDataAsync(characterUri, languageCode).ConfigureAwait(false);
                            break;
                        case DefinedGamePod.L2:
                            characterData = await GetL2GameCharacterDataAsync(characterUri, languageCode).ConfigureAwait(false);
                            break;
                        case DefinedGamePod.TL:
                            characterData = await GetTLGameCharacterDataAsync(characterUri, languageCode).ConfigureAwait(false);
                            break;
                        // Both pods share the house-based fetcher, which reports houses as
                        // characters.
                        case DefinedGamePod.BSS:
                        case DefinedGamePod.Blade2M:
                            characterData = await GetBSSGameCharacterDataAsync(characterUri, languageCode).ConfigureAwait(false);
                            break;
                        case DefinedGamePod.JOURNEY:
                            characterData = await GetJOURNEYCharacterDataAsync(appGroupCode, characterUri, languageCode).ConfigureAwait(false);
                            break;
                        // These pods share one generic endpoint keyed by a game_code query
                        // parameter and send no language header.
                        case DefinedGamePod.TLww:
                        case DefinedGamePod.DNL:
                        case DefinedGamePod.Blue:
                            characterData = await GetGameCharacterDataAsync(appGroupCode, characterUri).ConfigureAwait(false);
                            break;
                        // ETC performs no request; characterData stays null, so nothing is added
                        // for these URIs.
                        case DefinedGamePod.ETC:
                            break;
                        default:
                            // An unlisted pod throws, but the catch below logs it, so callers see
                            // a missing result rather than an exception, logged once per non-blank
                            // URI.
                            throw new NotImplementedException($"{gamePod}");
                    }

                    // Fetchers return null when their inputs are blank. AddRange also enumerates
                    // the lazy queries from the LineageM and Lineage2M fetchers, so their mapping
                    // errors surface here, still inside the try.
                    if (characterData != null)
                    {
                        result.AddRange(characterData);
                    }
                }
                catch (Exception e)
                {
                    // An ApiGateException carries the gateway's Result.Error, which is added to
                    // the log message; every other exception is logged with only the class and
                    // method tag.
                    if (e is ApiGateException gateException)
                    {
                        this._logHandler.WriteException(gateException, $"[{nameof(GameCharacterDataService)}][{nameof(GetGameCharacterDataAsync)}] Error: {gateException.Result.Error}");
                    }
                    else
                    {
                        this._logHandler.WriteException(e, $"[{nameof(GameCharacterDataService)}][{nameof(GetGameCharacterDataAsync)}]");
                    }
                }
            }

            // Records from failed URIs are absent, so a partial list can come back without any
            // sign that a URI failed.
            return result;
        }

        /// <summary>
        /// Gets the character data.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetLineageMGameCharacterDataAsync(string uri, string languageCode)
        {
            // Each fetcher repeats the blank-URI guard so it stays correct if called outside the
            // dispatcher.
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // LineageM requests the URI exactly as given, with no path suffix, unlike the other
            // fetchers.
            var characterData = await this._apiGate.GetAsync<List<LineageMCharacterData>>(
                uri,
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);

            // A record is kept only when Deleted has a value and that value is false. Example:
            // Deleted false is kept, while true and null are both dropped. The result is a lazy
            // query, run when the dispatcher calls AddRange.
            return characterData.Where(x => x.Deleted != null && !x.Deleted.GetValueOrDefault()).Select(x =>
            {
                return new GameCharacterData
                {
                    CharacterName = x.Name,
                    ServerName = x.ServerName,
                    ClassId = x.ClassId,
                    ServerId = x.ServerId,
                    CharacterId = x.CharacterId,
                    LoginAt = x.LastLoginDate
                };
            });
        }

        /// <summary>
        /// Gets the lineage2 m game character data asynchronous.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetLineage2MGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // Lineage2M answers with a wrapper whose CharacterInfos property holds the list, not a
            // bare array.
            var characterData = await this._apiGate.GetAsync<CharacterData<Lineage2MCharacter>>(
                $"{uri}/me/characters",
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);

            // There is no deleted-state filter here, and the projection stays lazy until the
            // dispatcher enumerates it.
            return characterData.CharacterInfos.Select(x =>
            {
                return new GameCharacterData
                {
                    CharacterName = x.Name,
                    ServerName = x.ServerName,
                    ClassId = x.ClassId,
                    ServerId = x.ServerId,
                    CharacterId = x.CharacterId,
                    LoginAt = x.LoginTime
                };
            });
        }

        /// <summary>
        /// Gets the game character data asynchronous.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetB2GameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // B2 takes two steps: this call lists the characters, and only their ids are then used
            // to fetch the full details.
            var lists = await this._apiGate.GetAsync<List<B2CharacterData>>(
                $"{uri}/me/characters",
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);
            // The ids are a lazy projection over the fetched list and are read once by the loop
            // below.
            var characterIds = lists.Select(x => x.CharacterId);

            var result = new List<GameCharacterData>();
            // Details are fetched one after another, so N characters cost N+1 requests. Example: 3
            // characters mean 4 calls. If any detail call throws, the dispatcher drops this URI's
            // whole partial result, since the list is local.
            foreach (var characterId in characterIds)
            {
                var characterData = await this._apiGate.GetAsync<B2CharacterData>(
                    $"{uri}/me/characters/id/{characterId}",
                    null,
                    GetRequestConfig(languageCode)).ConfigureAwait(false);

                result.Add(new GameCharacterData
                {
                    CharacterName = characterData.CharacterName,
                    ServerName = characterData.ServerName,
                    ClassId = characterData.ClassId,
                    ServerId = characterData.ServerId,
                    CharacterId = characterData.CharacterId,
                    LoginAt = characterData.LastLogin
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the lineage w game character data asynchronous.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetLineageWGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // LineageW sends the language twice, as the locale_info query value and as the header.
            // With no language code, the query value is empty and no header is added.
            var characterData = await this._apiGate.GetAsync<CharacterData<LineageWCharacter>>(
                $"{uri}/me/characters?locale_info={languageCode}",
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);

            var result = new List<GameCharacterData>();
            foreach (var characterInfo in characterData.CharacterInfos)
            {
                result.Add(new GameCharacterData
                {
                    CharacterName = characterInfo.Name,
                    ServerName = characterInfo.ServerName,
                    ClassId = characterInfo.ClassId,
                    ServerId = characterInfo.ServerId,
                    CharacterId = characterInfo.CharacterId,
                    LoginAt = characterInfo.LastLoginTime
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the BNS game character data asynchronous.
        /// </summary>
        /// <param name="appGroupCode">The application group code.</param>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetBNSGameCharacterDataAsync(
            string appGroupCode,
            string uri, 
            string languageCode)
        {
            // BNS needs both the app group code and the URI; either one blank ends the lookup with
            // null.
            if (string.IsNullOrEmpty(appGroupCode) || string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // The game account id is resolved first, because the character endpoint is keyed by
            // it; an empty id stops here without a second request.
            var accountId = await this._apiGate.GetMyGameAccountIdAsync(appGroupCode).ConfigureAwait(false);
            if (string.IsNullOrEmpty(accountId))
            {
                return null;
            }

            // The endpoint is queried by account id rather than through a per-user path, and its
            // list is mapped in order.
            var lists = await this._apiGate.GetAsync<List<BNSCharacterData>>(
                $"{uri}/accounts/latest-character?account_id={accountId}",
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);

            var result = new List<GameCharacterData>();
            foreach (var characterData in lists)
            {
                // No login time is mapped for BNS. Server and character ids are converted with
                // null-conditional ToString, so a missing id stays null instead of throwing.
                result.Add(new GameCharacterData()
                {
                    CharacterName = characterData.Name,
                    ServerName = characterData.ServerName,
                    ServerId = characterData.ServerId?.ToString(),
                    CharacterId = characterData.Id?.ToString(),
                    ClassId = characterData.Class
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the aion game character data asynchronous.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetAionGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // Aion's class comes from JobId, which is converted to a string to fit the common
            // ClassId field.
            var characterData = await this._apiGate.GetAsync<List<AionCharacterData>>(
                $"{uri}/me/characters",
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);

            var result = new List<GameCharacterData>();
            foreach (var characterInfo in characterData)
            {
                result.Add(new GameCharacterData
                {
                    CharacterName = characterInfo.Name,
                    ServerName = characterInfo.ServerName,
                    ClassId = characterInfo.JobId.ToString(),
                    ServerId = characterInfo.ServerId,
                    CharacterId = characterInfo.CharacterId,
                    LoginAt = characterInfo.LastLoginTime
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the l1 game character data asynchronous.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetL1GameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // For L1 the character's LeaveDate fills LoginAt, so "latest" here means the most
            // recent departure time.
            var characterData = await this._apiGate.GetAsync<List<LineageCharacterData>>(
                $"{uri}/me/characters",
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);

            var result = new List<GameCharacterData>();
            foreach (var characterInfo in characterData)
            {
                result.Add(new GameCharacterData
                {
                    CharacterName = characterInfo.Name,
                    ServerName = characterInfo.ServerName,
                    ServerId = characterInfo.ServerId,
                    CharacterId = characterInfo.CharacterId,
                    ClassId = characterInfo.ClassId.ToString(),
                    LoginAt = characterInfo.LeaveDate
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the l2 game character data asynchronous.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetL2GameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // For L2, LoginDate fills LoginAt and the numeric ClassId is turned into a string.
            var characterData = await this._apiGate.GetAsync<List<Lineage2CharacterData>>(
                $"{uri}/me/characters",
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);

            var result = new List<GameCharacterData>();
            foreach (var characterInfo in characterData)
            {
                result.Add(new GameCharacterData
                {
                    CharacterName = characterInfo.Name,
                    ServerName = characterInfo.ServerName,
                    ClassId = characterInfo.ClassId.ToString(),
                    ServerId = characterInfo.ServerId,
                    CharacterId = characterInfo.CharacterId,
                    LoginAt = characterInfo.LoginDate
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the TL game character data asynchronous.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetTLGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // TL uses the wrapper response shape, and its characters get an empty ClassId because
            // none is mapped.
            var characterData = await this._apiGate.GetAsync<CharacterData<TLCharacter>>(
                $"{uri}/me/characters",
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);

            var result = new List<GameCharacterData>();
            foreach (var characterInfo in characterData.CharacterInfos)
            {
                result.Add(new GameCharacterData
                {
                    CharacterName = characterInfo.CharacterName,
                    ServerName = characterInfo.ServerName,
                    ClassId = string.Empty,
                    ServerId = characterInfo.ServerId,
                    CharacterId = characterInfo.CharacterId,
                    LoginAt = characterInfo.LastLogin
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the bss game character data asynchronous.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetBSSGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // BSS lists houses rather than characters. Each house later becomes a record, with
            // HouseName as the character name and HouseId as the character id.
            var bssLists = await this._apiGate.GetAsync<List<BSSCharacter>>(
                $"{uri}/me/houses",
                null,
                GetRequestConfig(languageCode)).ConfigureAwait(false);

            var result = new List<GameCharacterData>();
            foreach (var bssList in bssLists)
            {
                // Each house needs its own detail request, addressed by both its server id and
                // house id taken from the list entry.
                var characterData = await this._apiGate.GetAsync<BSSCharacter>(
                    $"{uri}/me/servers/{bssList.ServerId}/houses/{bssList.HouseId}",
                    null,
                    GetRequestConfig(languageCode)).ConfigureAwait(false);

                // A null detail response is skipped, so a house that returns nothing does not
                // abort the rest.
                if (characterData != null)
                {
                    result.Add(new GameCharacterData
                    {
                        CharacterName = characterData.HouseName,
                        ServerName = characterData.ServerName,
                        ClassId = string.Empty,
                        ServerId = characterData.ServerId,
                        CharacterId = characterData.HouseId,
                        LoginAt = characterData.LoginTime
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the character data
        /// </summary>
        /// <param name="appGroupCode">The application group code.</param>
        /// <param name="uri">The URI.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetJOURNEYCharacterDataAsync(string appGroupCode, string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(appGroupCode) || string.IsNullOrEmpty(uri))
            {
                return null;
            }

            // The request config is null here, so language reaches JOURNEY only through the
            // locale_info query value. The app group code is required by the guard above but does
            // not appear in the request.
            var characterInfos = await this._apiGate.GetAsync<CharacterData<JourneyCharacterData>>(
                $"{uri}/me/players?locale_info={languageCode}",
                null,
                null).ConfigureAwait(false);

            var result = new List<GameCharacterData>();
            foreach (var characterInfo in characterInfos.CharacterInfos)
            {
                // JOURNEY identifies characters by PlayerId, and its ServerId is converted with
                // ToString to fit the common string field.
                result.Add(new GameCharacterData()
                {   
                    CharacterName = characterInfo.Name,
                    ServerName = characterInfo.ServerName,
                    ClassId = string.Empty,
                    ServerId = characterInfo.ServerId.ToString(),
                    CharacterId = characterInfo.PlayerId,
                    LoginAt = characterInfo.LastLoginTime
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the character data
        /// </summary>
        /// <param name="appGroupCode">The application group code.</param>
        /// <param name="characterUri">The character URI.</param>
        /// <returns></returns>
        private async Task<IEnumerable<GameCharacterData>> GetGameCharacterDataAsync(
            string appGroupCode,
            string characterUri)
        {
            // This overload differs from the dispatcher by parameter types alone and serves the
            // pods that share the generic endpoint. Either value blank gives null.
            if (string.IsNullOrEmpty(appGroupCode) || string.IsNullOrEmpty(characterUri))
            {
                return null;
            }

            // The app group code travels as the game_code query parameter, and no config is
            // passed, so no language header is sent.
            var characterInfos = 
                await this._apiGate.GetAsync<List<CommonCharacterData>>($"{characterUri}?game_code={appGroupCode}", null, null).ConfigureAwait(false);

            var result = new List<GameCharacterData>();
            foreach (var characterInfo in characterInfos)
            {
                result.Add(new GameCharacterData()
                {
                    CharacterName = characterInfo.CharacterName,
                    ServerName = characterInfo.ServerName,
                    ClassId = string.Empty,
                    ServerId = characterInfo.ServerId,
                    CharacterId = characterInfo.CharacterId,
                    LoginAt = characterInfo.LoginTime
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the request configuration.
        /// </summary>
        /// <param name="languageCode">The language code.</param>
        /// <returns>Action&lt;RestRequest&gt;.</returns>
        private Action<RestSharp.RestRequest> GetRequestConfig(string languageCode)
        {
            // A blank language code yields a null callback rather than one that adds an empty
            // header; every fetcher hands the result to ApiGate either way.
            if (string.IsNullOrEmpty(languageCode))
            {
                return null;
            }

            // The lambda captures languageCode, and each call builds a new delegate that adds the
            // header to whatever request it is applied to.
            return (request) =>
            {
                request.AddHeader("Accept-Language", languageCode);
            };
        }
    }
}
