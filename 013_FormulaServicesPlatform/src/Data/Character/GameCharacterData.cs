using System;

namespace Formula.Services.Platform.Data.Character
{
    /// <summary>
    /// A universal game character data.
    /// </summary>
    public class GameCharacterData
    {
        /// <summary>
        /// The character's name.
        /// </summary>
        public string CharacterName { get; set; }

        /// <summary>
        /// The server name.
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// The server ID.
        /// </summary>
        public string ServerId { get; set; }

        /// <summary>
        /// Class identifier that can be used to load game class icon or name.
        /// </summary>
        public string ClassId { get; set; }

        /// <summary>
        /// The character's ID.
        /// </summary>
        public string CharacterId { get; set; }

        /// <summary>
        /// The character's last login date and time.
        /// </summary>
        public DateTime? LoginAt { get; set; }
    }
}
