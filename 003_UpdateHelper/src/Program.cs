/*
 * Scans the Plugin subfolder and then the working folder for .dll and .exe files, prints each
 * one's priority label, creation date, file version and name, and waits for input. It then writes
 * one File element per entry under an Update root and saves the result as Update.xml. Any
 * exception prints its message and waits for input.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;

namespace UpdateHelper
{
	public class Program
	{
		private static List<UpdateFile> _LocalList = new List<UpdateFile>();

		private static void Main(string[] args)
		{
			try
			{
				Console.Title = "升级用XML生成工具";
				Console.ForegroundColor = ConsoleColor.Green;

				//加载本地文件，主体。
				LoadLocalFiles(".\\Plugin\\", "Plugin");
				// Called after the Plugin scan, so plugin entries come before Helper entries in
				// both the listing and the XML.
				LoadLocalFiles(".\\", "Helper");

				foreach (UpdateFile updateFile in _LocalList)
				{
					Console.WriteLine("{0}   \t{1}   \t{2}   \t{3}", updateFile.Cap, updateFile.Updatetime, updateFile.Version, updateFile.Name);
				}
				Console.WriteLine("\t\n按回车生成XML");
				// Blocks until console input arrives; on an interactive console that means
				// pressing Enter.
				Console.Read();

				//建立XML文档
				XmlDocument doc = new XmlDocument();
				// The declaration is appended before the root element, so it heads the saved file.
				doc.AppendChild(doc.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
				XmlNode rootnode = doc.CreateNode(XmlNodeType.Element, "Update", "");
				doc.AppendChild(rootnode);

				foreach (UpdateFile updateFile in _LocalList)
				{
					XmlElement fileelement = doc.CreateElement("File");
					fileelement.SetAttribute("Name", updateFile.Name);
					fileelement.SetAttribute("Cap", updateFile.Cap);
					fileelement.SetAttribute("Ver", updateFile.Version);
					// These attribute names match the ones the XmlNode constructor of UpdateFile
					// reads back.
					fileelement.SetAttribute("UpdateTime", updateFile.Updatetime);
					rootnode.AppendChild(fileelement);
					Console.WriteLine("{0}\t生成完毕.", updateFile.Name);
				}
				//最后保存
				doc.Save("Update.xml");

			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				Console.Read();
			}
		}

		/// <summary>
		/// 以指定目录，指定优先级 加载文件
		/// </summary>
		/// <param name="dir">目录名</param>
		/// <param name="cap">优先级</param>
		private static void LoadLocalFiles(string dir, string cap)
		{
			// The directory string must end with a backslash, because the version lookup builds
			// the file path by appending the file name to it.
			DirectoryInfo directoryInfo = new DirectoryInfo(dir);
			if (!directoryInfo.Exists)
				return;
			// Only files directly in the folder are scanned, not its subfolders.
			foreach (FileInfo info in directoryInfo.GetFiles())
			{
				//dll or exe
				if (info.Extension.ToLower() == ".dll" || info.Extension.ToLower() == ".exe")
				{
					//得到文件
					FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(dir + info.Name);
					// The "/" in the format is replaced by the current culture's date separator,
					// and FileVersion can be null for a file without a version resource.
					UpdateFile file = new UpdateFile(info.Name, fileVersionInfo.FileVersion, cap, info.CreationTime.ToString("yyyy/MM/dd"));
					if (file.Name != "")
					{
						_LocalList.Add(file);
					}
				}
			}
		}
	}
}
