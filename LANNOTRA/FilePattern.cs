using System;
using  System.IO;


namespace LANNOTRA
{

	public struct FilePattern
	{   // 檔案格式
		public Int16 saveMode;          // 依秒時間模式存檔
		public Int16 saveInterval;      // 經過多少秒時間存檔
		public Boolean ifDefaultName;   // 使用 debug 檔名
		public string fileName;         // 檔案的名稱
		/// <summary>
		/// Copies of this struct share one writer.
		/// </summary>
		public StreamWriter useLog;     // log 檔案存取
		public String fileStamp;        //以時間區分檔名

	}
}
