/*
 * Reads, appends, inserts and deletes lines of Shift_JIS text files, each method taking a path and
 * reporting success as a bool. Appends write straight to the file. Single-line deletes and inserts
 * stream the file into a sibling named path + "_" and then swap it in for the original. The write
 * overloads first create an empty file through FileCreate when the path is missing, while the read
 * overloads return false for a missing file. Line numbers count from 1.
 */
using System;
using System.IO;
using System.Text;

namespace CTextFile
{
	/// <summary>
	/// TextFileクラスの概要の説明です。
	/// </summary>
	public class TextFile
	{
		/// <summary>
		/// テキストファイルに値を書き込みする
		/// </summary>
		/// <param name="sFileName">Ex. "c:\\text.txt"</param>
		/// <param name="sData">
		/// 文字data
		/// </param>
		/// <returns></returns>
		public bool TextFileAccessWrite(string sFileName, string sData)
		{
			bool bRet = false;
			// 上書き : false 追加 : true
			bool bAppend = true;
			// Only the empty string is rejected here.
			if(sFileName == "")
			{
				return false;
			}

			// ファイルが存在しなければ作成する
			if(!File.Exists(sFileName))
			{
				bRet = this.FileCreate(sFileName);
				if(!bRet)
				{
					return false;
				}
			}

			// bAppend is true, so each call adds sData and a line break after the existing
			// content.
			using(StreamWriter sw = new StreamWriter(sFileName, bAppend, Encoding.GetEncoding("shift_jis")))
			{
				try
				{
					sw.WriteLine(sData);
					bRet = true;
				}
				finally
				{
					if(sw != null) sw.Close();
				}
			}
			return bRet;
		}

		/// <summary>
		/// テキストファイルから指定行を削除する
		/// </summary>
		/// <param name="sFileName">Ex. "c:\\text.txt"</param>
		/// <param name="iLine">
		/// 削除する行
		/// </param>
		/// <returns></returns>
		public bool TextFileAccessWrite(string sFileName, int iLine)
		{
			bool bRet = false;

			if(sFileName == "")
			{
				return false;
			}
			
			// ファイルが存在しなければ作成する
			if(!File.Exists(sFileName))
			{
				bRet = this.FileCreate(sFileName);
				if(!bRet)
				{
					return false;
				}
			}

			// Every line except number iLine goes to the temporary file; for lines A, B, C and
			// iLine 2 the result is A, C. An iLine of 0, below 0 or past the last line matches
			// nothing, so all lines are rewritten.
			using(StreamReader sr = new StreamReader(sFileName, Encoding.GetEncoding("shift_jis")))
			using(StreamWriter sw = new StreamWriter(sFileName + "_", false, Encoding.GetEncoding("shift_jis")))
			{
				try
				{
					string strStream = "";
					int iCount = 0;
					while((strStream = sr.ReadLine()) != null)
					{
						iCount++;
						if(iCount != iLine)
						{
							sw.WriteLine(strStream);
						}
					}
				}
				finally
				{
					if(sw != null) sw.Close();
				}
			}

			// File.Move fails when the target exists, so the original is deleted first and the
			// temporary file is then renamed onto its path.
			try
			{
				File.Delete(sFileName);
				File.Move(sFileName + "_", sFileName);
				bRet = true;
			}
			catch(Exception)
			{
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// テキストファイルに値を書き込みする
		/// </summary>
		/// <param name="sFileName">Ex. "c:\\text.txt"</param>
		/// <param name="sData">
		/// 文字data
		/// </param>
		/// <param name="iLine">
		/// 挿入する行
		/// </param>
		/// <returns></returns>
		public bool TextFileAccessWrite(string sFileName, int iLine, string sData)
		{
			bool bRet = false;

			if(sFileName == "")
			{
				return false;
			}

			// ファイルが存在しなければ作成する
			if(!File.Exists(sFileName))
			{
				bRet = this.FileCreate(sFileName);
				if(!bRet)
				{
					return false;
				}
			}

			// sData is written just before line iLine and becomes the new line iLine: lines A, B
			// with iLine 2 and data X give A, X, B. An iLine outside 1 to the line count inserts
			// nothing.
			using(StreamReader sr = new StreamReader(sFileName, Encoding.GetEncoding("shift_jis")))
			using(StreamWriter sw = new StreamWriter(sFileName + "_", false, Encoding.GetEncoding("shift_jis")))
			{
				try
				{
					string strStream = "";
					int iCount = 0;
					while((strStream = sr.ReadLine()) != null)
					{
						iCount++;
						if(iCount != iLine)
						{
							sw.WriteLine(strStream);
						}
						else
						{
							sw.WriteLine(sData);
							sw.WriteLine(strStream);
						}
					}
				}
				finally
				{
					if(sw != null) sw.Close();
				}
			}

			try
			{
				File.Delete(sFileName);
				File.Move(sFileName + "_", sFileName);
				bRet = true;
			}
			catch(Exception)
			{
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// テキストファイルから値を読み込む
		/// </summary>
		/// <param name="sFileName">Ex. "c:\\text.txt"</param>
		/// <param name="iLine">
		/// 読み込む行
		/// </param>
		/// <param name="sData">
		/// 文字data
		/// </param>
		/// <returns></returns>
		public bool TextFileAccessRead(string sFileName, int iLine, ref string sData)
		{
			bool bRet = false;

			if(sFileName == "")
			{
				return false;
			}

			if(!File.Exists(sFileName))
			{
				return false;
			}

			// True only when the file has at least iLine lines; otherwise sData keeps its old
			// value.
			using(StreamReader sr = new StreamReader(sFileName, Encoding.GetEncoding("shift_jis")))
			{
				try
				{
					string strStream = "";
					int iCount = 0;
					while((strStream = sr.ReadLine()) != null)
					{
						iCount++;
						if(iCount == iLine)
						{
							sData = strStream;
							bRet = true;
							break;
						}
					}
				}
				finally
				{
					if(sr != null) sr.Close();
				}
			}
			return bRet;
		}

		/// <summary>
		/// テキストファイルから値を読み込む
		/// </summary>
		/// <param name="sFileName">Ex. "c:\\text.txt"</param>
		/// <param name="sData">
		/// 文字data
		/// </param>
		/// <returns></returns>
		public bool TextFileAccessRead(string sFileName, ref string[] sData)
		{
			bool bRet = false;
			StringBuilder sb = new StringBuilder();

			if(sFileName == "")
			{
				return false;
			}

			if(!File.Exists(sFileName))
			{
				return false;
			}

			// Each line is appended with a line break and then a tab, and the text is split on
			// tabs. Every element therefore keeps its trailing line break, and a last empty
			// element follows: lines "a", "b" give "a" + newline, "b" + newline, "". A tab inside
			// a line splits it into more elements.
			using(StreamReader sr = new StreamReader(sFileName, Encoding.GetEncoding("shift_jis")))
			{
				try
				{
					string strStream = "";
					while((strStream = sr.ReadLine()) != null)
					{
						sb.AppendLine(strStream);
						sb.Append("\t");
					}

					bRet = true;
					sData = sb.ToString().Split('\t');
				}
				finally
				{
					if(sr != null) sr.Close();
				}
			}
			return bRet;
		}

		/// <summary>
		/// テキストファイルを削除する
		/// </summary>
		/// <param name="sFileName">Ex. "c:\\text.txt"</param>
		/// <returns></returns>
		public bool TextFileDelete(string sFileName)
		{
			if(sFileName == "")
			{
				return false;
			}

			// A missing file counts as failure, not as already deleted.
			if(!File.Exists(sFileName))
			{
				return false;
			}

			try
			{
				File.Delete(sFileName);
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// テキストファイルを作成する
		/// </summary>
		/// <returns></returns>
		private bool FileCreate(string sFileName)
		{
			// Returns true without touching a file that already exists.
			bool bRet = true;

			if(!File.Exists(sFileName))
			{
				using(StreamWriter sw = new StreamWriter(sFileName, false, Encoding.GetEncoding("shift_jis")))
				{
					try
					{
						sw.Write("");
						bRet = true;
					}
					catch(Exception)
					{
						bRet = false;
					}
					finally
					{
						if(sw != null) sw.Close();
					}
				}
			}
			return bRet;
		}
	}
}
