/*
 * Describes a test phase by mode, state, badge mode and guide link, set directly or parsed from
 * strings.
 */
using System;
using System.Collections.Generic;

namespace Formula.Data.Models
{
    public enum TestMode
    {
        Init = 0,
        Obt  = 1,
        Cbt  = 2,
        Fgt  = 3,
        Soon = 4,
        New  = 5,
        Update = 6,
        Test   = 7,
    }

    public enum TestState
    {
        Ready = 0,
        Start = 1,
        End   = 2,
    }

    public class TestInfo
    {
        public TestMode TestType { get; set; }

        public TestState TestState { get; set; }

        public TestMode BadgeType { get; set; }

        // 스케쥴 URL
        public string GuideUrl { get; set; }

        // 익스터널 링크
        public bool IsExternalLink { get; set; }

        private List<int> _alternativeRoleIds;

        public void SetTestModeState(string type, string state, string badge)
        {
            // TryParse ignores case and sets zero on failure, so an unknown or null type becomes
            // Init, state Ready, badge Init.
            Enum.TryParse(type, true, out TestMode testMode);
            TestType = testMode;
            Enum.TryParse(state, true, out TestState testState);
            TestState = testState;
            Enum.TryParse(badge, true, out TestMode badgeMode);
            BadgeType = badgeMode;
        }

        public List<int> AlternativeRoleIds
        {
            // Never returns null: an unset or null-assigned list is replaced by a new empty one on
            // first read.
            get => _alternativeRoleIds ?? (_alternativeRoleIds = new List<int>());
            set => _alternativeRoleIds = value;
        }
    }
}
