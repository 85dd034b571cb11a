/*
 * Holds a do-not-show date and a not-shown-next-time flag for local ad history.
 */
using System;

namespace ZalvoMex.Models
{
    public sealed class AdvertisementLocalHistory
    {
        private DateTime _doNotShowDate;
        private bool _noShownNextTime;
    }
}
