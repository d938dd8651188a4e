// The xunit project (tests/) reaches the game's internal data classes (RankDataCenter, WishTreeDataMgr...).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
