/*
 * Keeps the device's asset bundle files in step with a remote server. Process first makes sure a
 * local resource list exists, copying the built-in bundles out of streaming assets when it does
 * not, while DownVersion waits on _copyBuiltInResFinished before fetching the remote version text.
 * A missing or different local version leads to fetching the remote list, diffing it with the
 * local one and handing the differing entries to ResDownloadMgr. Each file that arrives is written
 * into the local list. Remote outcomes funnel into CbAllRemoteCompleted, which prunes files absent
 * remotely and reports overall success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
public class ResListMgr : SingletonMB<ResListMgr>
{
	/// <summary>
	/// Only SUCCESS and SUCCESS_VERSION_FILE_NO_UPDATE count as remote success in
	/// CbAllRemoteCompleted.
	/// </summary>
	public enum ResListUpdateResult
	{
		SUCCESS = 0,
		SUCCESS_VERSION_FILE_NO_UPDATE = 1,
		DOWN_VERSION_FILE_ERROR = 2,
		DOWN_RESOURCE_LIST_ERROR = 3,
		DOWN_RESOURCE_ERROR = 4
	}

	private string _finalResult = string.Empty;

	private string _sP;

	private float _fP;

	public UILabel msgText;

	private string msgTitle;

	public UnityEngine.UI.InputField maxThdInput;

	private const string _localVerFile = "localVerstion.txt";

	private const string _builtInResListFile = "builtInResourcesList.txt";

	private const string _localResListFile = "localResourcesList.txt";

	private const string _remoteResListFile = "remoteResourceList.txt";

	private int _maxThdNum = 20;

	private string _remoteVer = string.Empty;

	private string _headUrl;

	/// <summary>
	/// Set when the local list already exists or once the built-in copy reports completion;
	/// DownVersion waits on it.
	/// </summary>
	private bool _copyBuiltInResFinished;

	private string _lastErr = string.Empty;

	private Callback<float> _cbExternalUpdateProgress;

	private Callback<bool> _cbExternalAllCompleted;

	private Callback<ResListUpdateResult, string> _cbOnAllRemoteCompleted;

	/// <summary>
	/// Local entries whose names are missing from the last parsed list; filled by DownResList, used
	/// by CbAllRemoteCompleted.
	/// </summary>
	private List<ABFileInfo> _unusedFileList;

	public void TestLoadAB()
	{
		GameObject.Find("ResListMgr").transform.Find("ABLoader").gameObject.SetActive(true);
	}

	/// <summary>
	/// Must run before Process: it sets the base URL and wires _cbOnAllRemoteCompleted, without
	/// which remote results are skipped by their null checks.
	/// </summary>
	public void Init(string headUrl, Callback<float> cbUpdateProgress, Callback<bool> cbAllSuccess, UILabel logLabel = null)
	{
		_headUrl = headUrl;
		_cbExternalUpdateProgress = cbUpdateProgress;
		_cbExternalAllCompleted = cbAllSuccess;
		msgText = logLabel;
		_cbOnAllRemoteCompleted = CbAllRemoteCompleted;
	}

	public string GetLastError()
	{
		return _lastErr;
	}

	public void Process()
	{
		CopyFromStreamAssets();
		StartCoroutine(DownVersion(_headUrl + "ResVersion.txt"));
	}

	private void StartDownRes()
	{
		string url = _headUrl + "ResourcesList.txt";
		SetTileMsg("UpdatingResources");
		StartCoroutine(DownResList(url, OnResDownCompleted));
	}

	public void StopDownload()
	{
		SingletonMB<ResDownloadMgr>.Instance.StopAll();
	}

	private void ProgressUpdate()
	{
		// _fP is a fraction, so the "00.00%" format scales it by 100: 0.4567 shows as 45.67%, 0.05
		// as 05.00%.
		SingletonMB<ResDownloadMgr>.Instance.ReportTotalProgress(out _fP, out _sP);
		SetUIMsg($"{msgTitle}: {_fP.ToString("00.00%") + _sP + _finalResult}");
		if (_cbExternalUpdateProgress != null)
		{
			_cbExternalUpdateProgress(_fP);
		}
	}

	private void SetUIMsg(string msg)
	{
		if (null != msgText)
		{
			msgText.text = msg;
		}
	}

	private void CopyFromStreamAssets()
	{
		string builtInResListFile = GetBuiltInResListFilePath();
		string hotFixRestListFile = GetLocalResListFilePath();
		Debug.Log("builtInResListFile:" + builtInResListFile);
		Debug.Log("hotFixRestListFile:" + hotFixRestListFile);
		// A missing local list marks a first run: the built-in list is read from streaming assets
		// and, with no local entries to diff against, every built-in entry is copied to the device
		// path.
		if (!File.Exists(hotFixRestListFile))
		{
			SetTileMsg("ExtractingResources");
			Debuger.Log(msgTitle);
			StartCoroutine(DownResList(builtInResListFile, OnBuiltInCopyCompleted));
			return;
		}
		_copyBuiltInResFinished = true;
		SetTileMsg("ExtractingResourcesCompleted");
		Debuger.Log(msgTitle);
	}

	private IEnumerator DownVersion(string url)
	{
		// Yields a frame per pass until the built-in copy finishes, so the version check does not
		// diff against a half-built local list.
		while (!_copyBuiltInResFinished)
		{
			yield return 1;
		}
		WWW www = new WWW(url.ToLower());
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			bool needDownload = false;
			string localResVersion = GetLocalResVersion();
			if (string.IsNullOrEmpty(localResVersion))
			{
				needDownload = true;
			}
			_remoteVer = www.text;
			// Any textual difference, including a missing local version, triggers a list download;
			// whitespace differences count too.
			if (!_remoteVer.Equals(localResVersion))
			{
				needDownload = true;
			}
			if (needDownload)
			{
				StartDownRes();
			}
			else if (_cbOnAllRemoteCompleted != null)
			{
				_cbOnAllRemoteCompleted(ResListUpdateResult.SUCCESS_VERSION_FILE_NO_UPDATE, "Version file is the same as remote.");
			}
		}
		else
		{
			_lastErr = url + " " + www.error;
			Singleton<UIMgr>.Instance.MsgBox(_lastErr);
			Debuger.LogError(_lastErr);
			if (_cbOnAllRemoteCompleted != null)
			{
				_cbOnAllRemoteCompleted(ResListUpdateResult.DOWN_VERSION_FILE_ERROR, _lastErr);
			}
		}
	}

	private IEnumerator DownResList(string url, Callback<List<ABFileInfo>> cbAllCompleted)
	{
		WWW www = new WWW(url.ToLower());
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			// Built-in and remote lists are both saved to the same remoteResourceList.txt before
			// parsing.
			string filePath = Path.Combine(BaseLoader.GetDevicePath(), "remoteResourceList.txt");
			ResHelper.CreatFile(filePath, www.bytes);
			List<ABFileInfo> localInfo = GetLocalResourcesInfo();
			List<ABFileInfo> remoteInfo = GetRemoteResourcesInfo(filePath);
			List<ABFileInfo> downloadList = GetDownloadList(localInfo, remoteInfo);
			_unusedFileList = GetUnusedList(localInfo, remoteInfo);
			// Nothing to fetch: the callback gets null, which OnResDownCompleted treats as full
			// success and OnBuiltInCopyCompleted as a finished copy.
			if (downloadList == null || downloadList.Count.Equals(0))
			{
				cbAllCompleted(null);
				yield break;
			}
			if (maxThdInput)
			{
				_maxThdNum = Convert.ToInt32(maxThdInput.text);
			}
			string dir = ResHelper.GetDirName(url);
			SingletonMB<ResDownloadMgr>.Instance.Init(downloadList, dir, BaseLoader.GetDevicePath(), 2, _maxThdNum, SingleFileDownloaded, cbAllCompleted);
			SingletonMB<ResDownloadMgr>.Instance.StartAll();
			yield break;
		}
		_lastErr = url + " " + www.error;
		if (_cbOnAllRemoteCompleted != null)
		{
			_cbOnAllRemoteCompleted(ResListUpdateResult.DOWN_RESOURCE_LIST_ERROR, _lastErr);
		}
		// Delegates compare by target and method, so this skips only this instance's
		// OnResDownCompleted, whose result was just reported above; the built-in path still needs
		// its callback to release DownVersion's wait.
		if (cbAllCompleted != new Callback<List<ABFileInfo>>(OnResDownCompleted))
		{
			cbAllCompleted(null);
		}
	}

	private string GetLocalResVersion()
	{
		string localVersionFilePath = GetLocalVersionFilePath();
		if (string.IsNullOrEmpty(localVersionFilePath) || !File.Exists(localVersionFilePath))
		{
			return null;
		}
		// The whole file text is returned untrimmed and compared verbatim with the remote version.
		StreamReader streamReader = new StreamReader(localVersionFilePath);
		string result = streamReader.ReadToEnd();
		streamReader.Close();
		streamReader.Dispose();
		return result;
	}

	private List<ABFileInfo> GetRemoteResourcesInfo(string remoteResourceListFilePath)
	{
		if (!File.Exists(remoteResourceListFilePath))
		{
			return null;
		}
		return ReadResListFile(remoteResourceListFilePath);
	}

	private string GetLocalResListFilePath()
	{
		return BaseLoader.GetDevicePath() + "/localResourcesList.txt";
	}

	private string GetLocalVersionFilePath()
	{
		return BaseLoader.GetDevicePath() + "/localVerstion.txt";
	}

	private string GetLocalBuiltInResListFilePath()
	{
		return BaseLoader.GetDevicePath() + "/builtInResourcesList.txt";
	}

	private string GetBuiltInResListFilePath()
	{
		return BaseLoader.GetStreamAssetsUrl() + "/builtInResourcesList.txt";
	}

	private string WrappToBuiltInPath(string shortPath)
	{
		return Path.Combine(Application.streamingAssetsPath, shortPath);
	}

	private string WrappToHotFixPath(string shortPath)
	{
		return Path.Combine(BaseLoader.GetDevicePath(), shortPath);
	}

	public List<ABFileInfo> GetLocalResourcesInfo()
	{
		string localResListFilePath = GetLocalResListFilePath();
		if (!File.Exists(localResListFilePath))
		{
			return null;
		}
		return ReadResListFile(localResListFilePath);
	}

	/// <summary>
	/// Skips "Version:" lines and lines without three non-empty comma fields; e.g.
	/// "ui.ab,9f0c,2048" yields Name ui.ab, MD5 9f0c, FileSize 2048, and extra fields are ignored.
	/// </summary>
	private List<ABFileInfo> ReadResListFile(string filePath)
	{
		if (!File.Exists(filePath))
		{
			return null;
		}
		List<ABFileInfo> list = new List<ABFileInfo>();
		StreamReader streamReader = new StreamReader(filePath);
		string text;
		while ((text = streamReader.ReadLine()) != null)
		{
			if (text.StartsWith("Version:"))
			{
				continue;
			}
			string[] array = text.Split(',');
			if (array != null && array.Length >= 3 && !string.IsNullOrEmpty(array[0]) && !string.IsNullOrEmpty(array[1]) && !string.IsNullOrEmpty(array[2]))
			{
				ABFileInfo aBFileInfo = new ABFileInfo();
				aBFileInfo.Name = array[0];
				aBFileInfo.MD5 = array[1];
				aBFileInfo.FileSize = long.Parse(array[2]);
				list.Add(aBFileInfo);
			}
		}
		streamReader.Close();
		streamReader.Dispose();
		return list;
	}

	/// <summary>
	/// With no local entries, the remote list itself is returned, so everything downloads.
	/// Otherwise an entry is queued when no local entry has identical ToString text.
	/// </summary>
	private List<ABFileInfo> GetDownloadList(List<ABFileInfo> listLocal, List<ABFileInfo> listRemote)
	{
		if (listLocal == null || listLocal.Count == 0)
		{
			return listRemote;
		}
		List<ABFileInfo> list = new List<ABFileInfo>();
		using (List<ABFileInfo>.Enumerator enumerator = listRemote.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ABFileInfo remoteFile = enumerator.Current;
				if (!listLocal.Exists((ABFileInfo t) => t.ToString() == remoteFile.ToString()))
				{
					list.Add(remoteFile);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Matches by name only, ignoring case, so "UI.ab" locally survives if the remote list has
	/// "ui.ab". Returns null when either list is empty, so nothing is pruned.
	/// </summary>
	private List<ABFileInfo> GetUnusedList(List<ABFileInfo> listLocal, List<ABFileInfo> listRemote)
	{
		if (listLocal == null || listLocal.Count == 0 || listRemote == null || listRemote.Count == 0)
		{
			return null;
		}
		List<ABFileInfo> list = new List<ABFileInfo>();
		using (List<ABFileInfo>.Enumerator enumerator = listLocal.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ABFileInfo local = enumerator.Current;
				if (!listRemote.Exists((ABFileInfo t) => t.Name.ToLower() == local.Name.ToLower()))
				{
					list.Add(local);
				}
			}
		}
		return list;
	}

	private void DeleteUnusedFile()
	{
		if (_unusedFileList == null || _unusedFileList.Count.Equals(0))
		{
			return;
		}
		foreach (ABFileInfo unusedFile in _unusedFileList)
		{
			string text = Path.Combine(BaseLoader.GetDevicePath(), unusedFile.Name);
			if (File.Exists(text))
			{
				File.Delete(text);
			}
		}
	}

	/// <summary>
	/// Drops lines whose lowercased text starts with an unused name plus a comma; flag is always
	/// true, so the lambda reduces to that prefix test.
	/// </summary>
	private void RemoveUnusedInLocalResList()
	{
		if (_unusedFileList == null)
		{
			return;
		}
		string localResListFilePath = GetLocalResListFilePath();
		if (!File.Exists(localResListFilePath))
		{
			return;
		}
		StreamReader streamReader = new StreamReader(localResListFilePath);
		StringBuilder stringBuilder = new StringBuilder();
		string item;
		while ((item = streamReader.ReadLine()) != null)
		{
			bool flag = true;
			if (_unusedFileList.Exists((ABFileInfo t) => flag == item.ToLower().StartsWith($"{t.Name.ToLower()},")))
			{
				continue;
			}
			stringBuilder.AppendLine(item);
		}
		streamReader.Close();
		streamReader.Dispose();
		byte[] bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
		ResHelper.CreatFile(localResListFilePath, bytes);
	}

	/// <summary>
	/// Writes each file into the local list as it arrives, so the list matches the files already
	/// fetched even if the update stops midway.
	/// </summary>
	private void SingleFileDownloaded(ABFileInfo file)
	{
		UpdateLocalResList(file);
		ProgressUpdate();
	}

	/// <summary>
	/// Replaces the line starting with the exact file name and a comma (case-sensitive, unlike
	/// pruning) or appends one; with no list yet, the file becomes its only line.
	/// </summary>
	private void UpdateLocalResList(ABFileInfo file)
	{
		string localResListFilePath = GetLocalResListFilePath();
		if (File.Exists(localResListFilePath))
		{
			StreamReader streamReader = new StreamReader(localResListFilePath);
			string text = $"{file.Name},";
			StringBuilder stringBuilder = new StringBuilder();
			bool replaced = false;
			string value;
			while ((value = streamReader.ReadLine()) != null)
			{
				if (value.StartsWith(text))
				{
					value = file.ToString();
					replaced = true;
				}
				stringBuilder.AppendLine(value);
			}
			streamReader.Close();
			streamReader.Dispose();
			if (!replaced)
			{
				stringBuilder.AppendLine(file.ToString());
			}
			byte[] bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
			ResHelper.CreatFile(localResListFilePath, bytes);
		}
		else
		{
			byte[] bytes2 = Encoding.Default.GetBytes(file.ToString());
			ResHelper.CreatFile(localResListFilePath, bytes2);
		}
	}

	private void OnBuiltInResDownCompleted(List<ABFileInfo> failureFiles)
	{
		if (failureFiles != null && failureFiles.Count > 0)
		{
			DummpResDownFailureInfo(failureFiles, "Log_BuiltInFailure.txt");
		}
	}

	/// <summary>
	/// The remote version is saved locally only when no file failed, so a partly failed update runs
	/// again next time.
	/// </summary>
	private void OnResDownCompleted(List<ABFileInfo> failureFiles)
	{
		if (failureFiles != null && failureFiles.Count > 0)
		{
			DummpResDownFailureInfo(failureFiles, "Log_RemoteResDownFailure.txt");
			if (_cbOnAllRemoteCompleted != null)
			{
				string text = string.Format(UIUtil.XLAT("UpdateResWithFaliures"), failureFiles.Count);
				_cbOnAllRemoteCompleted(ResListUpdateResult.DOWN_RESOURCE_ERROR, text);
				SetUIMsg(text);
			}
		}
		else
		{
			UpdateLocalVersionFile();
			if (_cbOnAllRemoteCompleted != null)
			{
				SetTileMsg("UpdateResAllSucceeded");
				_cbOnAllRemoteCompleted(ResListUpdateResult.SUCCESS, msgTitle);
			}
		}
	}

	/// <summary>
	/// Sets the flag last, which releases DownVersion; failed built-in files are logged but do not
	/// block the version check.
	/// </summary>
	private void OnBuiltInCopyCompleted(List<ABFileInfo> failureFiles)
	{
		SetTileMsg("ExtractingResourcesCompleted");
		OnBuiltInResDownCompleted(failureFiles);
		_copyBuiltInResFinished = true;
	}

	/// <summary>
	/// Overwrites the named log under the device path with a timestamp line, then one line per
	/// failed file and its last error.
	/// </summary>
	private void DummpResDownFailureInfo(List<ABFileInfo> failureFiles, string fileName)
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendLine(DateTime.Now.ToString());
		foreach (ABFileInfo failureFile in failureFiles)
		{
			stringBuilder.AppendLine(failureFile.ToString() + " " + failureFile.LastDownloadErr);
		}
		string filePath = Path.Combine(BaseLoader.GetDevicePath(), fileName);
		byte[] bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
		ResHelper.CreatFile(filePath, bytes);
	}

	private void UpdateLocalVersionFile()
	{
		string localVersionFilePath = GetLocalVersionFilePath();
		byte[] bytes = Encoding.Default.GetBytes(_remoteVer);
		ResHelper.CreatFile(localVersionFilePath, bytes);
	}

	/// <summary>
	/// Runs for error results too, so pruning uses whatever the last list diff produced; overall
	/// success also needs ResDownloadMgr to report every file successful.
	/// </summary>
	private void CbAllRemoteCompleted(ResListUpdateResult ret, string msg)
	{
		DeleteUnusedFile();
		RemoveUnusedInLocalResList();
		_finalResult = "Remote Result:" + ret.ToString() + " " + msg;
		bool remoteSucceeded = ret == ResListUpdateResult.SUCCESS || ret == ResListUpdateResult.SUCCESS_VERSION_FILE_NO_UPDATE;
		bool allSucceeded = remoteSucceeded && SingletonMB<ResDownloadMgr>.Instance.IsAllSuccessful();
		if (_cbExternalAllCompleted != null)
		{
			_cbExternalAllCompleted(allSucceeded);
		}
	}

	/// <summary>
	/// ProgressUpdate later prefixes this localized title to the progress text.
	/// </summary>
	private void SetTileMsg(string titleKey)
	{
		msgTitle = UIUtil.XLAT(titleKey);
		SetUIMsg(msgTitle);
	}
}
