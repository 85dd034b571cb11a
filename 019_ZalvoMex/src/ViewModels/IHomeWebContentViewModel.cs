/*
 * The home page contract that HomeWebContentViewModelBase implements for its browser views.
 */
using System;

namespace ZalvoMex.ViewModels
{
    public interface IHomeWebContentViewModel
    {
        bool Clicked { get; set; }
        string HomeUri { get; }
        event EventHandler<EventArgs> HomeUriChanged;
        void SetHomeUri(string homeUri, bool navigate);
    }
}
