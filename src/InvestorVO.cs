/*
 * Declares an empty value object with only a parameterless constructor.
 */
using UnityEngine;

public class InvestorVO
{
    public InvestorVO()
    {

    }
}
