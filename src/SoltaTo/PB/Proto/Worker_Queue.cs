namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Queue kinds of the overview window, in the order of its rows; each value is the row's
    /// overview table ID, which OverviewItem.InitItem takes as an int.
    /// </summary>
    public static class Worker_Queue
    {
        public const int WORKER = 0;
        public const int TROOP = 1;
        public const int TECH = 2;
        public const int MARCH = 3;
        public const int ONLINEGIFT = 4;
        public const int UNION_AFFAIRS = 5;
        public const int WISH_TREE = 6;
    }
}
