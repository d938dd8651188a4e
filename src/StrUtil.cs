/*
 * Parses comma-separated integer pairs into a TwoField and round-trips strings through UTF-8.
 */
using System;
using System.Text;

public class TwoField
{
    public int f1 { get; set; }
    public int f2 { get; set; }
}

public class StrUtil
{
    public static TwoField ParseTwoFieldArg(string arg)
    {
        TwoField info = new TwoField();
        // Needs at least two comma-separated parts, otherwise arr[1] throws, and any parts after
        // the second are ignored. For example, "3,5" gives f1 3 and f2 5.
        string[] arr = arg.Split(',');
        bool bSuccess = true;
        int value;
        int f1 = 0;
        int f2 = 0;
        
        if (int.TryParse(arr[0], out value))
        {
            f1 = value;
        }
        else
        {
            bSuccess = false;
        }
        if (int.TryParse(arr[1], out value))
        {
            f2 = value;
        }
        else
        {
            bSuccess = false;
        }
        // The fields are set only if both parts parse. Otherwise both stay 0 and an error is
        // logged.
        if (bSuccess)
        {
            info.f1 = f1;
            info.f2 = f2;
        }
        else
        {
            Debuger.LogError("PropAccelerateWindow InitList() Error!");
        }
        return info;
    }

    public static string ForceUTF8Encode(string source)
    {
        // Encoding and then decoding returns the same text for valid strings, while unpaired
        // surrogates come back as U+FFFD.
        byte[] bytesUni = Encoding.UTF8.GetBytes(source);
        return Encoding.UTF8.GetString(bytesUni, 0, bytesUni.Length);
    }
}
