/*
 * Single-use field attribute holding one overlay argument string, fixed at construction.
 */
using System;

namespace Formula.Data.Attributes
{

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class GameOverlayArgumentsAttribute : Attribute
    {

        public GameOverlayArgumentsAttribute(string overlayArgument)
        {
            // Null is stored as an empty string, so OverlayArgument is never null.
            OverlayArgument = overlayArgument ?? string.Empty;
        }

        public string OverlayArgument { get; }
    }
}
