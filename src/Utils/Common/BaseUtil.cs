/*
 * Extension helpers for array joining, transform paths, tick and Unix-time conversion against a
 * movable epoch, line intersections, file I/O, text tables, encodings and coordinate math. Reads
 * resolve through GetReadPath, which prefers a copy under the data folder and falls back to
 * streaming assets, then spin on a WWW request until it is done. Writes resolve through
 * GetWritePath, which places them under the persistent folder. ToBytes prefixes text with a byte
 * order mark, and GetString detects and strips it when reading back.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Text;
using Utils.Common;

namespace Utils.Common
{
	public static class BaseUtil
	{
		/**
		* 一秒的ticks数量
		*/
		public const Int64 ITSecond = 10000000;
		/**
		* 新增扩展 用于数组拼接
		*/
		public static T[] AddRange<T>(this T[] ArrA, T[] ArrB)
		{
			// When either input is null or empty the other array itself is returned, not a copy;
			// two null arrays give null.
			if (ArrA == null || ArrA.Length == 0) return ArrB;
			if (ArrB == null || ArrB.Length == 0) return ArrA;
			T[] ArrSum = new T[ArrA.Length + ArrB.Length];
			ArrA.CopyTo(ArrSum, 0);
			ArrB.CopyTo(ArrSum, ArrA.Length);
			return ArrSum;
		}

		/**
		* 获取Transform路径,可指定根节点
		*/
		public static string GetHierarchPath(this Transform This, Transform Root = null)
		{
			Transform Next = This;
			string RetStr = Next.name;
			// With a Root, the walk stops just below it, so Root's own name is left out: for A/B/C
			// with Root A, C gives B/C. If Root is not an ancestor, the walk climbs to the top as
			// in the other branch.
			if(Root)
			{
				while (Next.parent != null && Next.parent != Root)
				{
					Next = Next.parent;
					RetStr = Next.name + '/' + RetStr;
				}
			} else {
				while (Next.parent != null)
				{
					Next = Next.parent;
					RetStr = Next.name + '/' + RetStr;
				}
			}

			return RetStr; 
		}
			
		/**
		* 以UNIX时间为标准的1970年初始ticks.
		*/
		public static Int64 IT1970 = 621355968000000000;
		/// <summary>
		/// Scales Unix seconds by ITSecond and adds the current IT1970; the product is computed in
		/// Int64 because ITSecond is Int64.
		/// </summary>
		public static Int64 ToTicks(this int UnixTime)
		{
			return UnixTime * ITSecond + IT1970;
		}

		/// <summary>
		/// Shifts the epoch forward by UnixTime seconds from its current value, so calling it twice
		/// with 100 moves it 200 seconds in all and affects every later ToTicks and ToUnixTime.
		/// </summary>
		public static void AlignSystemTime(this int UnixTime)
		{
			IT1970 = ToTicks(UnixTime);
		}

		public static byte[] ToMD5(this int Data)
		{
			// Hashes the int's four bytes in the order BitConverter gives them, which follows the
			// machine's byte order.
			return ToMD5(BitConverter.GetBytes(Data));
		}

		public static int ToUnixTime(this Int64 Ticks)
		{
			// Integer division truncates toward zero, so 1.5 seconds before the epoch gives -1,
			// and the cast limits results to the Int32 range.
			return (int)((Ticks - IT1970) / ITSecond);
		}

		public static int ToUnixTime(this DateTime Time)
		{
			return ToUnixTime(Time.Ticks);
		}
			
        public static float CrossX(this float Line, Vector2 Start, Vector2 Target)
        {
			if(Start.x == Target.x)
			{
				return -1;
			}
            return Start.y + (Target.y - Start.y) * (Line - Start.x) / (Target.x - Start.x);
        }

        public static float CrossY(this float Line, Vector2 Start, Vector2 Target)
        {
            // Same as CrossX with the axes swapped: the x where the line meets y = Line, and -1
            // for a horizontal segment.
            if (Start.y == Target.y)
            {
                return -1;
            }
            return Start.x + (Target.x - Start.x) * (Line - Start.y) / (Target.y - Start.y);
        }

		/**
		* 文件操作
		*/
		#region

		//可写目录
		public static readonly string SPersistent = Application.persistentDataPath.Replace('\\', '/') + '/';
		//流资源目录
		public static readonly string SStreaming = Application.streamingAssetsPath.Replace('\\', '/') + '/';
		//数据目录
		public static readonly string SData = Application.dataPath.Replace('\\', '/') + '/';

		//内存流(从文件中读取)
		public static MemoryStream ReadStream(this string SPath)
		{
			byte[] Data = ReadBytes(SPath);
			return Data == null ? null : new MemoryStream(ReadBytes(SPath));
		}

		//表格(从文件中读取)
		public static string[][] ReadTable(this string SPath, Encoding Enc = null, string SLineNode = "\r\n",
            string STabNode = "\t", StringSplitOptions Option = StringSplitOptions.None)
		{
			// Reads through ReadString, so a missing file gives null rather than an empty table.
			string SData = ReadString(SPath, Enc);
			return SData == null ? null : ToTable(SData, SLineNode, STabNode, Option);
		}

		//数组(从文件中读取)
		public static string[] ReadArray(this string SPath, Encoding Enc = null, string SLineNode = "\r\n", StringSplitOptions Option = StringSplitOptions.None)
		{
			string SData = ReadString(SPath, Enc);
			return SData == null ? null : ToArray(SData, SLineNode, Option);
		}

		//字符串(从文件中读取)
		public static string ReadString(this string SPath, Encoding Enc = null)
		{
			byte[] Data = ReadBytes(SPath);
			return Data == null ? null : GetString(Data, Enc);
		}

		//字节数组(从文件中读取)
		public static byte[] ReadBytes(this string SPath)
		{
			// Resolves the path, then blocks the calling thread in an empty loop until the WWW
			// load is done.
			SPath = SPath.GetReadPath();
			WWW W = new WWW(SPath);
			while (!W.isDone);
			if (W.bytes.Length == 0)
			{
				if (SPath.DeleteFile())
				{
					Debug.Log("Deleted broken file: [" + SPath + "]");
				}
			}
			else return W.bytes;
			Debug.LogError("File Not Found: [" + SPath + "] !");
			return null;
		}

        public static string GetReadPath(this string SPath)
        {
            SPath = SPath.Replace('\\', '/');
            // URLs containing :// and paths already under streaming assets are returned as given.
            if (SPath.IsMatch("://")) return SPath;
            if (SPath.IsMatch("^" + Regex.Escape(SStreaming))) return SPath;
            string SFile = SPath.IsMatch("^" + Regex.Escape(SData)) ? SPath : SData + SPath;
            if (File.Exists(SFile))
            {
                return "file://" + SFile;
            }
            SPath = SPath.IsMatch("^" + Regex.Escape(SStreaming)) ? SPath : SStreaming + SPath;
            return SPath;
        }

        public static bool DeleteFile(this string SPath)
        {
            if (SPath.IsMatch("^file://"))
            {
                SPath = SPath.Remove(0, 7);
                if (File.Exists(SPath))
                {
                    File.Delete(SPath);
                    return true;
                }
            }
            return false;
        }
		#endregion

		/**
		* 字符串转换
		*/
		#region

		//数据转数组
		public static string[] ToArray(this string SData, string SLineNode = "\r\n", StringSplitOptions Option = StringSplitOptions.None)
		{
			string[] Data = SData.Split(new string[]{ SLineNode }, Option);
            int Len = Data.Length;
            // Drops trailing empty entries, so for a\r\nb\r\n the split gives a, b and an empty
            // string, and the result keeps only a and b.
            for (int Index = Data.Length - 1; Index >= 0; Index--)
            {
                if (Data[Index] != string.Empty && Data[Index] != null) break;
                Len = Index;
            }
            if (Len < Data.Length) Array.Resize(ref Data, Len);
			return Data;
		}

		//数据转数组表格
		public static string[][] ToTable(this string SData, string SLineNode = "\r\n",
            string STabNode = "\t", StringSplitOptions Option = StringSplitOptions.None)
		{
            // Interior empty lines stay as empty rows; each row is split by STabNode with the same
            // trailing trim, so empty cells at a row's end are dropped.
            string[] DataArray = SData.ToArray(SLineNode, StringSplitOptions.None);
            string[][] Data = new string[DataArray.Length][];
            for (int Index = 0; Index < DataArray.Length; Index++)
            {
                Data[Index] = DataArray[Index].ToArray(STabNode);
            }
			return Data;
		}
		#endregion
		#region

		//向文件写入[数组表格]
		public static bool Write(this string SPath, string[][] DataTable, Encoding Enc = null, string SLineNode = "\r\n", string STabNode = "\t")
		{
			return SPath.Write(DataTable.GetString(SLineNode, STabNode), Enc);
		}

		//向文件写入[数组]
		public static bool Write(this string SPath, string[] DataArray, Encoding Enc = null, string SLineNode = "\r\n")
		{
			return SPath.Write(DataArray.GetString(SLineNode), Enc);
		}

		//向文件写入[内存流]
		public static bool Write(this string SPath, MemoryStream Ms)
		{
			return SPath.Write(Ms.ToArray());
		}

		//向文件写入字符串
		public static bool Write(this string SPath, string SData, Encoding Enc = null)
		{
			return SPath.Write(SData.ToBytes(Enc));
		}

		//字符串转换为字节数组
		public static byte[] ToBytes(this string SData, Encoding Enc = null)
		{
			Enc = Enc == null ? EncDefault : Enc;
			// The encoding's byte order mark, if GetBom knows one, is prepended, so UTF8 text
			// gains three leading bytes.
			return Enc.GetBom().AddRange(Enc.GetBytes(SData));
		}

		//向文件中写入字节数组
		public static bool Write(this string SPath, byte[] Bytes)
		{
			// Empty data is refused because ReadBytes treats a zero-length file as broken and
			// deletes it.
			if (Bytes == null || Bytes.Length == 0)
			{
				Debug.LogError("Cannot save broken data to file: [" + SPath + "], Use DeleteFile to instead");
				return false;
			}
			if (SPath.IsMatch("^file://"))
			{
				Debug.LogError("Cannot save file to web or streaming: [" + SPath + "]");
				return false;
			}
			SPath = SPath.GetWritePath();
			// Creates the parent folder first; the path always contains a slash, because
			// GetWritePath puts the persistent folder, which ends in one, in front.
			Directory.CreateDirectory(SPath.Remove(SPath.LastIndexOf('/')));
			File.WriteAllBytes(SPath, Bytes);
			return true;
		}

		public static string GetWritePath(this string SPath)
		{
			SPath = SPath.Replace('\\', '/');
			// Streaming-assets paths map to the same relative path under the persistent folder,
			// persistent paths are kept, and anything else is taken as relative to the persistent
			// folder.
			SPath = SPath.IsMatch("^" + Regex.Escape(SStreaming)) ? SPersistent + SPath.Remove(0, SStreaming.Length) : SPath.IsMatch("^" + Regex.Escape(SPersistent)) ? SPath : SPersistent + SPath;
			return SPath;
		}
		#endregion

		/**
		* 可读字符串
		*/
		#region

		//判断是否匹配
		public static bool IsMatch(this string Input, string Pattern)
		{
			// Pattern is a regular expression; callers escape folder paths used as prefixes.
			return Regex.IsMatch(Input, Pattern);
		}
		public static string AnalysisConfig(string input)
		{
			// Each token of % followed by s or d letters, in either case, is replaced in order by
			// {0}, {1} and so on, one replacement per pass, so Hi %s, %d becomes Hi {0}, {1}.
			string pattern = "%(s|d|S|D)+";
			Regex r = new Regex(pattern);
			MatchCollection mclist = r.Matches(input);
			for(int i = 0; i < mclist.Count; i++)
			{
				string str = string.Format("{{{0}}}", i);
				input = r.Replace(input, str, 1);
            }
			return input;
		}

		//数组转字符串
		public static string GetString(this string[] DataArray, string SLineNode = "\r\n")
		{
			return string.Join(SLineNode, DataArray);
		}

		//表格转字符串
		public static string GetString(this string[][] DataTable, string SLineNode = "\r\n", string STabNode = "\t")
		{
			// Joins cells with STabNode and then rows with SLineNode, mirroring ToTable apart from
			// the trailing empties that ToTable trims.
			string[] Data = new string[DataTable.Length];
			for (int Index = 0; Index < Data.Length; Index++)
			{
				Data[Index] = DataTable[Index].GetString(STabNode);
			}
			return Data.GetString(SLineNode);
		}
		#endregion

		/**
		* 加密解密
		*/
		#region

		//MD5常量
		public static readonly MD5 Md5 = new MD5CryptoServiceProvider();
		/// <summary>
		/// Every call shares the one static MD5 instance; each digest is a new 16-byte array.
		/// </summary>
		public static byte[] ToMD5(this byte[] Data)
		{
			return Md5.ComputeHash(Data);
		}

		//Base64转换
		public static string ToBase64(this byte[] Data)
		{
			return Convert.ToBase64String(Data);
		}

		//将字节数组转化成可读字符串
		public static string GetString(this byte[] Data, Encoding Enc = null)
		{
			if (Data == null || Data.Length == 0) return null;
			Enc = Data.GetEncoding(Enc);
			byte[] Bom = Enc.GetBom();
			int Skip = Bom.Length;
			// Skip stays at the BOM length only if every BOM byte matches the start of the data;
			// any mismatch or data that is too short decodes from byte zero.
			for (int i = 0; i < Bom.Length; i++) if (Data.Length <= i || Data[i] != Bom[i]) Skip = 0;
			return Enc.GetString(Data, Skip, Data.Length - Skip);
		}

        /// <summary>
        /// Picks the encoding from a leading byte order mark and otherwise uses Enc, or UTF8 when
        /// Enc is null; empty data returns null.
        /// </summary>
        public static Encoding GetEncoding(this byte[] Data, Encoding Enc = null)
        {
            if (Data == null || Data.Length == 0) return null;
            // The BOM stays in the bytes; GetString skips it when decoding.
            if (Data.Length >= 3 && Data[0] == 0xEF && Data[1] == 0xBB && Data[2] == 0xBF) return Encoding.UTF8;
            if (Data.Length >= 2 && Data[0] == 0xFF && Data[1] == 0xFE) return Encoding.Unicode;
            if (Data.Length >= 2 && Data[0] == 0xFE && Data[1] == 0xFF) return Encoding.BigEndianUnicode;
            return Enc == null ? EncDefault : Enc;
        }

        public static readonly Encoding EncDefault = Encoding.UTF8;

		public static byte[] GetBom(this Encoding Enc)
		{
			// The == checks compare by reference with the shared static instances, so any other
			// Encoding object gets an empty mark.
			if (Enc == Encoding.UTF8) return new byte[] { 0xEF, 0xBB, 0xBF };
			if (Enc == Encoding.Unicode) return new byte[] { 0xFF, 0xFE };
			if (Enc == Encoding.BigEndianUnicode) return new byte[] { 0xFE, 0xFF };
			return new byte[0];
		}
		#endregion

		/**
		* 坐标系运算
		*/
		#region
		public static Vector2 ToCoordinate(this Vector2 Target, Vector2 ContentX, Vector2 ContentY)
		{
			// Finds the point (xt, yt) where the line through Target along ContentX meets the line
			// through the origin along ContentY. x is the number of ContentX steps from that point
			// to Target, and y is the point's ContentY multiple with its sign flipped; ContentX
			// (1,0), ContentY (0,1) and Target (2,3) give (2, -3).
			float xb = Target.x + ContentX.x;
			float yb = Target.y + ContentX.y;
			float d0 = Target.y - yb;
			float d1 = Target.x - xb;
			float d2 = Target.x * yb - Target.y * xb;
			// Target parallel to ContentX, or zero, returns its length ratio to ContentX with the
			// sign of their dot product.
			if (d2 == 0) return new Vector2(Target.magnitude / ContentX.magnitude * Mathf.Sign(Vector2.Dot(Target, ContentX)), 0);
			float d3 = d1 * ContentY.y - d0 * ContentY.x;
			// Parallel ContentX and ContentY cannot form a basis, so zero is returned.
			if (d3 == 0) return Vector2.zero;
			float xt = d2 * ContentY.x / d3;
			float yt = d2 * ContentY.y / d3;
			float x = ContentX.x == 0 ? (Target.y - yt) / ContentX.y : (Target.x - xt) / ContentX.x;
			float y = ContentY.x == 0 ? -yt / ContentY.y : -xt / ContentY.x;
			return new Vector2(x, y);
		}

		public static TextAnchor ToTextAnchor(this Vector2 Target, float Center = 0.33333334f)
		{
			// Each axis at or beyond plus or minus Center picks that side, so (0.5, -0.2) gives
			// MiddleRight.
			if (Target == Vector2.zero) return TextAnchor.MiddleCenter;
			if (Target.x >= Center)
			{
				if (Target.y >= Center) return TextAnchor.UpperRight;
				if (Target.y <= -Center) return TextAnchor.LowerRight;
				return TextAnchor.MiddleRight;
			}
			if (Target.x <= -Center)
			{
				if (Target.y >= Center) return TextAnchor.UpperLeft;
				if (Target.y <= -Center) return TextAnchor.LowerLeft;
				return TextAnchor.MiddleLeft;
			}
			if (Target.y >= Center) return TextAnchor.UpperCenter;
			if (Target.y <= -Center) return TextAnchor.LowerCenter;
			return TextAnchor.MiddleCenter;
		}

		#endregion

        public static Vector2 GetSpriteRect(GameObject obj)
        {
            SpriteRenderer sprittRenderer = obj.GetComponent<SpriteRenderer>();
            if (sprittRenderer == null) return Vector2.zero;
            // Size of the sprite's rectangle in texture pixels; an object without a SpriteRenderer
            // gives zero.
            float width = sprittRenderer.sprite.rect.width;
            float height = sprittRenderer.sprite.rect.height;
            return new Vector2(width, height);
        }

        public static Vector2 GetUIRect(GameObject obj)
        {
            UIWidget uiWidget = obj.GetComponent<UIWidget>();
            if (uiWidget == null) return Vector2.zero;
            int width = uiWidget.width;
            int height = uiWidget.height;
            return new Vector2(width, height);
        }

        public static Vector3 GetUIRectPosition(GameObject obj)
        {
            UIWidget uiWidget = obj.GetComponent<UIWidget>();
            // Without a UIWidget the transform position is used; otherwise the widget's CenterPos
            // is treated as local and moved into world space.
            if (uiWidget == null) return obj.transform.position;
            return obj.transform.TransformPoint(uiWidget.CenterPos);
        }

        public static Vector3 ToCoordinate(this Vector3 Target, Vector3 ContentX, Vector3 ContentY)
        {
            // Solves in the XZ plane and returns the result there with y set to 0.
            Vector2 Coordinate = ToCoordinate(new Vector2(Target.x, Target.z), new Vector2(ContentX.x, ContentX.z), new Vector2(ContentY.x, ContentY.z));
            return new Vector3(Coordinate.x, 0, Coordinate.y);
        }
        public static int ComparsionMonotone(Vector3 TargetA, Vector3 TargetB)
        {
            // Returns 1 if any axis of A is greater, even when others are smaller, and -1
            // otherwise, including for equal vectors; (1,0,0) against (0,5,0) and the reverse both
            // give 1.
            if (TargetA.x > TargetB.x || TargetA.y > TargetB.y || TargetA.z > TargetB.z) return 1;
            return -1;
        }

        #region syncHeight
        public static Vector3 SyncHeight(this Vector3 position)
        {
            // Keeps x and y and sets z to one hundredth of y, so y 200 gives z 2; the overload
            // adds baseZ on top.
            return new Vector3(position.x, position.y, position.y * 0.01f);
        }

        public static Vector3 SyncHeight(Vector3 position, float baseZ)
        {
			return new Vector3(position.x, position.y, position.y * 0.01f + baseZ);
        }
        #endregion
    }
}
