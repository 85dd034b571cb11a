/*
 * Fetches a player's game characters from per-game HTTP APIs through ApiGate and maps each game's
 * response shape onto a common GameCharacterData. GetLastGameCharacterDataAsync is the public
 * entry point. It calls a private aggregator that walks every character URI, picks a reader by
 * game pod and collects what each reader returns, then keeps the character with the latest
 * LoginAt. Most readers append a game-specific path to the URI and send the language code as an
 * Accept-Language header built by GetRequestConfig. A failure for one URI is logged and the loop
 * moves on to the next URI.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Formula.Data.Game;
using Formula.Services.Platform.Data.Character;
using Formula.Services.Platform.Exceptions;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// The only fields are the two injected dependencies, and they are never reassigned, so no
    /// state carries over from one call to the next.
    /// </summary>
    public class GameDataService : IGameDataService
    {
        private readonly ApiGate _apiGate;
        private readonly Log.Handlers.ILogHandler _logHandler;

        /// <summary>
        /// A null dependency throws ArgumentNullException here, at construction, instead of failing
        /// on first use.
        /// </summary>
        public GameDataService(ApiGate apiGate, Log.Handlers.ILogHandler logHandler)
        {
            _apiGate = apiGate ?? throw new System.ArgumentNullException(nameof(apiGate));
            _logHandler = logHandler ?? throw new System.ArgumentNullException(nameof(logHandler));
        }

        /// <summary>
        /// Returns null in two cases: when the URI list is null or empty, because the aggregator
        /// returns null, and when no character is collected, because of FirstOrDefault. Ordering by
        /// LoginAt descending puts the latest login first; for example, logins at 10:00 and 12:00
        /// return the 12:00 character. OrderByDescending is stable, so ties keep their collected
        /// order.
        /// </summary>
        public async Task<GameCharacterData> GetLastGameCharacterDataAsync(GamePods gamePod, IList<string> characterUris, string appGroupCode, string languageCode)
        {
            var characterDataList = await GetGameCharacterDataAsync(gamePod, characterUris, appGroupCode, languageCode).ConfigureAwait(false);
            return characterDataList?.OrderByDescending(x => x.LoginAt).FirstOrDefault();
        }

        #region GameCharacterData getter

        /// <summary>
        /// Returns null for a null or empty URI list, but an empty list when URIs are present and
        /// none yields characters, so callers see both. Characters are appended in URI order. When
        /// languageCode is null, GetRequestConfig adds no header.
        /// </summary>
        private async Task<IEnumerable<GameCharacterData>> GetGameCharacterDataAsync(GamePods gamePod, IList<string> characterUris, string appGroupCode, string languageCode = null)
        {
            if (characterUris == null || !characterUris.Any())
            {
                return null;
            }

            var result = new List<GameCharacterData>();

            foreach (var uri in characterUris)
            {
                // A null or empty entry is skipped instead of failing the whole batch.
                if (string.IsNullOrEmpty(uri))
                {
                    continue;
                }

                try
                {
                    IEnumerable<GameCharacterData> gameCharacterData = null;

                    // Each game pod has its own endpoint path and response shape. AION2 and BSS
                    // (Hoyeon) share one reader.
                    switch (gamePod)
                    {
                        case GamePods.LM:
                            gameCharacterData = await GetLineageMGameCharacterDataAsync(uri, languageCode).ConfigureAwait(false);
                            break;

                        case GamePods.L2M:
                            gameCharacterData = await GetLineage2MGameCharacterDataAsync(uri, languageCode).ConfigureAwait(false);
                            break;

                        case GamePods.B2:
                            gameCharacterData = await GetB2GameCharacterDataAsync(uri, languageCode).ConfigureAwait(false);
                            break;

                        case GamePods.LW:
                            gameCharacterData = await GetLineageWGameCharacterDataAsync(uri, languageCode).ConfigureAwait(false);
                            break;

                        // BNS and JOURNEY also receive the app group code; the BNS reader uses it
                        // to look up the game account id.
                        case GamePods.BNS:
                            gameCharacterData = await GetBNSGameCharacterDataAsync(appGroupCode, uri, languageCode).ConfigureAwait(false);
                            break;

                        case GamePods.AION:
                            gameCharacterData = await GetAionGameCharacterDataAsync(uri, languageCode).ConfigureAwait(false);
                            break;

                        case GamePods.LIN:
                            gameCharacterData = await GetL1GameCharacterDataAsync(uri, languageCode).ConfigureAwait(false);
                            break;

                        case GamePods.LIN2:
                            gameCharacterData = await GetL2GameCharacterDataAsync(uri, languageCode).ConfigureAwait(false);
                            break;

                        case GamePods.TL:
                            gameCharacterData = await GetTLGameCharacterDataAsync(uri, languageCode).ConfigureAwait(false);
                            break;

                        case GamePods.AION2:
                        case GamePods.BSS:
                            gameCharacterData = await GetBSSGameCharacterDataAsync(uri, languageCode).ConfigureAwait(false);
                            break;

                        case GamePods.JOURNEY:
                            gameCharacterData = await GetJOURNEYCharacterDataAsync(appGroupCode, uri, languageCode).ConfigureAwait(false);
                            break;

                        // BattleCrush goes to the generic overload with the same method name,
                        // which takes the app group code and URI but no language code.
                        case GamePods.BattleCrush:
                            gameCharacterData = await GetGameCharacterDataAsync(appGroupCode, uri).ConfigureAwait(false);
                            break;

                        // An unknown pod throws here, and the catch below logs the exception and
                        // moves on. Each URI of an unsupported pod therefore just adds nothing,
                        // and the caller gets an empty list.
                        default:
                            throw new NotSupportedException($"{gamePod}");
                    }

                    // Readers return null when their own input checks fail; those results are
                    // skipped.
                    if (gameCharacterData != null)
                    {
                        result.AddRange(gameCharacterData);
                    }
                }
                catch (Exception ex)
                {
                    // ApiGateException is logged together with the error from its Result, and
                    // other exceptions are logged without it. Both paths go on to the next URI;
                    // the continue only makes that explicit for the first path.
                    if (ex is ApiGateException apiGateException)
                    {
                        _logHandler.WriteException(apiGateException, $"[{nameof(GameDataService)}][{nameof(GetGameCharacterDataAsync)}] Error: {apiGateException.Result.Error}");
                        continue;
                    }

                    _logHandler.WriteException(ex, $"[{nameof(GameDataService)}][{nameof(GetGameCharacterDataAsync)}]");
                }
            }

            return result;
        }

        #region 겜별 캐릭터 데이터

        /// <summary>
        /// Reads the given URI with no path suffix.
        /// </summary>
        private async Task<IEnumerable<GameCharacterData>> GetLineageMGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<List<LineageMCharacterData>>(uri, null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            // Keeps only characters whose Deleted flag is present and false, so a missing (null)
            // flag drops the character just as true does. The Where/Select query is deferred: it
            // runs when the aggregator's AddRange enumerates it, which is still inside that try
            // block.
            return characterData
                .Where(x => x.Deleted != null && !x.Deleted.GetValueOrDefault())
                .Select(x => new GameCharacterData
                {
                    CharacterName = x.Name,
                    ServerName = x.ServerName,
                    ClassId = x.ClassId,
                    ServerId = x.ServerId,
                    CharacterId = x.CharacterId,
                    LoginAt = x.LastLoginDate,
                });
        }

        /// <summary>
        /// Appends /me/characters and expects a wrapper whose CharacterInfos holds the list. As
        /// with LM, the projection is lazy and runs in the aggregator's AddRange.
        /// </summary>
        private async Task<IEnumerable<GameCharacterData>> GetLineage2MGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<CharacterData<Lineage2MCharacter>>(uri + "/me/characters", null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            return characterData.CharacterInfos.Select(x => new GameCharacterData
            {
                CharacterName = x.Name,
                ServerName = x.ServerName,
                ClassId = x.ClassId,
                ServerId = x.ServerId,
                CharacterId = x.CharacterId,
                LoginAt = x.LoginTime,
            });
        }

        /// <summary>
        /// Reads in two steps. The list call supplies character ids, then each id is fetched from
        /// /me/characters/id/{id} and that detail response is mapped. The calls run one after
        /// another, so N characters cost N+1 requests.
        /// </summary>
        private async Task<IEnumerable<GameCharacterData>> GetB2GameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<List<B2CharacterData>>(uri + "/me/characters", null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            var uriCollection = characterData.Select(x => x.CharacterId);
            var result = new List<GameCharacterData>();

            foreach (var u in uriCollection)
            {
                // An exception on any detail request leaves the reader, and the characters already
                // collected in result are lost for this URI.
                var gameData = await _apiGate.GetAsync<B2CharacterData>(uri + "/me/characters/id/" + u, null, GetRequestConfig(languageCode)).ConfigureAwait(false);
                result.Add(new GameCharacterData
                {
                    CharacterName = gameData.CharacterName,
                    ServerName = gameData.ServerName,
                    ClassId = gameData.ClassId,
                    ServerId = gameData.ServerId,
                    CharacterId = gameData.CharacterId,
                    LoginAt = gameData.LastLogin,
                });
            }

            return result;
        }

        /// <summary>
        /// Sends the language twice: as the locale_info query value and, when non-empty, as
        /// Accept-Language. A null or empty languageCode still leaves a bare "locale_info=" at the
        /// end of the URL.
        /// </summary>
        private async Task<IEnumerable<GameCharacterData>> GetLineageWGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<CharacterData<LineageWCharacter>>(uri + "/me/characters?locale_info=" + languageCode, null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            var result = new List<GameCharacterData>();
            foreach (var info in characterData.CharacterInfos)
            {
                result.Add(new GameCharacterData
                {
                    CharacterName = info.Name,
                    ServerName = info.ServerName,
                    ClassId = info.ClassId,
                    ServerId = info.ServerId,
                    CharacterId = info.CharacterId,
                    LoginAt = info.LastLoginTime,
                });
            }

            return result;
        }

        /// <summary>
        /// Needs both the app group code and a URI. It resolves the player's game account id first,
        /// then asks for the latest character of that account.
        /// </summary>
        private async Task<IEnumerable<GameCharacterData>> GetBNSGameCharacterDataAsync(string appGroupCode, string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(appGroupCode) || string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var gameAccountId = await _apiGate.GetMyGameAccountIdAsync(appGroupCode).ConfigureAwait(false);

            // Without a game account id there is nothing to ask for, so null is returned and the
            // aggregator skips it.
            if (string.IsNullOrEmpty(gameAccountId))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<List<BNSCharacterData>>(uri + "/accounts/latest-character?account_id=" + gameAccountId, null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            var result = new List<GameCharacterData>();
            foreach (var info in characterData)
            {
                // LoginAt is never set in this reader, so these characters carry the property's
                // default in the latest-login ordering. ServerId and Id are converted with
                // ?.ToString(), so a null stays null.
                result.Add(new GameCharacterData
                {
                    CharacterName = info.Name,
                    ServerName = info.ServerName,
                    ServerId = info.ServerId?.ToString(),
                    CharacterId = info.Id?.ToString(),
                    ClassId = info.Class,
                });
            }

            return result;
        }

        private async Task<IEnumerable<GameCharacterData>> GetAionGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<List<AionCharacterData>>(uri + "/me/characters", null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            var result = new List<GameCharacterData>();
            foreach (var info in characterData)
            {
                // ClassId comes from JobId converted to a string.
                result.Add(new GameCharacterData
                {
                    CharacterName = info.Name,
                    ServerName = info.ServerName,
                    ClassId = info.JobId.ToString(),
                    ServerId = info.ServerId,
                    CharacterId = info.CharacterId,
                    LoginAt = info.LastLoginTime,
                });
            }

            return result;
        }

        private async Task<IEnumerable<GameCharacterData>> GetL1GameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<List<LineageCharacterData>>(uri + "/me/characters", null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            var result = new List<GameCharacterData>();
            foreach (var info in characterData)
            {
                // LoginAt is filled from LeaveDate, so for this game the latest-login ordering in
                // GetLastGameCharacterDataAsync uses that field.
                result.Add(new GameCharacterData
                {
                    CharacterName = info.Name,
                    ServerName = info.ServerName,
                    ServerId = info.ServerId,
                    CharacterId = info.CharacterId,
                    ClassId = info.ClassId.ToString(),
                    LoginAt = info.LeaveDate
                });
            }

            return result;
        }

        private async Task<IEnumerable<GameCharacterData>> GetL2GameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<List<Lineage2CharacterData>>(uri + "/me/characters", null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            var result = new List<GameCharacterData>();
            foreach (var info in characterData)
            {
                // ClassId is converted to a string, and LoginAt is filled from LoginDate.
                result.Add(new GameCharacterData
                {
                    CharacterName = info.Name,
                    ServerName = info.ServerName,
                    ClassId = info.ClassId.ToString(),
                    ServerId = info.ServerId,
                    CharacterId = info.CharacterId,
                    LoginAt = info.LoginDate,
                });
            }

            return result;
        }

        private async Task<IEnumerable<GameCharacterData>> GetTLGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<CharacterData<TLCharacter>>(uri + "/me/characters", null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            var result = new List<GameCharacterData>();
            foreach (var info in characterData.CharacterInfos)
            {
                // ClassId is set to an empty string, not null, as in the BSS, JOURNEY and generic
                // readers.
                result.Add(new GameCharacterData
                {
                    CharacterName = info.CharacterName,
                    ServerName = info.ServerName,
                    ClassId = string.Empty,
                    ServerId = info.ServerId,
                    CharacterId = info.CharacterId,
                    LoginAt = info.LastLogin,
                });
            }

            return result;
        }

        /// <summary>
        /// Maps houses, not characters. It lists houses from /me/houses, then fetches each house by
        /// its server id and house id.
        /// </summary>
        private async Task<IEnumerable<GameCharacterData>> GetBSSGameCharacterDataAsync(string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<List<BSSCharacter>>(uri + "/me/houses", null, GetRequestConfig(languageCode)).ConfigureAwait(false);
            var result = new List<GameCharacterData>();
            foreach (var data in characterData)
            {
                // The path is built from the list entry's ids; for example, server id 3 and house
                // id 7 give uri + "/me/servers/3/houses/7". A null detail response is skipped, but
                // an exception leaves the reader and drops everything collected so far.
                var info = await _apiGate.GetAsync<BSSCharacter>(uri + "/me/servers/" + data.ServerId + "/houses/" + data.HouseId, null, GetRequestConfig(languageCode)).ConfigureAwait(false);
                if (info != null)
                {
                    // HouseName becomes the character name and HouseId the character id.
                    result.Add(new GameCharacterData
                    {
                        CharacterName = info.HouseName,
                        ServerName = info.ServerName,
                        ClassId = string.Empty,
                        ServerId = info.ServerId,
                        CharacterId = info.HouseId,
                        LoginAt = info.LoginTime,
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Calls GetAsync without a request configuration, so the language travels only in the
        /// locale_info query value. appGroupCode is checked here but never sent.
        /// </summary>
        private async Task<IEnumerable<GameCharacterData>> GetJOURNEYCharacterDataAsync(string appGroupCode, string uri, string languageCode)
        {
            if (string.IsNullOrEmpty(appGroupCode) || string.IsNullOrEmpty(uri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<CharacterData<JourneyCharacterData>>($"{uri}/me/players?locale_info={languageCode}").ConfigureAwait(false);
            var result = new List<GameCharacterData>();
            foreach (var info in characterData.CharacterInfos)
            {
                // PlayerId is used as the character id, and ServerId is converted to a string.
                result.Add(new GameCharacterData
                {
                    CharacterName = info.Name,
                    ServerName = info.ServerName,
                    ClassId = string.Empty,
                    ServerId = info.ServerId.ToString(),
                    CharacterId = info.PlayerId,
                    LoginAt = info.LastLoginTime,
                });
            }

            return result;
        }

        /// <summary>
        /// Used for BattleCrush. It sends the app group code as the game_code query value; for
        /// example, characterUri "{uri}" and code "ABC" give "{uri}?game_code=ABC". No language
        /// header is sent.
        /// </summary>
        private async Task<IEnumerable<GameCharacterData>> GetGameCharacterDataAsync(string appGroupCode, string characterUri)
        {
            if (string.IsNullOrEmpty(appGroupCode) || string.IsNullOrEmpty(characterUri))
            {
                return null;
            }

            var characterData = await _apiGate.GetAsync<List<CommonCharacterData>>($"{characterUri}?game_code={appGroupCode}").ConfigureAwait(false);
            var result = new List<GameCharacterData>();
            foreach (var info in characterData)
            {
                result.Add(new GameCharacterData
                {
                    CharacterName = info.CharacterName,
                    ServerName = info.ServerName,
                    ClassId = string.Empty,
                    ServerId = info.ServerId,
                    CharacterId = info.CharacterId,
                    LoginAt = info.LoginTime,
                });
            }

            return result;
        }

        #endregion 겜별 캐릭터 데이터

        #endregion GameCharacterData getter

        #region 별도

        /// <summary>
        /// Returns null when no language is given, and that null is passed on to GetAsync as the
        /// configure argument. Otherwise it returns a callback that adds an Accept-Language header
        /// carrying the code to the request it is applied to.
        /// </summary>
        private Action<RestRequest> GetRequestConfig(string languageCode)
        {
            if (string.IsNullOrEmpty(languageCode))
            {
                return null;
            }

            return request =>
            {
                request.AddHeader("Accept-Language", languageCode);
            };
        }

        #endregion 별도
    }
}
