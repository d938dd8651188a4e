/*
 * Three investment states with the explicit values 0, 1 and 2.
 */
namespace SoltaTo.Map
{
    public enum ActiveInvestState
    {
        None = 0,
        PowerInto = 1,
        Active = 2,
    }
}
