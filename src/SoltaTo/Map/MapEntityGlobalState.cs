namespace SoltaTo.Map
{
    public enum MapEntityGlobalState
    {
        /// <summary>
        /// Single bits, so states combine with bitwise OR; 0x10 is unused.
        /// </summary>
        None = 0x0,
        Building = 0x1,
        Produce = 0x2,
        Damage = 0x4,
        Desmantle = 0x8,
        /// <summary>
        /// Burning is 0xF, all four lower bits, so a test for Burning with HasFlag or a mask needs
        /// all four set, not just Damage.
        /// </summary>
        Burning = Damage | Desmantle | Produce | Building,//着火其实是损毁的情况
        Protecting = 0x20,
    }
}
