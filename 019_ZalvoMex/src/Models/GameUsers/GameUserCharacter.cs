/*
 * A game character's profile: ids, names, server and update time. Each setter raises a change
 * notification for its own field, so views bound to a GameUserCharacter refresh field by field.
 */
using ReactiveUI;
using System;

namespace ZalvoMex.Models.GameUsers
{
    public class GameUserCharacter : ReactiveObject
    {
        private string _characterId;
        private string _characterName;
        private string _classId;
        private string _serverId;
        private string _serverName;
        private DateTime _updatedAt;
        private bool _isUpdated;

        public string CharacterId
        {
            get
            {
                return this._characterId;
            }
            set
            {
                // RaiseAndSetIfChanged uses default equality, so assigning an equal string raises
                // nothing. The name literal must match the property, or bindings miss the change.
                this.RaiseAndSetIfChanged(ref this._characterId, value, "CharacterId");
            }
        }

        public string CharacterName
        {
            get
            {
                return this._characterName;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref this._characterName, value, "CharacterName");
            }
        }

        public string ClassId
        {
            get
            {
                return this._classId;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref this._classId, value, "ClassId");
            }
        }

        public string ServerId
        {
            get
            {
                return this._serverId;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref this._serverId, value, "ServerId");
            }
        }

        public string ServerName
        {
            get
            {
                return this._serverName;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref this._serverName, value, "ServerName");
            }
        }

        public DateTime UpdatedAt
        {
            get
            {
                return this._updatedAt;
            }
            set
            {
                // Callers set this value; changing the other fields does not stamp it.
                this.RaiseAndSetIfChanged(ref this._updatedAt, value, "UpdatedAt");
            }
        }
    }
}
