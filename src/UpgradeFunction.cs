public enum UpgradeFunction
{
    /// <summary>
    /// The values are explicit, so reordering members does not change what an int maps to.
    /// </summary>
    Meet = 0,
    UnMeet = 1,
    Jump = 2,
    GetMore = 3,
    ResearchAcce = 4,
    // Names the demand builders set; DemandItem reads them as Meet, Jump and GetMore.
    FunctionOn = Meet,
    UnMeetBuild = Jump,
    Upgrade = Jump,
    UnMeetResEnounth = GetMore,
    Get = GetMore,
}
