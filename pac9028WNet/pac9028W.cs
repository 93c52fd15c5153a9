using System;
using System.Text;
using System.Runtime.InteropServices;

namespace pac9028WNet 
{
    // 這一區為ICPDAS PAC_I9028W Library 的 包裝類別
    /// <summary>類別 pac9028W 對應到 PAC I9028W(Dll Library) 的 不可修改之程式寫法
    /// 	複如下列寫法，如有其他組態需求，請自動產生新的類別
    /// 	
    /// </summary>
    public class pac9028W 
    {
        private const string lib = "pac_i9028W.dll";

        /// <summary>
        /// In and Ou are exposed directly with no wrapper or argument checks. The slot and address
        /// go to the native library as they are.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "In")]
        public static extern short In(int slot, ushort address);
        [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "Ou")]
        public static extern void Ou(int slot, ushort address, short val);


        /// <summary>
        /// This holds every native entry point privately so callers reach the library only through
        /// the public static wrappers below. The library is loaded by name on first call, and a
        /// missing DLL or entry point surfaces as DllNotFoundException or
        /// EntryPointNotFoundException at that call.
        /// </summary>
        private class LANNOTRA { 
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_GetLibVersion")]
            public static extern short pac_i9028W_GetLibVersion();
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_GetLibDate")]
            public static extern void pac_i9028W_GetLibDate(byte[] libDate);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_GetFirmwareVersion")]
            public static extern short pac_i9028W_GetFirmwareVersion(int slot, ref short firmware);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_Init")]
            public static extern short pac_i9028W_Init(int slot);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_GetInitStatus")]
            public static extern short pac_i9028W_GetInitStatus(int slot);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_Set_ChannelGain")]
            public static extern void pac_i9028W_Set_ChannelGain(int slot, int ch, short gain);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_Get_ChannelGain")]
            public static extern short pac_i9028W_Get_ChannelGain(int slot, int ch);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_WriteAOHex")]
            public static extern short pac_i9028W_WriteAOHex(int slot, int ch, int gain, short aoHex);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_ReadAOHex")]
            public static extern void pac_i9028W_ReadAOHex(int slot, int ch, ref short gain, ref short aoHex);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_FRAM_WriteByte")]
            public static extern short pac_i9028W_FRAM_WriteByte(int slot,int block,int address,byte data);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_FRAM_ReadByte")]
            public static extern short pac_i9028W_FRAM_ReadByte(int slot, int block, int address, ref byte data);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_IsRetentive")]
            public static extern short pac_i9028W_IsRetentive(int slot, ref byte status);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_SetRetentiveStatus")]
            public static extern short pac_i9028W_SetRetentiveStatus(int slot, byte status);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_IsPowerON")]
            public static extern short pac_i9028W_IsPowerON(int slot);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_SetModulePowerOnEnStatus")]
            public static extern short pac_i9028W_SetModulePowerOnEnStatus(int slot, short enStatus);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_GetModulePowerOnEnStatus")]
            public static extern short pac_i9028W_GetModulePowerOnEnStatus(int slot, ref short enStatus);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_WritePowerOnHex")]
            public static extern short pac_i9028W_WritePowerOnHex(int slot, int ch, short gain, short hVal);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_ReadPowerOnHex")]
            public static extern short pac_i9028W_ReadPowerOnHex(int slot, int ch, ref short gain, ref short hVal);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_WriteSafeHex")]
            public static extern short pac_i9028W_WriteSafeHex(int slot, int ch, short gain, short hVal);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_ReadSafeHex")]
            public static extern short pac_i9028W_ReadSafeHex(int slot, int ch, ref short gain, ref short hVal);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_SetModuleWDTConfig")]
            public static extern short pac_i9028W_SetModuleWDTConfig(int slot, short enStatus, uint  wdtTimeout, short ifWDT_Overwrite);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_GetModuleWDTConfig")]
            public static extern short pac_i9028W_GetModuleWDTConfig(int slot, ref short enStatus, ref uint wdtTimeout, ref short ifWDT_Overwrite);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_GetModuleWDTStatus")]
            public static extern short pac_i9028W_GetModuleWDTStatus(int slot);
            [System.Runtime.InteropServices.DllImport(lib, EntryPoint = "pac_i9028W_RefreshWDT")]
            public static extern void pac_i9028W_RefreshWDT(int slot);
        }

        /// <summary>
        /// 函式 LibVersion 取得 PAC_I9028W 的 函式庫版本編號
        /// </summary>
        /// <returns>傳回 PAC_I9028W 函式庫版本編號</returns>
        public static short LibVersion()
        {
            // The version comes back as a raw short with no error code.
            return LANNOTRA.pac_i9028W_GetLibVersion();
        }

        /// <summary>
        /// 函式 FirmwareVersion 取得 PAC_I9028W 的 函式庫的韌體編號
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="firmware">傳回 PAC_I9028W 函式庫的韌體版本</param>
        /// <returns>	No_Error(0)   	   無錯誤  
        /// 	Err_Slot_Invalid(1)    	PAC 插槽異常值 $ls(erro invalid slot!)
        /// 	<傳回 PAC_I9028W 函式庫的韌體版本> = 韌體主版本 ＊ 255 ＋ 韌體次版本</returns>
        public static short FirmwareVersion(int slot, ref short firmware)
        {
            // The same slot range 1~8 applies here as in Init.
            return LANNOTRA.pac_i9028W_GetFirmwareVersion(slot, ref firmware);
        }

        /// <summary>
        /// 函式 LibDate 取得 PAC_I9028W 函式庫的日期
        /// </summary>
        /// <returns>回傳 PAC_I9028W 函式庫的日期</returns>
        public static string LibDate()
        {
            // The native call fills this buffer in place and is given no length, so 32 bytes is
            // the most it may write. Any bytes it leaves untouched stay zero.
            byte[] libDateArr = new byte[32];
            LANNOTRA.pac_i9028W_GetLibDate(libDateArr);
            return AscArr2Str(libDateArr);
        }
        /// <summary>
        /// 函式 Init 初始化 PAC 的 PAC_I9028W module
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <returns>	No_Error(0)   	   無錯誤  
        /// 	Err_Slot_Invalid(1)    	PAC 插槽異常值 $ls(erro invalid slot!)
        /// 	Warning_Init_Was_Inited(2) Module 之前已被初始化過 $ls(Module was inited before)
        /// 	Err_Init_Fail(3)       	Module 初始化失敗</returns>
        public static short Init(int slot)
        {
            // Warning_Init_Was_Inited(2) is a warning, not a failure. The module is still usable
            // after it.
            return LANNOTRA.pac_i9028W_Init(slot);
        }
        /// <summary>
        /// 函式 GetInitStatus 讀取 PAC 的 PAC_I9028W Module 的初始化狀態
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <returns>	1 ~ 8: PAC_I9028W Module 已經被初始化過$line(1~8: PAC_I9028W Module was inited)
        /// 	-1: 非有效的插槽號碼$line(1~8: invalid slot number)
        /// 	0:  PAC_I9028W Module 沒有被初始化過$line(0   : PAC_I9028W Module was not inited)</returns>
        public static int GetInitStatus(int slot)
        {
            // The native result is a short widened to int, so -1, 0 and 1~8 keep their values.
            return LANNOTRA.pac_i9028W_GetInitStatus(slot);
        }
        /// <summary>
        /// 函式 Set_ChannelGain 設定 I9028W 的 指定通道之增益值
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="ch">I9028W 通道號碼(0~7)</param>
        /// <param name="gain">增益 = {0: 原始解析度, 1: 解析度增加2倍, 2: 解析度增加4倍,3: 解析度增加8倍} $line(gain {0: highest , 1: high, 2: low, 3: lowest})</param>
        public static void Set_ChannelGain(int slot, int ch, short gain)
        {
            // There is no return code, so an out-of-range channel or gain is not reported. Use
            // pac_i9028W_Get_ChannelGain to confirm the setting.
            LANNOTRA.pac_i9028W_Set_ChannelGain(slot, ch, gain);
        }

        /// <summary>
        /// Unlike the other wrappers, this one keeps the native name.
        /// </summary>
        public static short pac_i9028W_Get_ChannelGain(int slot, int ch)
        {
            return LANNOTRA.pac_i9028W_Get_ChannelGain(slot,ch);
        }
        /// <summary>
        /// 函式 WriteAOHex 輸出 HEX 的類比訊號
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="ch">被選定的通道號碼(1~8)</param>
        /// <param name="gain">增益 = {0: 原始解析度, 1: 解析度增加2倍, 2: 解析度增加4倍,3: 解析度增加8倍} $line(gain {0: highest , 1: high, 2: low, 3: lowest})</param>
        /// <param name="aoHex">設定指定通道的溫度 AO HEX 值(0~65535)</param>
        /// <returns>	No_Error(0)   	   無錯誤  
        /// 	Err_Slot_Invalid(1)          PAC 插槽異常值 $ls(erro invalid slot!)
        /// 	Err_BadParameter_Ch(22)      通道編號錯誤
        /// 	Err_BadParameter_Gain(24)    錯誤的增益參數
        /// 	Err_BadParameter_Hex(25)     錯誤的 HEX 數值</returns>
        public static short WriteAOHex(int slot, int ch, int gain, short aoHex)
        {
            // aoHex is a short, so values above 32767 from the documented 0~65535 range must be
            // passed as their 16-bit pattern. For example, unchecked((short)40000) is -25536.
            // Likewise a read-back of -1 means 65535.
            return LANNOTRA.pac_i9028W_WriteAOHex(slot, ch, gain, aoHex);
        }
        
        /// <summary>
        /// 函式 ReadAOHex 取得 I9028W 的指定通道 目前的 AO 模式下之 HEX 值
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="ch">被讀取的通道號碼(0~7)</param>
        /// <param name="gain">增益 = {0: 原始解析度, 1: 解析度增加2倍, 2: 解析度增加4倍,3: 解析度增加8倍} $line(gain {0: highest , 1: high, 2: low, 3: lowest})</param>
        /// <param name="aoHex">被指定通道 目前的類比輸出 HEX 值(0~65535)</param>
        public static void ReadAOHex(int slot, int ch, ref short gain, ref short aoHex)
        {
            LANNOTRA.pac_i9028W_ReadAOHex(slot, ch, ref gain, ref aoHex);
        }
        /// <summary>
        /// 函式 FRAM_WriteByte 將資料寫入至 I9028W module 的指定位址之記憶體區塊
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="block">指向 I9028W MCU 記憶體的區塊編號</param>
        /// <param name="address">指向 I9028W MCU 記憶體的區塊內的相對位址</param>
        /// <param name="data">欲寫入的 8 bits 資料</param>
        /// <returns>	No_Error(0)   	         無錯誤  
        /// 	Err_Slot_Invalid(1)          PAC 插槽異常值 $ls(erro invalid slot!)
        /// 	Err_BadParameter_Block(23)   記憶體的區塊編號為錯誤的數值
        /// 	Err_BadParameter_Address(24) 記憶體的區塊內的相對位址為錯誤的數值</returns>
        public static short FRAM_WriteByte(int slot,int block,int address,byte data)
        {
            // Block and address are checked on the native side. Errors 23 and 24 report which one
            // is out of range.
            return LANNOTRA.pac_i9028W_FRAM_WriteByte(slot, block, address, data);
        }
        
        /// <summary>
        /// 函式 FRAM_ReadByte 從 I9028W module 的指定位址之記憶體區塊讀取數值
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="block">指向 I9028W MCU 記憶體的區塊編號</param>
        /// <param name="address">指向 I9028W MCU 記憶體的區塊內的相對位址</param>
        /// <param name="data">讀取到的 8 bits 數值</param>
        /// <returns>	No_Error(0)   	  	   無錯誤  
        /// 	Err_Slot_Invalid(1)           PAC 插槽異常值 $ls(erro invalid slot!)
        /// 	Err_BadParameter_Block(23)    記憶體的區塊編號錯誤
        /// 	Err_BadParameter_Address(24)  記憶體的區塊內的相對位址錯誤</returns>
        public static short FRAM_ReadByte(int slot, int block, int address, ref byte data)
        {
            return LANNOTRA.pac_i9028W_FRAM_ReadByte(slot, block, address, ref data);
        }
        
        /// <summary>
        /// 函式 IsRetentive 檢查 I9028W module 的指定通道是否處於信號保持狀態
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="status">1：代表I9028W任一通道於進入安全值鍵時發生當機,若要啟用信號保持功能,請先呼叫 SetRetentiveStatus 將其旗標清除為 0</param>
        /// <returns>	No_Error(0)   	         無錯誤  
        /// 	Err_Slot_Invalid(1)          PAC 插槽異常值 $ls(erro invalid slot!)
        /// 	Err_BadParameter_Block(23)   記憶體的區塊編號為錯誤的數值
        /// 	Err_BadParameter_Address(24) 記憶體的區塊內的相對位址為錯誤的數值</returns>
        public static short IsRetentive(int slot, ref byte status)
        {
            // status is written through a pointer. Read it only when the return code is
            // No_Error(0).
            return LANNOTRA.pac_i9028W_IsRetentive(slot, ref status);
        }
        /// <summary>
        /// 函式 SetRetentiveStatus 將 I9028W module 的指定通道的信號保持狀態旗標設定為指定的數值
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="status">欲設定旗標為何者{1=啟用, 0=關閉}</param>
        /// <returns>	No_Error(0)   	         無錯誤  
        /// 	Err_Slot_Invalid(1)          PAC 插槽異常值 $ls(erro invalid slot!)
        /// 	Err_BadParameter_Block(23)   記憶體的區塊編號為錯誤的數值
        /// 	Err_BadParameter_Address(24) 記憶體的區塊內的相對位址為錯誤的數值</returns>
        public static short SetRetentiveStatus(int slot, byte status)
        {
            // Per the status comment above, the flag must be cleared to 0 here before retention
            // can take effect again after a fault.
            return LANNOTRA.pac_i9028W_SetRetentiveStatus(slot, status);
        }

        /// <summary>
        /// 函式 pac_i9028W_IsPowerON 檢查 I9028W module 是否已從斷電狀態上電啟動
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <returns>	-1   	         PowerON 不啟作用
        ///     0	             啟動後, 模組已配置為 PowerON Safe Value = 沒有動作
        ///     1                啟動後, 模組正用 PowerON Value 並且還沒達到安全值
        /// 	2                啟動後, 模組正用 PowerON Value 並已達到安全值
        ///     3                啟動後, 模組正用 Safe Value 並已達到安全值
        ///     4                啟動後, 模組正用 Safe Value 並且還沒達到安全值
        /// 	Err_Slot_Invalid 不合理的 PAC 插槽號碼</returns>
        public static short pac_i9028W_IsPowerON(int slot)
        {
            // The return value is a state code from -1 to 4, not an error code, so a 0 here does
            // not mean No_Error.
            return LANNOTRA.pac_i9028W_IsPowerON(slot);
        }

        /// <summary>
        /// 函式 SetModulePowerOnEnStatus 設定 I9028W module 的 PowerON 致能旗標值
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="enStatus">欲將 PowerON 致能旗標值所設定為{ENABLE = 致能, DISABLE = 不致能}</param>
        /// <returns>床回指定的 PowerON 指定致能旗標值為指定的數值之狀態，=1 成功；否則 失敗</returns>
        public static short SetModulePowerOnEnStatus(int slot, short enStatus)
        {
            // This returns 1 on success, while Init and the FRAM calls return 0 on success.
            // Compare against the value each method documents.
            return LANNOTRA.pac_i9028W_SetModulePowerOnEnStatus(slot, enStatus);
        }
        /// <summary>
        /// 函式 GetModulePowerOnEnStatus 讀取 I9028W module 的 PowerON 致能旗標值
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="enStatus">欲將 PowerON 致能旗標值指標所指向的記憶體位置之值所設定為{ENABLE = 致能, DISABLE = 不致能}</param>
        /// <returns>{ENABLE = 致能, DISABLE = 不致能}, 若接下該值=-1 為非正常回傳</returns>
        public static short GetModulePowerOnEnStatus(int slot, ref short enStatus)
        {
            // enStatus is valid only when the return value is not -1.
            return LANNOTRA.pac_i9028W_GetModulePowerOnEnStatus(slot, ref enStatus);
        }

        /// <summary>
        /// 函式 WritePowerOnHex 設定 I9028W module 的 PowerON 輸出值並啟動該 Power-On 模式
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="ch">I9028W 的通道號碼(0~7)</param>
        /// <param name="gain">指定解析度{0: highest bit, 1: high bit, 2: low , 3: lowest bit}</param>
        /// <param name="hVal">輸出的數位值(0~65535)</param>
        /// <returns>1 成功；否則 失敗</returns>
        public static short WritePowerOnHex(int slot, int ch, short gain, short hVal)
        {
            // hVal follows the same 16-bit rule as WriteAOHex. A value of 65535 is passed as
            // (short)-1.
            return LANNOTRA.pac_i9028W_WritePowerOnHex(slot, ch, gain, hVal);
        }
        /// <summary>
        /// 函式 ReadPowerOnHex 讀取 I9028W module 的 Power-On 數位值
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="ch">I9028W 的通道號碼(0~7)</param>
        /// <param name="gain">指定解析度{0: highest bit, 1: high bit, 2: low , 3: lowest bit}(gain指標為取得模組實際的數值)</param>
        /// <param name="hVal">輸出的數位值(0~65535)(hVal 取得模組實際的數值)</param>
        /// <returns>1 成功；否則 失敗</returns>
        public static short ReadPowerOnHex(int slot, int ch, ref short gain, ref short hVal)
        {
            // gain and hVal are filled by the module. Set them before the call if you need
            // defaults after a failure.
            return LANNOTRA.pac_i9028W_ReadPowerOnHex(slot, ch, ref gain, ref hVal);
        }
        /// <summary>
        /// 函式 WriteSafeHex 設定 I9028W module 的 安全值 輸出值並啟動該 安全值 模式
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="ch">I9028W 的通道號碼(0~7)</param>
        /// <param name="gain">指定解析度{0: highest bit, 1: high bit, 2: low , 3: lowest bit}</param>
        /// <param name="hVal">輸出的數位值(0~65535)</param>
        /// <returns>1 成功；否則 失敗</returns>
        public static short WriteSafeHex(int slot, int ch, short gain, short hVal)
        {
            // hVal is carried as a 16-bit pattern in a short, so 0~65535 maps onto -32768..32767
            // by wrap-around.
            return LANNOTRA.pac_i9028W_WriteSafeHex(slot, ch, gain, hVal);
        }

        /// <summary>
        /// 函式 ReadSafeHex 讀取 I9028W module 的 安全值 數位值
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="ch">I9028W 的通道號碼(0~7)</param>
        /// <param name="gain">指定解析度{0: highest bit, 1: high bit, 2: low , 3: lowest bit}</param>
        /// <param name="hVal">輸出的數位值(0~65535)</param>
        /// <returns>1 成功；否則 失敗</returns>
        public static short ReadSafeHex(int slot, int ch, ref short gain, ref short hVal)
        {
            return LANNOTRA.pac_i9028W_ReadSafeHex(slot, ch, ref gain, ref hVal);
        }
        /// <summary>
        /// 函式 SetModuleWDTConfig 設定 I9028W 的 watch dog timer (WDT) 的組態
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="enStatus">致能參數(ENABLE=1,DISABLE=0)</param>
        /// <param name="wdtTimeout">看門狗啟動的時間(36ms\timeout\310ms)單位 ms，步徑為 36</param>
        /// <param name="ifWDT_Overwrite">送至指定的模組之入口被啟用後，若在 WDT 的 timeout 時間經過之前，指定的模組又接收到另1個送入點指令時，該旗標可用來設定是否讓 WDT 重新啟動計時：1：是，重新啟動計時，0：否(若前面多個隨後送達的指令已逾時，仍需等待 Timeout 時間經過後，才 reset 模組)</param>
        /// <returns>1 成功；否則 失敗</returns>
        public static short SetModuleWDTConfig(int slot, short enStatus, uint wdtTimeout, short ifWDT_Overwrite)
        {
            // wdtTimeout is in milliseconds and moves in steps of 36, as the parameter comment
            // states. A wanted value such as 100 lies between the steps 72 and 108.
            return LANNOTRA.pac_i9028W_SetModuleWDTConfig(slot, enStatus, wdtTimeout, ifWDT_Overwrite);
        }
        
        /// <summary>
        /// 函式 GetModuleWDTConfig 取得 I9028W 的 watch dog timer (WDT) 的組建
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <param name="enStatus">回傳之致能參數(ENABLE=1,DISABLE=0)</param>
        /// <param name="wdtTimeout">回傳，看門狗啟動的時間(36ms\timeout\310ms)單位 ms，步徑為 36</param>
        /// <param name="ifWDT_Overwrite">回傳，送至指定的模組之入口被啟用後，若在 WDT 的 timeout 時間經過之前，指定的模組又接收到另1個送入點指令時，該旗標可用來設定是否讓 WDT 重新啟動計時：1：是，重新啟動計時，0：否(若前面多個隨後送達的指令已逾時，仍需等待 Timeout 時間經過後，才 reset 模組)</param>
        /// <returns>1 成功；否則 失敗</returns>
        public static short GetModuleWDTConfig(int slot, ref short enStatus, ref uint wdtTimeout, ref short ifWDT_Overwrite)
        {
            // All three ref values are written by the native side. wdtTimeout is a uint, which
            // matches the native 32-bit unsigned value.
            return LANNOTRA.pac_i9028W_GetModuleWDTConfig(slot, ref enStatus, ref wdtTimeout, ref ifWDT_Overwrite);
        }
        
        /// <summary>
        /// 函式 GetModuleWDTStatus 取得 I9028W 的 watch dog timer (WDT) 的狀態旗標
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        /// <returns>1 => 模組正進行 Power On 動作，0 => None，-1 => 異常數值</returns>
        public static short GetModuleWDTStatus(int slot)
        {
            // Only 1, 0 and -1 are documented results. Treat any other value as unknown.
            return LANNOTRA.pac_i9028W_GetModuleWDTStatus(slot);
        }
        
        /// <summary>
        /// 函式 RefreshWDT 重新更新 I9028W 的 WatchDog 計時器
        /// </summary>
        /// <param name="slot">PAC 插槽位置(1~8)</param>
        public static void RefreshWDT(int slot)
        {
            // This call returns nothing, so a bad slot cannot be detected here. Check the slot
            // with GetInitStatus or Init beforehand.
            LANNOTRA.pac_i9028W_RefreshWDT(slot);
        }
        private static string AscArr2Str(byte[] b)
        {
            // Encoding.Convert turns each ASCII byte into two UTF-16 bytes, so 32 input bytes
            // become 64, all of which are decoded; the NULs after the text are trimmed.
            return Encoding.Unicode.GetString(Encoding.Convert(Encoding.ASCII, Encoding.Unicode, b), 0, b.Length * 2).TrimEnd('\0');
        }
        /// <summary>
        /// UnicodeEncoding reads the buffer as UTF-16 little-endian, two bytes per character. An
        /// odd-length buffer leaves a last single byte, which decodes as a replacement character,
        /// and an empty buffer gives an empty string.
        /// </summary>
        public static string Arr2Str(byte[] buffer)
        {
            System.Text.Encoding encoder = new System.Text.UnicodeEncoding();
            return encoder.GetString(buffer, 0, buffer.Length);
        }
    }
}
