/*
 * Downloads a list of files from a base URL into a device folder using Unity coroutines. It skips
 * files already on disk with a matching MD5 and checks each download's MD5 before saving it. Init
 * stores the list and the callbacks, and StartAll resets the counters and starts one coroutine per
 * missing file, throttled by a count of running downloads. After every outcome it checks whether
 * successes plus final failures cover the whole list, and then passes the final failures to the
 * completion callback. A failed file gets a new coroutine until its retry count reaches the limit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using UnityEngine;
using System.Collections;

public class ResDownloadMgr : SingletonMB<ResDownloadMgr>
{
    private List<ABFileInfo> _allFiles = new List<ABFileInfo>();
    private List<ABFileInfo> _succeededFiles = new List<ABFileInfo>();
    /// <summary>
    /// Holds only files that have used up their retries; a file that is still being retried is not
    /// in this list.
    /// </summary>
    private List<ABFileInfo> _failedFiles = new List<ABFileInfo>();

    private List<ABFileInfo> _waittingTaskQueue = new List<ABFileInfo>();

    private string _headUrl;
    private string _devicePath;
    private int _maxRetry;
    /// <summary>
    /// Caps the number of concurrent downloads. With a value of 0 or less, every coroutine waits
    /// forever in the throttle loop.
    /// </summary>
    private int _maxThdNum=200;

    private Callback<ABFileInfo> _cb;
    private Callback<List<ABFileInfo>> _cbCompleted;

    System.Diagnostics.Stopwatch _stopWatch = new System.Diagnostics.Stopwatch();

    private bool _bHasFailure;

    /// <summary>
    /// Counts only downloads past the throttle. StopAll leaves it unchanged, and ResetData sets it
    /// back to 0.
    /// </summary>
    private int _thdNum=0; //当前正在执行的任务数
    private float _totalTime;

    public ResDownloadMgr() { }

    //下载所有文件，并通过Callback返回下载的文件信息
    public void Init(List<ABFileInfo> allFiles, string headUrl, string devicePath,int maxRetry, int maxThdNum, Callback<ABFileInfo> cbSingleFileDownloaded, Callback<List<ABFileInfo>> cbCompleted)
    {
        _allFiles = allFiles;
        // The queue and _allFiles refer to the same list object, so the caller's list is used
        // directly rather than copied.
        _waittingTaskQueue = _allFiles;

        _headUrl = headUrl;
        _devicePath = devicePath;
        _maxRetry = maxRetry;
        _maxThdNum = maxThdNum;
        _cb = cbSingleFileDownloaded;
        _cbCompleted = cbCompleted;
    }

    public void StartAll()
    {
        // Resets the state first so that a second StartAll does not carry over the previous
        // success and failure lists. The Retry counts kept on each file are not reset.
        ResetData();
        StartAllTask();
    }

    public void StopAll()
    {
        // Stopping the coroutines leaves _thdNum and the lists as they were until the next
        // StartAll.
        StopAllCoroutines();
    }

    private void StartAllTask()
    {
        // Stopwatch.Start resumes without resetting, so the total time accumulates across repeated
        // StartAll calls.
        _stopWatch.Start();

        foreach (ABFileInfo file in _waittingTaskQueue)
        {
            // A file already on disk with a matching hash counts as a success immediately, and if
            // every file qualifies, the completion callback fires inside this loop.
            if (ExistLocalFile(file))
            {
                AddToSucceed(file);
                continue;
            }

            // StartCoroutine runs WWWDownload synchronously up to its first yield, so _thdNum
            // rises during this loop and throttles the later files.
            StartCoroutine(WWWDownload(file));
        }
    }

    private void ResetData()
    {
        _waittingTaskQueue = _allFiles;
        _succeededFiles.Clear();
        _failedFiles.Clear();
        _thdNum = 0;
    }

    public bool IsAllSuccessful()
    {
        return _succeededFiles.Count == _allFiles.Count;
    }

    public void ReportTotalProgress(out float fP, out string sP)
    {
        // For example, 3 of 12 files done gives fP 0.25 and sP "3/12". An empty list gives 0
        // rather than dividing by zero.
        fP = _allFiles.Count == 0 ? 0 : (float)_succeededFiles.Count / (float)_allFiles.Count;
        sP = string.Format("{0}/{1}", _succeededFiles.Count, _allFiles.Count);
    }

    public float ReportTotalTime()
    {
        return _totalTime;
    }

    private IEnumerator WWWDownload(ABFileInfo file)
    {
        //当前线程数超过限制后,则暂停下载  
        while (_thdNum >= _maxThdNum)
        {
            yield return 1;
        }

        string url = _headUrl + "/" + file.Name;

        System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
        stopWatch.Start();

        // The whole URL, base and file name together, is lowercased, while the saved path keeps
        // file.Name's case.
        WWW www = new WWW(url.ToLower());

        _thdNum++;
        string localMd5 = string.Empty;


        //轮询等待下载WWW数据包
        while (!www.isDone)
        {
            file.DownloadProgress = www.progress;
            // Progress is copied on each poll; it is not set again once the loop exits.
            yield return www;
        }

        //下载成功
        if (string.IsNullOrEmpty(www.error))
        {
            // Only a download whose MD5 matches is written to disk. A mismatch goes through
            // AddToFailed, which can retry it.
            if (CheckFileMd5(file, www.bytes,out localMd5))
            {
                ResHelper.CreatFile(Path.Combine(_devicePath, file.Name), www.bytes);
                
                stopWatch.Stop();
                string costLog = "<color=#0000ff>WWWDownload耗时: " + file.Name + " " + stopWatch.ElapsedMilliseconds + "</color>";
                Debug.Log(costLog);

                www.Dispose();
                AddToSucceed(file);
            }
            else
            {
                file.LastDownloadErr = string.Format("{0} Invalid Md5, local:{1}, remote:{2}", file.Name, localMd5, file.MD5);
                AddToFailed(file);
                Debuger.LogError(file.LastDownloadErr);
            }
            

        }
        //下载失败
        else
        {
            file.LastDownloadErr = string.Format("WWWDownload url:{0} err:{1}", url, www.error);
            Debuger.LogError(file.LastDownloadErr);
          
            AddToFailed(file);

            yield return 1;
           
        }
        // On both paths this runs after AddToFailed may already have started the retry coroutine,
        // so the retry can briefly count against the limit together with this one.
        _thdNum--;
    }

    //下载成功
    private void AddToSucceed(ABFileInfo file)
    {
        // The per-file callback runs before the file is added to the list, so inside it the
        // progress does not yet include this file.
        if (_cb != null)
        {
            _cb(file);
        }

        if (!_succeededFiles.Contains(file))
        {
           
            _succeededFiles.Add(file);
        }

        OnAllCompleted();
    }

    //失败
    private void AddToFailed(ABFileInfo file)
    {
        // With _maxRetry 2, the first failure retries and sets Retry to 1, the second retries and
        // sets it to 2, and the third adds the file to _failedFiles, giving three attempts in
        // total.
        if (file.Retry < _maxRetry)
        {
            // The new coroutine runs up to its first yield before Retry is incremented.
            StartCoroutine(WWWDownload(file));
            file.Retry++;
            
        }
        else
        {
            if (!_failedFiles.Contains(file))
            {
                _failedFiles.Add(file);
            }
        }

        OnAllCompleted();
    }

    private bool IsAllCompleted()
    {
        if (_succeededFiles.Count == _allFiles.Count)
        {
            return true;
        }

        // When successes plus final failures equal the total, the run is complete even though some
        // files failed.
        if (_succeededFiles.Count + _failedFiles.Count == _allFiles.Count)
        {
            return true;
        }

        return false;
    }

    private void OnAllCompleted()
    {
        if (IsAllCompleted())
        {
            
            _stopWatch.Stop();
            _totalTime = _stopWatch.ElapsedMilliseconds;

            if (_cbCompleted != null)
            {
                // Passes only the files that used up their retries, so an empty list means every
                // file succeeded.
                _cbCompleted(_failedFiles);
            }
        }
    }

    private void RemoveFromFailed(ABFileInfo file)
    {
        // Matches by reference, so a different ABFileInfo with the same name is not found.
        int index = _failedFiles.FindIndex(x => x == file);
        if (index == -1)
        {
            return;
        }

        _failedFiles.RemoveAt(index);
    }

    //检查文件的MD5值和本地的是否匹配（否的话有可能：1下载失败需重新下载;2客户端本身的bytes文件与xml不匹配）
    private bool CheckFileMd5(ABFileInfo file, byte[] bytes,out string localMD5)
    {
        localMD5 = string.Empty;
        // An entry with no expected MD5 is accepted without hashing the bytes.
        if (string.IsNullOrEmpty(file.MD5))
        {
            return true;
        }

        localMD5 = ResHelper.GetMemoryMd5(bytes);
        if (string.IsNullOrEmpty(localMD5))
        {
            return false;
        }

        // The comparison trims and ignores case on both sides, so "ABC " matches "abc".
        return file.MD5.ToLower().Trim() == localMD5.ToLower().Trim();
    }

    //判断当前包中的bytes文件并和manifest的一致
    private bool ExistLocalFile(ABFileInfo file)
    {
        string strLocalFilePath = Path.Combine(_devicePath, file.Name);

        if (!File.Exists(strLocalFilePath))
        {
            return false;
        }

        string strLocalMd5 = ResHelper.GetFileMd5(strLocalFilePath);

        if (string.IsNullOrEmpty(strLocalMd5))
        {
            return false;
        }

        // If the entry lists no MD5, any existing file whose hash can be read is accepted as
        // already downloaded.
        if (string.IsNullOrEmpty(file.MD5))
        {
            return true;
        }

        return strLocalMd5.ToLower().Trim() == file.MD5.ToLower().Trim();
    }
}
