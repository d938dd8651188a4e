/// <summary>
/// Holds one downloadable file entry: its name, expected MD5 and size, plus per-download state that
/// ResDownloadMgr updates, namely the progress while polling, the retry count and the last error
/// text.
/// </summary>
public class ABFileInfo
{
    public ABFileInfo()
    {
    }

    private string _name;
    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }
    private string _md5;
    public string MD5
    {
        get { return _md5; }
        set { _md5 = value; }
    }
    private long _fileSize;
    public long FileSize
    {
        get { return _fileSize; }
        set { _fileSize = value; }
    }

    private float _downProgress;
    public float DownloadProgress
    {
        get { return _downProgress; }
        set { _downProgress = value; }
    }
    private int _retry;
    public int Retry
    {
        get { return _retry; }
        set { _retry = value; }
    }

    private string _lastDownloadErr;
    public string LastDownloadErr
    {
        get { return _lastDownloadErr; }
        set { _lastDownloadErr = value; }
    }

    /// <summary>
    /// Because it lacks override, this hides object.ToString and runs only when called through an
    /// ABFileInfo-typed reference. For example, it yields "a.ab,abc,100".
    /// </summary>
    public string ToString()
    {
        return string.Format("{0},{1},{2}", Name, MD5, FileSize);
    }
}
