/*
 * Runs background file loads as Unity coroutines and holds writes until the application quits.
 * ReadBytesAsyn is polled: its first call for a path starts a load, and it returns null until the
 * loaded bytes are cached. PreWrite keeps the newest data per path, and OnApplicationQuit writes
 * each entry out.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using Utils.Common;
using System.Collections.Generic;

public class BaseUtilCoroutine : SingletonMB<BaseUtilCoroutine>
{
	private readonly Dictionary<string, byte[]> DicPreWriteBytes = new Dictionary<string, byte[]>();
	private readonly Dictionary<string, byte[]> DicReadBytesAsynResult = new Dictionary<string, byte[]>();
	/// <summary>
	/// Paths with a load in flight; a finished path leaves this list, so a later call starts a new
	/// load while still returning the earlier cached bytes.
	/// </summary>
	private readonly List<string> ListReadBytesAsynReading = new List<string>();

	void OnApplicationQuit()
	{
		foreach (KeyValuePair<string, byte[]> Kv in DicPreWriteBytes)
		{
			Kv.Key.Write(Kv.Value);
		}
	}

	public MemoryStream ReadStreamAsyn(string SPath)
	{
		byte[] Data = ReadBytesAsyn(SPath);
		if(Data == null) return null;
		return new MemoryStream(Data);
	}

	public byte[] ReadBytesAsyn(string SPath)
	{
		if (!ListReadBytesAsynReading.Contains(SPath))
		{
			ListReadBytesAsynReading.Add(SPath);
			ExcuteCoroutine(ReadBytesAsynCoroutine(SPath));
		}
		return DicReadBytesAsynResult.ContainsKey(SPath) ? DicReadBytesAsynResult[SPath] : null;
	}

	IEnumerator ReadBytesAsynCoroutine(string SPath)
	{
		string SPathAsyn = SPath.GetReadPath();
        WWW W = new WWW(SPathAsyn);
		while (!W.isDone) yield return false;
		ListReadBytesAsynReading.Remove(SPath);
		// Empty bytes mean no usable file: nothing is cached, so polling callers keep getting
		// null.
		if (W.bytes.Length == 0)
		{
			if (SPathAsyn.DeleteFile())
			{
				Debug.Log("Deleted broken file: [" + SPathAsyn + "]");
			}
		}
		else
		{ 
			DicReadBytesAsynResult[SPath] = W.bytes;
			yield break;
		}
		Debug.LogError("File Not Found: [" + SPathAsyn + "] !");
	}

	public void PreWrite(string SPath, byte[] Data)
	{
		if (Data != null && Data.Length > 0) DicPreWriteBytes[SPath] = Data;
	}

	public void PreWrite(string SPath, MemoryStream Data)
	{
		if (Data != null && Data.Length > 0) DicPreWriteBytes[SPath] = Data.ToArray();
	}

	public void ExcuteCoroutine(IEnumerator routine)
	{
		this.StartCoroutine(routine);
	}
}
