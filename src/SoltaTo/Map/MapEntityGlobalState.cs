namespace SoltaTo.Map
{
    public enum MapEntityGlobalState
    {
        /// <summary>
        /// Single bits, so states combine with bitwise OR.
        /// </summary>
        None = 0x0,
        Building = 0x1,
        Produce = 0x2,
        Damage = 0x4,
        Desmantle = 0x8,
        Burning = 0x10,//着火其实是损毁的情况
        Protecting = 0x20,
    }
}
