/*
 * March queue kinds with explicit values from 0 to 12, plus None at -1 and a closing Count.
 */
namespace SoltaTo.Map
{
    /// <summary>行军类型</summary>
    public enum MarchQueueType
    {
        /// <summary>
        /// None is -1, so an unset field holding the default 0 reads as DuringGoingBack, not None.
        /// </summary>
        None = -1,
        /// <summary>返回中</summary>
		DuringGoingBack = 0,
        /// <summary>采集途中</summary>
		OnTheWayToCollectResourceField = 1,
        /// <summary>攻击怪物</summary>
		OnTheWayToAttack = 2,
        /// <summary>侦查征途</summary>
		OnTheWayToInvestigate = 3,
        /// <summary>驻防征途</summary>
		OnTheWayToSurpport = 4,
        /// <summary>驻防中</summary>
		DuringResourceSurport = 5,
        /// <summary>占领征途</summary>
		OnTheWayToOccupy = 6,
        /// <summary>集结征途</summary>
		OnTheWayToConcentrate = 7,
        /// <summary>集结征途-攻击</summary>
		OnTheWayToConcentrateAttacking = 8,
        /// <summary>占领途中</summary>
		DuringOccupation = 9,
        /// <summary>驻守领地中</summary>
		DuringSurport=10,
        /// <summary>采集中</summary>
		DuringCollection=11,
        /// <summary>集结中</summary>
		DuringConcentration = 12,
		/// <summary>
		/// Count is 13, one past DuringConcentration at 12; because 0 to 12 have no gaps, Count
		/// equals the number of kinds.
		/// </summary>
		Count = 13,
    }
}
