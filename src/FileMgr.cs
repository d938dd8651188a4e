/*
 * Forwards file requests. Synchronous reads and writes go to the BaseUtil string extensions, while
 * asynchronous reads and deferred writes go to the BaseUtilCoroutine singleton, whose async reads
 * return null until a background load finishes and whose deferred writes happen when the
 * application quits.
 */
using UnityEngine;

using System.IO;
using Utils.Common;

public class FileMgr : Singleton<FileMgr>
{
	public FileMgr()
	{ 
		
	}
	public byte[] ReadBytesAsyn(string Path)
	{
		return BaseUtilCoroutine.Instance.ReadBytesAsyn(Path);
	}
	public byte[] ReadBytes(string Path)
	{
		return Path.ReadBytes();
	}
	public bool WriteBytes(string Path, byte[] Data)
	{
		return Path.Write(Data);
	}
	public void PreWriteBytes(string Path, byte[] Data)
	{
		BaseUtilCoroutine.Instance.PreWrite(Path, Data);
	}

	public MemoryStream ReadStreamAsyn(string Path)
	{
		return BaseUtilCoroutine.Instance.ReadStreamAsyn(Path);
	}
	public MemoryStream ReadStream(string Path)
	{
		return Path.ReadStream();
	}
	public bool WriteStream(string Path, MemoryStream Data)
	{
		return Path.Write(Data);
	}
	public void PreWriteStream(string Path, MemoryStream Data)
	{
		BaseUtilCoroutine.Instance.PreWrite(Path, Data);
	}

	public bool DeleteFile(string Path)
	{
		return Path.DeleteFile();
	}
}
