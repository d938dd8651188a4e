/*
 * Empty data class with no fields, only a parameterless constructor.
 */
using SoltaTo.PB.Table;
public class QuickBuyVO
{
	public QuickBuyVO()
	{
	}
}
