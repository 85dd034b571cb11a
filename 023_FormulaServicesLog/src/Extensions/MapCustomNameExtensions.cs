/*
 * Renders a MapCustomName as a string: Open and Receive become a prefix plus the push id, and all
 * others become their lowercase name.
 */
using System;
using Formula.Services.Log.Enums;

namespace Formula.Services.Log.Extensions
{
    public static class MapCustomNameExtensions
    {
        private const string OpenName = "open_";
        private const string ReceiveName = "receive_";

        public static string ToNameString(this MapCustomName mapCustomName, string pushId = null)
        {
            switch (mapCustomName)
            {
                case MapCustomName.Open:
                    // A null pushId concatenates as empty, giving just the prefix "open_".
                    return OpenName + pushId;
                case MapCustomName.Receive:
                    return ReceiveName + pushId;
                default:
                    // For example, RunGameStopped gives "rungamestopped"; pushId is ignored for
                    // these names.
                    return mapCustomName.ToString().ToLower();
            }
        }
    }
}
