/*
 * Holds a speed-up callback and a remaining-time count for passing together.
 */
using System;

public class GoldCoinAcceBuilder
{
    //加速接口
    public Action AcceCallbackFunc { get; set; }

    //剩余时间
    public int RemainingTime { get; set; }
}
