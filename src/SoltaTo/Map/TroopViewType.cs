/*
 * Four troop classes numbered 0 to 3.
 */
namespace SoltaTo.Map
{
    public enum TroopViewType
    {
        /// <summary>0步兵(付款）</summary>
        ClassInfantry = 0,

        /// <summary>1弓兵(射击）</summary>
        ClassArcher = 1,

        /// <summary>2车兵(盾）</summary>
        ClassChariot = 2,

        /// <summary>3骑兵（全胜阅兵）</summary>
        ClassCavalry = 3,
        /// <summary>
        /// Count is 4, equal to the number of classes above it, so new classes go before it.
        /// </summary>
        Count = 4,
    }
}
