using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// File helpers of the resource hot-fix: writing downloaded files, their MD5 (lower-case hex, as the
/// resource list holds it) and a URL's folder.
/// </summary>
public class ResHelper
{
    /// <summary>
    /// Writes bytes to path, creating its folder and replacing an older file.
    /// </summary>
    public static void CreatFile(string path, byte[] bytes)
    {
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir))
        {
            Directory.CreateDirectory(dir);
        }
        File.WriteAllBytes(path, bytes);
    }

    public static string GetMemoryMd5(byte[] bytes)
    {
        if (bytes == null)
        {
            return string.Empty;
        }
        using (MD5 md5 = MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "").ToLower();
        }
    }

    /// <summary>
    /// Empty when the file can't be read.
    /// </summary>
    public static string GetFileMd5(string path)
    {
        try
        {
            return GetMemoryMd5(File.ReadAllBytes(path));
        }
        catch (IOException)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The URL without its last segment, e.g. "http://host/res" for "http://host/res/list.txt";
    /// ResDownloadMgr appends "/" and each file name to it.
    /// </summary>
    public static string GetDirName(string url)
    {
        int index = url.LastIndexOf('/');
        return index < 0 ? string.Empty : url.Substring(0, index);
    }
}
