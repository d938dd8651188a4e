namespace SoltaTo.Map
{
    public enum ResFieldState
    {
        /// <summary>
        /// IdleState is 0 and is the default.
        /// </summary>
        IdleState = 0,//空闲
        SelfCollecting = 1,//自己采集中
        EnemyCollecting = 2,//他人采集中
        FriendCollecting = 3,//友好采集中
    }
}
