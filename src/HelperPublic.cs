/// <summary>
/// Holds ArgsTable row names that Helper uses to look up gold-coin exchange rates and the time-cost
/// parameters, plus matching short labels that Helper puts into its error logs; HelperPublic itself
/// has no members.
/// </summary>
class HelperPublic
{
}
public class ExchangeGoldCoinType
{
    /// <summary>
    /// Each value is passed to ArgsTable.GetDataByName, so it must equal a row name in that table
    /// exactly.
    /// </summary>
    public const string FOOD = "masonry_exchange_food";
    public const string WOOD = "masonry_exchange_wood";
    public const string IRON = "masonry_exchange_gold";
    public const string SILVER = "masonry_exchange_silver";
    public const string POPULATION = "masonry_exchange_population";
    /// <summary>
    /// The four parameters a to d of the time-to-gold formula in GetTimeExchangeGoldCoin.
    /// </summary>
    public const string TIME_ARG_A = "exchange_time_a";
    public const string TIME_ARG_B = "exchange_time_b";
    public const string TIME_ARG_C = "exchange_time_c";
    public const string TIME_ARG_D = "exchange_time_d";
}
public class ExchangeGoldCoinTypeDesc
{
    /// <summary>
    /// Used only as text inside Helper's log messages.
    /// </summary>
    public const string FOOD = "food";
    public const string WOOD = "wood";
    public const string IRON = "gold";
    public const string SILVER = "silver";
    public const string POPULATION = "population";
    public const string TIME_ARG_A = "time_a";
    public const string TIME_ARG_B = "time_b";
    public const string TIME_ARG_C = "time_c";
    public const string TIME_ARG_D = "time_d";
}
