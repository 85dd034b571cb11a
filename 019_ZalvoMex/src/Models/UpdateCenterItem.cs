/*
 * An update center entry tied to an update context, with a reactive item type and a Number
 * computed on each read.
 */
using ZalvoMex.Services.UpdateCenter;
using ReactiveUI;

namespace ZalvoMex.Models
{
    public class UpdateCenterItem : ReactiveObject
    {
        private IUpdateCenterContext _context;
        private int _number;
        private UpdateCenterItemType _updateCenterItemType;

        public UpdateCenterItem(IUpdateCenterContext context, UpdateCenterItemType updateCenterItemType)
        {
            _context = context;
            _updateCenterItemType = updateCenterItemType;
        }

        public IUpdateCenterContext Context => _context;

        public UpdateCenterItemType UpdateCenterItemType
        {
            get => _updateCenterItemType;
            set => this.RaiseAndSetIfChanged(ref _updateCenterItemType, value);
        }

        public int Number
        {
            get
            {
                IUpdateCenterContext updateCenterContext = this._context;
                // Example: with no context, or no unprioritized update, Number is 0; otherwise it
                // is the Length of the update's AppGroupCode() result. Number raises no change
                // notification, so a bound view sees a new count only when it reads the property
                // again.
                if (updateCenterContext == null)
                {
                    return 0;
                }
                Formula.Data.Game.Update unprioritizedUpdate = updateCenterContext.UnprioritizedUpdate;
                if (unprioritizedUpdate == null)
                {
                    return 0;
                }
                return unprioritizedUpdate.AppGroupCode().Length;
            }
        }
    }
}
