using System;

namespace Formula.Core.Handlers
{
    public class CorePropertyHandler : ICorePropertyHandler
    {
        public string HeaderPpSidKey => "X-PP-Sid";

        public string HeaderNcPublisherKey => "X-Nc-Publisher";

        public string UserFlowSessionId { get; private set; }

        public void InitProperties()
        {
            // Upper-case hyphenated GUID; it stays null until this runs.
            UserFlowSessionId = Guid.NewGuid().ToString("D").ToUpper();
        }

        public void ClearProperties()
        {
            // After clearing, the id is empty, not null.
            UserFlowSessionId = string.Empty;
        } 
    }
}
