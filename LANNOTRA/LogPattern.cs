using System;
using LANNOTRA;

namespace LANNOTRA
{	
	/// <summary>
	/// Value type, so copies do not share counters with the original.
	/// </summary>
	public struct LogPattern
	{   // 封包的顯示格式
		public CIO io;              
		public long preTicks;           // 連線模式啟動時間記錄 (含 send to receive 時間)
		/// <summary>
		/// Ticks to wait before the next command is sent.
		/// </summary>
		public long nextCmdTicks;       // sec, 總共 n 秒後送出命令
		public string comparedStr;      // 相符模式接收比對字串
		/// <summary>
		/// Matching mode: 0 pass, 1 any value above zero, 2 all values above zero.
		/// </summary>
		public Int16 compareMode;       // 相符模式 (0: pass, 1:one >0, 2: all >0)
		public CmdDebug cmdPtn;         // 命令狀態傳遞 pattern (class -->struct)

		public UInt32 sendLoopCnt;      // 命令傳送次數
		public Int16 errType;           // 錯誤訊息 (errTime = 1,errData = 2)
		public UInt32 timeoutCnt;       // 第幾個 Time-out
		public UInt32 errorCnt;         // 第幾個 error data
		public Boolean finished;        // finished all?
		
	}
}
