/*
 * Builds and drives a WinForms panel for the analog-input channels of one module reached through a
 * CIO object. The constructor lays out the per-channel controls in InitAI. When channels have
 * selectable type codes, it then fills and reads each channel's type combo, and it sets activated
 * last. After that, user edits in checkboxes, radio buttons and combo boxes send a set command
 * through Protocol or AIProtocol and read the value back, so the controls show what the module
 * holds. UpdateAI is called from outside to read each enabled channel, write its value label and
 * cache raw and scaled values that GetAIStatus copies out; channelEnableBit, channelTypeCode and
 * chMode are the state these paths share.
 */
using System;
using System.Windows.Forms;


namespace LANNOTRA{
    public class AICtrl : UserControl
    {
        /// <summary>
        /// Connection and module description; every protocol call and most layout decisions (ID,
        /// aiCh, FF, TT, useProtocol) read through it.
        /// </summary>
        private CIO gIO;
        private bool OffLineFlag;
        private bool ifMultiTypeCode;
        /// <summary>
        /// Filled only when ifMultiTypeCode is set. Its length is the channel count InitAI settled
        /// on, which can be 20 or 16 for IDs containing "17Z" or "17D".
        /// </summary>
        public byte[] channelTypeCode;//紀錄各通道類型碼
        /// <summary>
        /// Stays false until the constructor ends. The check-state, radio and sample-rate handlers
        /// test it and return without sending a command while it is false.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Raw readings from the last UpdateAI, one per channel; GetAIStatus hands them out.
        /// </summary>
        private short[] hArray;
        /// <summary>
        /// Scaled readings from the last UpdateAI, indexed like hArray.
        /// </summary>
        private float[] fArray;
        /// <summary>
        /// 1 means UpdateAI reads that channel and 0 means its label is blanked. It is set from
        /// GetChannelStatus, from GetChSelectMode for the two-entry 7016 case, or fixed to 1 for
        /// one- and three-channel modules.
        /// </summary>
        private byte[] channelEnableBit;//紀錄各通道是否開啟
        /// <summary>
        /// Static, so the last mask read by any instance is what UpdateUI starts from when it adds
        /// single-ended channels.
        /// </summary>
        private static uint channelStatus = 0;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        CheckBox[] chSelected;
        Label[] lbAI;
        Label[] lbCH;
        RadioButton[] rdoCh;
        /// <summary>
        /// 7016 channel mode as the module reports it: 0 and 1 are single-channel on CH0 or CH1,
        /// and 2 is both channels.
        /// </summary>
        short chMode = 0;
        /// <summary>
        /// One per channel when ifMultiTypeCode is set. Each entry's text starts with "[hh]", and
        /// the two characters after the bracket are parsed as hex to recover the type code.
        /// </summary>
        public ComboBox[] cboChType;
        public byte[] supportChannelTypeCode;
        /// <summary>
        /// True while the type is fixed by hardware. OnCHTypeCodeChanged then sends nothing, so
        /// programmatic SelectedIndex changes made under it stay local.
        /// </summary>
        private bool hardWareConfig = false;
        
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer dispose: releases the components container when disposing from code,
        /// then lets UserControl release its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Shown only for IDs containing "16". For 7016 two-channel layouts, InitAI relabels this
        /// pair as a channel-mode selector, so cboSampleRate_SelectedIndexChanged serves both uses.
        /// </summary>
        private Label lbSampleRate;
        private ComboBox cboSampleRate;

        #region Component Designer generated code

        /// <summary> 
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbSampleRate = new System.Windows.Forms.Label();
            this.cboSampleRate = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lbSampleRate
            // 
            this.lbSampleRate.Location = new System.Drawing.Point(16, 12);
            this.lbSampleRate.Name = "lbSampleRate";
            this.lbSampleRate.Size = new System.Drawing.Size(88, 16);
            this.lbSampleRate.Text = "Sample Rate";
            this.lbSampleRate.Visible = false;
            // 
            // cboSampleRate
            // 
            this.cboSampleRate.Items.Add("2Hz");
            this.cboSampleRate.Items.Add("10Hz");
            this.cboSampleRate.Location = new System.Drawing.Point(123, 5);
            this.cboSampleRate.Name = "cboSampleRate";
            this.cboSampleRate.Size = new System.Drawing.Size(158, 23);
            this.cboSampleRate.TabIndex = 95;
            this.cboSampleRate.Visible = false;
            this.cboSampleRate.SelectedIndexChanged += new System.EventHandler(this.cboSampleRate_SelectedIndexChanged);
            // 
            // AICtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbSampleRate);
            this.Controls.Add(this.cboSampleRate);
            this.Name = "AICtrl";
            this.Size = new System.Drawing.Size(599, 315);
            this.ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// useChannelType is the caller's array and receives a copy of the type code read for each
        /// channel. It must be at least as long as channelTypeCode. The assembly name and version
        /// are read before any UI is built.
        /// </summary>
        public AICtrl(CIO io, bool ifOffline, bool ifMulti, byte[] supportChTypeCode, byte[] useChannelType)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemblyName = assembly.GetName();
            assemName = assemblyName.Name;
            assemVer = assemblyName.Version.ToString();
            InitializeComponent();
            this.gIO = io;
            OffLineFlag = ifOffline;
            this.ifMultiTypeCode = ifMulti;
            // Layout must exist before the type-code steps below, because InitAI creates cboChType
            // and channelTypeCode.
            InitAI(this.gIO.module.aiCh);                       
            this.supportChannelTypeCode = supportChTypeCode;
            if (ifMulti)
            {
                // Combo items have to be filled first: GetChTypeCode finds the module's code by
                // scanning these items, and selects nothing if the list is empty.
                InitChTypeCode(supportChTypeCode);
                for (short i = 0; i < gIO.module.aiCh; i++)
                {
                    GetChTypeCode(i);
                }
                // The loop bound is channelTypeCode.Length, not module.aiCh, so the copy covers
                // exactly the entries InitAI allocated.
                for (int i = 0; i < channelTypeCode.Length; i++)
                {
                    useChannelType[i] = this.channelTypeCode[i];
                }
            }
                                   
            // Set last so that handlers checking activated ignore the Checked and SelectedIndex
            // changes made during setup and send no command to the module.
            activated = true;
        }

        /// <summary>
        /// Rebuilds every channel's type list from the supported codes, in their given order. For a
        /// supported code of 0x08 the entry reads "[08] " followed by Var.gsRangeCode[8]. The
        /// bracketed hex is what GetChTypeCode, OnCHTypeCodeChanged and UpdateZTDipswitchConfig
        /// parse back.
        /// </summary>
        private void InitChTypeCode(byte[] supportTypeCode)
        {
            for (int i = 0; i < gIO.module.aiCh; i++)
            {
                cboChType[i].Items.Clear();
                for (int j = 0; j < supportTypeCode.Length; j++)
                {
                    cboChType[i].Items.Add("[" + Utility.Hex(supportTypeCode[j], 2) + "] " + Var.gsRangeCode[supportTypeCode[j]]);
                }
            }

        }

        /// <summary>
        /// Places controls in up to two columns. X is the column step, hCh the row step, and
        /// channelPerGroup the rows per column. For 16 channels, channelPerGroup is 8, so channel 9
        /// lands in column 9/8=1 (x offset 330) and row 9%8=1 (y = 10 + 1*30 = 40). Which controls
        /// a channel gets depends on the channel count and the module ID.
        /// </summary>
        private void InitAI(int aiCh)
        {
            int X = 330, cboWidth = 40;
            int wCh = 10, hCh = 35;
            int channelPerGroup = aiCh / 2;
            int wAI = 20;
            this.hArray = new short[aiCh];
            fArray = new float[aiCh];

            // The sample-rate pair is made visible for any ID containing "16", but a rate is read
            // only for "87016".
            if (gIO.module.ID.IndexOf("16") >= 0)
            {
                this.lbSampleRate.Visible = true;
                this.cboSampleRate.Visible = true;
                if (this.ID == "87016")
                    GetAISampleRate();
            }

            // The parameter is overridden for these IDs, so all arrays sized below use 20 or 16
            // entries rather than module.aiCh.
            if (gIO.module.ID.IndexOf("17Z") >= 0) {
                aiCh = 20;
            } else if (gIO.module.ID.IndexOf("17D") >= 0) {
                aiCh = 16;
            }
            // Wider type combos for IDs containing "15" or "05". IDs tTH8 and 7005 are widened
            // further in the layout loop.
            if (gIO.module.ID.IndexOf("15") >= 0 || gIO.module.ID.IndexOf("05") >= 0) {
                cboWidth = 230;
            } else {
                cboWidth = 110;
            }
            
            if (ifMultiTypeCode)
            {
                cboChType = new ComboBox[aiCh];

                channelTypeCode = new byte[aiCh];
            }
            //UI規畫
            if (aiCh <= 10)
            {
                channelPerGroup = aiCh;
            }
            else
            {
                channelPerGroup = aiCh / 2;
            }
            // Tighter rows for 10 or 20 channels, the counts that make the tallest columns.
            if (aiCh == 10 || aiCh == 20)
            {
                hCh = 27;
            }
            else
            {
                hCh = 30;
            }
            //UI初始
            if (gIO.module.ID == "7016" || gIO.module.ID== "7016D" ||  gIO.module.ID == "7016P" || gIO.module.ID == "7016PD")
            {
                channelEnableBit = new byte[2];
                GetChSelectMode();
                rdoCh = new RadioButton[2];
                lbAI = new Label[2];
                lbCH = new Label[2];
                rdoCh[0] = new RadioButton();
                rdoCh[1] = new RadioButton();
                lbCH[0] = new Label();
                lbCH[1] = new Label();
                lbAI[0] = new Label();
                lbAI[1] = new Label();
                
            }
            else
            { 
                // Every other module gets one checkbox, channel label, value label and radio
                // button per channel. The radio button is laid out only in the two-channel 7016
                // branch.
                channelEnableBit = new byte[aiCh];
                rdoCh = new RadioButton[aiCh];
                lbCH = new Label[aiCh];
                lbAI = new Label[aiCh];
                chSelected = new CheckBox[aiCh];
                for (int i = 0; i < aiCh; i++)
                {
                    chSelected[i] = new CheckBox();
                    lbCH[i] = new Label();
                    lbAI[i] = new Label();
                    rdoCh[i] = new RadioButton();
                    if (ifMultiTypeCode)
                    {
                        cboChType[i] = new ComboBox();
                        // Type combos are disabled for IDs starting with "Z".
                        // UpdateZTDipswitchConfig can re-enable them later.
                        if (gIO.module.ID.Substring(0,1) == "Z")
                        {
                            cboChType[i].Enabled = false;
                        }
                        
                    }
                }
            }
            //UI設定
            for (int i = 0; i < aiCh; i++)
            {
                
                // One to three channels get fixed labels, or the two-channel 7016/87016 layout.
                // More channels get enable checkboxes.
                if (aiCh <= 3)
                {
                    if (aiCh == 1)
                    {
                        // A single channel is always read, since no control exists to switch it
                        // off.
                        channelEnableBit[i] = 1;
                        wAI = 20;
                        lbCH[i].Width = 60;
                        lbCH[i].Height = 20;
                        lbCH[i].Name = "AI_CH" + i.ToString();
                        lbCH[i].Text = string.Format("CH:{0:D2}", i);
                        lbCH[i].Location = new System.Drawing.Point(wAI + (i / channelPerGroup) * X, wCh + (i % channelPerGroup) * hCh);
                        this.Controls.Add(lbCH[i]);
                        wAI = wAI + this.lbCH[i].Width + 5;
                    }
                    else if (aiCh == 2)//7016 mode
                    {
                        // Non-87016 7016 IDs show a radio button and a label at the same spot for
                        // each channel. Change7016ChSel shows the radios in single-channel mode
                        // and the labels in dual mode.
                        if (gIO.module.ID.IndexOf("7016") >= 0 && gIO.module.ID != "87016")
                        {
                            wAI = 20;
                            this.lbSampleRate.Text = "Channel Selected Mode";
                            this.lbSampleRate.Width = 128;
                            this.lbSampleRate.Location = new System.Drawing.Point(10, 10);
                            this.cboSampleRate.Location = new System.Drawing.Point(10 + this.lbSampleRate.Left + this.lbSampleRate.Width, 10);
                            this.cboSampleRate.Items.Clear();
                            this.cboSampleRate.Items.Add("Single Channel");
                            // The dual-channel option is offered only when Firmware is at least
                            // 0xB103. Without it, the combo holds only the single-channel entry.
                            if (this.Firmware >= 0xB103)
                                this.cboSampleRate.Items.Add("2-Channel (By  Switch)");
                            // Runs before the radio buttons are set up; it only needs them to
                            // exist. Its SelectedIndex change is ignored because activated is still
                            // false.
                            Change7016ChSel(chMode);                            
                            wAI = 20;
                            rdoCh[i].Width = 60;
                            rdoCh[i].Height = 20;
                            rdoCh[i].Name = "RDO_" + i.ToString();
                            rdoCh[i].Text = string.Format("CH:{0:D2}", i);
                            rdoCh[i].CheckedChanged += new System.EventHandler(OnCHSelectChanged);
                            rdoCh[i].Location = new System.Drawing.Point(10, 50 + (i % channelPerGroup) * hCh);
                            this.Controls.Add(rdoCh[i]);
                            wAI = wAI + this.rdoCh[i].Width + 5;


                            lbCH[i].Width = 60;
                            lbCH[i].Height = 20;
                            lbCH[i].Name = "AI_CH" + i.ToString();
                            lbCH[i].Text = string.Format("CH:{0:D2}", i);
                            lbCH[i].Location = rdoCh[i].Location;
                            this.Controls.Add(lbCH[i]);
                            wAI = wAI + this.lbCH[i].Width + 5;
                        }
                        else if (gIO.module.ID == "87016")
                        {
                            wAI = 20;
                            chSelected[i].Width = 60;
                            chSelected[i].Height = 25;
                            chSelected[i].Name = "Sel_CH" + i.ToString();
                            chSelected[i].Text = string.Format("CH:{0:D2}", i);
                            chSelected[i].Location = new System.Drawing.Point(10, 50 + (i % channelPerGroup) * hCh);
                            this.Controls.Add(chSelected[i]);
                            chSelected[i].CheckStateChanged += new System.EventHandler(OnCHStatusChanged);
                            wAI = wAI + this.chSelected[i].Width + 5;
                            // With ru87K auto-configuration online, the module's settings are not
                            // user-editable, so the controls are disabled. The same test guards
                            // the checkboxes and type combos below.
                            if (gIO.module.ru87K && gIO.module.autoConfig && !gIO.isOffline)
                            {
                                chSelected[i].Enabled = false;
                                this.cboSampleRate.Enabled = false;
                            }
                        }
                       
                    }
                    else
                    {
                        // Three-channel modules have no enable control, so every channel is read.
                        channelEnableBit[i] = 1;
                        wAI = 20;
                        lbCH[i].Width = 60;
                        lbCH[i].Height = 20;
                        lbCH[i].Name = "AI_CH" + i.ToString();
                        lbCH[i].Text = string.Format("CH:{0:D2}", i);
                        lbCH[i].Location = new System.Drawing.Point(wAI + (i / channelPerGroup) * X, wCh + (i % channelPerGroup) * hCh);
                        this.Controls.Add(lbCH[i]);
                        wAI = wAI + this.lbCH[i].Width + 5;
                    }
                }
                else
                {
                    // Checkbox first, then the value label starts at wAI = 5 + 60 + 5 = 70 within
                    // its column.
                    wAI = 5;
                    chSelected[i].Width = 60;
                    chSelected[i].Height = 25;
                    chSelected[i].Name = "Sel_CH" + i.ToString();
                    chSelected[i].Text = string.Format("CH:{0:D2}", i);
                    chSelected[i].Location = new System.Drawing.Point(wAI + (i / channelPerGroup) * X, wCh + (i % channelPerGroup) * hCh);
                    this.Controls.Add(chSelected[i]);
                    chSelected[i].CheckStateChanged += new System.EventHandler(OnCHStatusChanged);
                    wAI = wAI + this.chSelected[i].Width + 5;
                    if (gIO.module.ru87K && gIO.module.autoConfig && !gIO.isOffline)
                    {
                        chSelected[i].Enabled = false;
                    }
                }
                lbAI[i].Width = 140;
                lbAI[i].Height = 22;
                lbAI[i].Name = "AI" + i.ToString();
                lbAI[i].Text = "CH:" + i.ToString();
                lbAI[i].ForeColor = System.Drawing.Color.Black;
                lbAI[i].BackColor = System.Drawing.Color.White;
                // Value label position: to the right of the channel label for LC104 and SC4104,
                // below it for other single-channel modules, next to the checkbox or radio for two
                // channels, and after the checkbox otherwise.
                if (aiCh == 1)
                {
                    if (gIO.module.ID == "LC104" || gIO.module.ID == "SC4104")
                    {
                        lbAI[i].Location = new System.Drawing.Point(lbCH[i].Left + lbCH[i].Width + 10, lbCH[i].Top);
                    }
                    else
                    {
                        lbAI[i].Location = new System.Drawing.Point(lbCH[i].Left + (i / channelPerGroup) * X, lbCH[i].Top + lbCH[i].Height + 5);
                    }
                }
                else if (aiCh == 2)//7016 mode
                {
                    if (ID == "87016")
                        lbAI[i].Location = new System.Drawing.Point(chSelected[i].Left + chSelected[i].Width + 10, chSelected[i].Top);
                    else
                        lbAI[i].Location = new System.Drawing.Point(this.rdoCh[i].Left + rdoCh[i].Width + 10, lbCH[i].Top);
                }
                else
                {
                    lbAI[i].Location = new System.Drawing.Point(wAI + (i / channelPerGroup) * X, wCh + (i % channelPerGroup) * hCh);
                }
                this.Controls.Add(lbAI[i]);
                if (ifMultiTypeCode)
                {
                    // The type combo starts 145 pixels (label width plus gap) after the value
                    // label, on the same row.
                    wAI = wAI + this.lbAI[i].Width + 5;
                    if (gIO.module.ID == "tTH8" || gIO.module.ID.IndexOf("7005") >= 0)
                    {
                        cboChType[i].Width = 240;
                    }
                    else
                    {
                        cboChType[i].Width = cboWidth;
                    }
                    cboChType[i].Height = 25;
                    cboChType[i].Name = "TY" + i.ToString();
                    // The channel index is kept in Tag, so OnCHTypeCodeChanged can tell which
                    // channel's combo raised the event.
                    cboChType[i].Tag = i;
                    cboChType[i].Location = new System.Drawing.Point(wAI + (i / channelPerGroup) * X, lbAI[i].Top);
                    this.Controls.Add(cboChType[i]);
                    cboChType[i].SelectedIndexChanged += new System.EventHandler(OnCHTypeCodeChanged);

                    if (gIO.module.ru87K && gIO.module.autoConfig && !gIO.isOffline)
                    {
                        cboChType[i].Enabled = false;
                    }
                }
            }
            // Loads the enable mask into channelEnableBit and the checkboxes. Only layouts that
            // use checkboxes read it: more than three channels, or 87016.
            if (aiCh > 3 || this.ID=="87016")
            {
                GetChannelStatus();
            }
            if (ifMultiTypeCode)
            {
                // The last channel sits at the bottom of the last column, so its combo's right and
                // bottom edges give the control's size.
                this.Width = this.cboChType[aiCh - 1].Left + this.cboChType[aiCh - 1].Width;
                this.Height = this.cboChType[aiCh - 1].Top + this.cboChType[aiCh - 1].Height + 10;
            }
            else
            {
                this.Width = this.lbAI[aiCh - 1].Left + this.lbAI[aiCh - 1].Width + 5;
                this.Height = this.lbAI[aiCh - 1].Top + this.lbAI[aiCh - 1].Height + 10;
            }
        }

        /// <summary>
        /// Only radios named "RDO_n" are handled, and the character after the underscore is the
        /// channel, so "RDO_1" sends 1. The handler does not look at Checked, so it runs for each
        /// radio whose state changes. On success it re-reads the mode so channelEnableBit matches
        /// the module.
        /// </summary>
        private void OnCHSelectChanged(object sender, EventArgs e)
        {
            short ret = 0;
            if (((RadioButton)sender).Name.Substring(0, 3) == "RDO" && activated)
            {
                short value = Convert.ToInt16(((RadioButton)sender).Name.Substring(4,1));
                CmdDebug cmdD = new CmdDebug("Set7016ChannelSelect");
                ret = AIProtocol.Set7016ChannelSelect(gIO, ref cmdD, value);
                if (ret == 0)
                {
                    GetChSelectMode();
                }
            }
        }
        /// <summary>
        /// 更新DIP Switch設定
        /// </summary>
        public bool UpdateZTDipswitchConfig(bool isZT, int zbAA, bool hardConfig, int hardType, bool needUpdate)
        {
            int i;
            this.hardWareConfig = hardConfig;
            if (isZT)
            {
                // For ZT modules with zbAA of 0, the combos stay editable whatever hardConfig
                // says. needUpdate then decides whether each channel's type is re-read from the
                // module.
                if (zbAA == 0)
                {
                    for (i = 0; i < this.gIO.module.aiCh; i++)
                    {
                        cboChType[i].Enabled = true;
                    }
                    if (needUpdate)
                    {
                        for (i = 0; i < this.gIO.module.aiCh; i++)
                        {
                            GetChTypeCode((short)i);
                        }
                    }
                }
                else if (this.hardWareConfig == true)
                {
                    // Hardware-fixed type: every channel's combo is locked and its cached code set
                    // to hardType. The item scan has no break, so the last entry whose bracketed
                    // hex equals hardType is the one selected.
                    bool found = false;
                    for (i = 0; i < this.gIO.module.aiCh; i++)
                    {
                        cboChType[i].Enabled = false;
                        this.channelTypeCode[i] = (byte)hardType;
                        for (int j = 0; j < cboChType[i].Items.Count; j++)
                        {
                            string sCtrl = (string)this.cboChType[i].Items[j];
                            if (Convert.ToByte(sCtrl.Substring(1, 2), 16) == hardType)
                            {
                                cboChType[i].SelectedIndex = j;
                                found = true;
                            }
                        }
                        // found is declared outside the channel loop, so it stays true once any
                        // channel has matched.
                        if (found == false) MessageBox.Show("" + this.gIO.module.ID + "has not channel type " + hardType.ToString("X2") + "h", "Error");
                    }
                }
                else if (this.hardWareConfig == false)
                {
                    for (i = 0; i < this.gIO.module.aiCh; i++)
                    {
                        cboChType[i].Enabled = true;
                    }
                    if (needUpdate)
                    {
                        for (i = 0; i < this.gIO.module.aiCh; i++)
                        {
                            GetChTypeCode((short)i);
                        }
                    }
                }
            }
            else if (this.hardWareConfig == true)
            {
                bool found = false;
                for (i = 0; i < this.gIO.module.aiCh; i++)
                {
                    cboChType[i].Enabled = false;
                    this.channelTypeCode[i] = (byte)hardType;
                    for (int j = 0; j < cboChType[i].Items.Count; j++)
                    {
                        string sCtrl = (string)this.cboChType[i].Items[j];
                        if (Convert.ToByte(sCtrl.Substring(1, 2), 16) == hardType)
                        {
                            cboChType[i].SelectedIndex = j;
                            found = true;
                        }
                    }
                    if (found == false) MessageBox.Show("" + this.gIO.module.ID + "has not channel type " + hardType.ToString("X2") + "h", "Error");
                }
            }
            else if (this.hardWareConfig == false)
            {
                for (i = 0; i < this.gIO.module.aiCh; i++)
                {
                    cboChType[i].Enabled = true;
                }
                if (needUpdate)
                {
                    for (i = 0; i < this.gIO.module.aiCh; i++)
                    {
                        GetChTypeCode((short)i);
                    }
                }
            }
            return true;
        }
        

        /// <summary>
        /// Builds a mask with bit i set for each checked channel: channels 0 and 2 checked give 1 +
        /// 4 = 5. It writes the mask, then reads it back so the checkboxes and channelEnableBit
        /// follow what the module accepted.
        /// </summary>
        private void OnCHStatusChanged(object sender, EventArgs e)
        {
            uint value = 0;
            if (activated)
            {
                for (int i = 0; i < gIO.module.aiCh; i++)
                {
                    if (chSelected[i].Checked)
                    {
                        // Math.Pow returns a double, converted to uint; the shift it stands for
                        // only fits in 32 bits.
                        value = value | Convert.ToUInt32(Math.Pow(2, i));
                    }
                }
                SetChannelStatus(value);
                GetChannelStatus();
            }
            
        }

        /// <summary>
        /// Returns the protocol status. If the call throws, the message goes to EventCenter and 0
        /// is returned, since error keeps its initial value.
        /// </summary>
        private short SetChannelStatus(uint status)
        {
            short error = 0;
            CmdDebug cmdD = new CmdDebug("SetChannelStatus");
            try
            {
                error = Protocol.SetChannelStatus(this.gIO, ref cmdD, status);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SetChannelStatus");
            }
            return error;
        }

        /// <summary>
        /// On success, stores the mask in the shared static and expands it into one byte per
        /// channel with Protocol.toBinary. The loop treats binary[i] as channel i's flag, the same
        /// bit order OnCHStatusChanged builds. A nonzero status leaves the checkboxes and
        /// channelEnableBit as they were.
        /// </summary>
        private short GetChannelStatus()
        {
            short ret = 0;
            uint status = 0;
            byte[] binary = new byte[gIO.module.aiCh];
            CmdDebug cmdD = new CmdDebug("GetChannelStatus");
            try
            {
                ret = Protocol.GetChannelStatus(gIO, ref cmdD, ref status);
                if (ret == 0)
                {
                    channelStatus = status;
                    Protocol.toBinary(channelStatus, gIO.module.aiCh, binary);
                    for (short i = 0; i < gIO.module.aiCh; i++)
                    {
                        channelEnableBit[i] = binary[i];
                        if (binary[i] == 1)
                        {
                            chSelected[i].Checked = true;
                        }
                        else
                        {
                            chSelected[i].Checked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetChannelStatus");
            }
            return ret;
        }

        /// <summary>
        /// Sends a channel's new type unless the type is hardware-fixed, then re-reads it so the
        /// combo and channelTypeCode show the module's value. The code is parsed from the selected
        /// text, so "[08] …" sends 0x08.
        /// </summary>
        void  OnCHTypeCodeChanged(object sender, EventArgs e)
        {
            CmdDebug cmdD = new CmdDebug("");
            if (this.hardWareConfig == false)
            {
                short index = short.Parse(((ComboBox)sender).Tag.ToString());
                short ret = 0;
                byte rangeCode = Convert.ToByte((cboChType[index].Text.Substring(1, 2)), 16);
                try
                {
                    cmdD = new CmdDebug("SetChTypeCode_" + index.ToString());
                    ret = Protocol.SetChTypeCode(gIO, ref cmdD, index, rangeCode);
                    if (ret == 0)
                    {
                        ret = GetChTypeCode(index);
                    }
                }
                catch (Exception ex)
                {
                    // cmdD is created before the try block, so the exception report can include
                    // the last command and reply text even when the failure comes from a later
                    // call.
                    EventCenter.Raise(ex.Message, "Exception at SetChTypeCode cmd=" + cmdD.cmd + "rec=" + cmdD.rec);
                }
            }
        }

        /// <summary>
        /// Refreshes the type lists and applies the single-ended or differential choice. total is
        /// 20 for "17Z" IDs and 16 otherwise, and the cached reading arrays are resized to it.
        /// </summary>
        public void UpdateUI(bool isSingleEnded, byte[] supportTypeCode)
        {
            if (ifMultiTypeCode)
            {
                InitChTypeCode(supportTypeCode);
            }
            short range = 10, total = 10;
            if (this.gIO.module.ID.IndexOf("17Z") >= 0)
            {
                total = 20;
            }
            else {
                total = 16;
            }
            hArray = new short[total];
            fArray = new float[total];
            if (isSingleEnded)
            {
                // Single-ended: the upper half of the channels is enabled on top of the current
                // mask. With total 16 and aiCh 16, range is 8, and bits 8–15 are ORed in (0xFF00).
                uint ch_value = channelStatus;
                range = (short)(total / 2);
                for (short i = range; i < gIO.module.aiCh; i++)
                {
                    ch_value = ch_value | Convert.ToUInt32(Math.Pow(2, i));
                }
                SetChannelStatus(ch_value);
            }
            else {
                // Differential: range covers all of aiCh, so every channel up to aiCh is treated
                // as always available.
                range = gIO.module.aiCh;
            }
            GetChannelStatus();
            for (short i = 0; i < total; i++)
            {
                // Channels at or above range are enabled, and have their type read, only in
                // single-ended mode. Channels below range are always read.
                if (i >= range)
                {
                    chSelected[i].Enabled = isSingleEnded;
                    cboChType[i].Enabled = isSingleEnded;
                    if (isSingleEnded)
                    {
                        GetChTypeCode(i);
                    }
                } 
                else {
                    GetChTypeCode(i);
                }
            }
        }

        /// <summary>
        /// Reads one channel's type, stores it in channelTypeCode and selects the first combo entry
        /// whose bracketed hex matches. It returns -1 if an exception stops it before the protocol
        /// call returns. Setting SelectedIndex to a different item raises OnCHTypeCodeChanged.
        /// </summary>
        public short GetChTypeCode(short chIndex)
        {
            short ret = -1;
            bool found = false;
            byte typeCode = 0;
            try
            {
                CmdDebug cmdD = new CmdDebug("GetChTypeCode_" + chIndex.ToString());
                ret = Protocol.GetChTypeCode(this.gIO, ref cmdD, chIndex, ref typeCode);
                if (ret == 0)
                {
                    this.channelTypeCode[chIndex] = typeCode;
                    for (int i = 0; i < this.cboChType[chIndex].Items.Count; i++)
                    {
                        string sCtrl = (string)this.cboChType[chIndex].Items[i];
                        if (Convert.ToByte(sCtrl.Substring(1, 2), 16) == typeCode)
                        {
                            this.cboChType[chIndex].SelectedIndex = i;
                            found = true;
                            break;
                        }
                    }
                    if (found == false) MessageBox.Show("" + this.gIO.module.ID + "has not channel type " + typeCode.ToString("X2") + "h", "Error");
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetChTypeCode");
            }
            return ret;
        }

        /// <summary>
        /// One combo with two uses. For IDs containing "87016" the selected index is sent as the
        /// sample-rate setting, where index 0 and 1 are the 2Hz and 10Hz items. Otherwise it is the
        /// 7016 channel-mode selector.
        /// </summary>
        private void cboSampleRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            short ret = -1;
            string id = this.gIO.module.ID;
            if (activated)
            {
                if (id.IndexOf("87016") >= 0)
                {
                    CmdDebug cmdD = new CmdDebug("SetSampleRate");
                    ret = AIProtocol.SetSampleConfig_AI(this.gIO, ref cmdD, (byte)cboSampleRate.SelectedIndex);
                    GetAISampleRate();
                }
                else
                {
                    CmdDebug cmdD = new CmdDebug("Set7016ChannelSelect");
                    // Index 0 selects single-channel mode on channel 0. Any other index switches
                    // to dual-channel mode (chMode 2).
                    if (this.cboSampleRate.SelectedIndex == 0)
                    {
                        chMode = 0;
                        ret = AIProtocol.Set7016ChannelSelect(gIO, ref cmdD, 0);
                    }
                    else
                    {
                        chMode = 2;
                        cmdD = new CmdDebug("Set7016DualChannel");
                        ret = AIProtocol.Set7016DualChannel(gIO, ref cmdD);
                    }                     
                    // chMode is then overwritten by the mode the module reports. The panel is
                    // redrawn only when that read succeeds.
                    ret = GetChSelectMode();
                    if (ret == 0)
                    {
                        Change7016ChSel(chMode);                        
                    }
                }
            }

        }

        /// <summary>
        /// Reads the 7016 channel-select mode into chMode and converts it into the two enable bits:
        /// mode 0 enables CH0, 1 enables CH1, and 2 enables both. Any other mode value leaves the
        /// bits unchanged. This call is not wrapped in try/catch.
        /// </summary>
        private short GetChSelectMode()
        {
            short ret = 0;
            short mode = 0;
            CmdDebug cmdD = new CmdDebug("Get7016ChannelSelect");
            ret = AIProtocol.Get7016ChannelSelect(gIO, ref cmdD, ref mode);
            if (ret == 0)
            {
                chMode = mode;
                switch (mode)
                {
                    case 0:
                        this.channelEnableBit[0] = 1;
                        this.channelEnableBit[1] = 0;
                        break;
                    case 1:
                        this.channelEnableBit[0] = 0;
                        this.channelEnableBit[1] = 1;
                        break;
                    case 2:
                        this.channelEnableBit[0] = 1;
                        this.channelEnableBit[1] = 1;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Shows the radios in single-channel modes and the plain labels in dual mode. It also
        /// syncs the mode combo, which raises its handler if the index changes. Checking a radio
        /// raises OnCHSelectChanged once activated is true.
        /// </summary>
        private void Change7016ChSel(int mode)
        {
            switch (mode)
            {
                case 0://single channel & channel 0
                    this.lbCH[0].Visible = false;
                    this.lbCH[1].Visible = false;
                    this.rdoCh[0].Visible = true;
                    this.rdoCh[1].Visible = true;
                    this.rdoCh[0].Checked = true;
                    this.cboSampleRate.SelectedIndex = 0;
                    break;
                case 1://single channel & channel 1
                    this.lbCH[0].Visible = false;
                    this.lbCH[1].Visible = false;
                    this.rdoCh[0].Visible = true;
                    this.rdoCh[1].Visible = true;
                    this.rdoCh[1].Checked = true;                    
                    this.cboSampleRate.SelectedIndex = 0;
                    break;
                case 2://dual channel mode
                    this.lbCH[0].Visible = true;
                    this.lbCH[1].Visible = true;
                    this.rdoCh[0].Visible = false;
                    this.rdoCh[1].Visible = false;                    
                    this.cboSampleRate.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// Only IDs containing "87016" are queried. The returned rate byte is used directly as the
        /// combo index, so it must be 0 or 1 to match the two items.
        /// </summary>
        private void GetAISampleRate()
        {
            short ret = -1;
            byte rate = 0;
            string id = this.gIO.module.ID;
            try
            {
                if (id.IndexOf("87016") >= 0)
                {
                    CmdDebug cmdD = new CmdDebug("GetSampleRate");
                    ret = AIProtocol.GetSampleConfig_AI(this.gIO, ref cmdD, ref rate);
                    if (ret == 0)
                    {
                        this.cboSampleRate.SelectedIndex = rate;
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at Set Sample Rate");
            }
        }

        /// <summary>
        /// Copies the values cached by the last UpdateAI; it does not talk to the module. Each
        /// array must hold at least module.aiCh entries. format is the low two bits of FF, the same
        /// value UpdateAI uses.
        /// </summary>
        public void GetAIStatus(float[] fArr, short[]hArr,byte[] bitArr, ref short format)
        {
            for (int i = 0; i < gIO.module.aiCh; i++)
            {
                fArr[i] = fArray[i];
                hArr[i] = hArray[i];
                bitArr[i] = channelEnableBit[i];
            }
            format = (short)(gIO.FF & 0x03);
        }

        /// <summary>
        /// Reads every enabled channel and writes its value label. The returned array is
        /// channelTypeCode itself when types are per-channel (not a copy), or a one-element array
        /// holding the module-wide TT code.
        /// </summary>
        public byte[] UpdateAI()
        {
            short ret = 0;
            CmdDebug cmdD = new CmdDebug("ReadAI");
            float value = 0;
            short hByte = 0;
            byte[] rangeCode;
            if (ifMultiTypeCode)
                rangeCode = new byte[gIO.module.aiCh];
            else
                rangeCode = new byte[1];
            // dataFormat 2 shows the raw reading as four hex digits, with the scaled value in
            // brackets. Other formats show the scaled value, or under useProtocol >= 1 the value
            // padded to five digits with value / Var.gMEnginSize[ty] in brackets.
            byte dataFormat = (byte)(gIO.FF & 0x03);
                       
            if (ifMultiTypeCode)
                rangeCode = channelTypeCode;
            else
                rangeCode[0] = (byte)gIO.TT;

            for (short i = 0; i < gIO.module.aiCh; i++)
            {
                byte ty;
                if (ifMultiTypeCode)
                    ty = channelTypeCode[i];
                else
                    ty = (byte)gIO.TT;

                if (channelEnableBit[i] == 1)
                {
                    // For the 7016 family other than 87016, outside dual mode and with useProtocol
                    // 0, channel -1 is passed instead of the loop index.
                    if (ID.IndexOf("7016")>=0 && ID != "87016" && this.chMode != 2 && gIO.useProtocol==0)
                        ret = AIProtocol.ReadAI(gIO, ref cmdD, -1, dataFormat, ty, ref value, ref hByte);
                    else
                        ret = AIProtocol.ReadAI(gIO, ref cmdD, i, dataFormat, ty, ref value, ref hByte);

                    // The cache is updated before the status is checked, so GetAIStatus also
                    // returns values from failed reads.
                    hArray[i] = hByte;
                    fArray[i] = value;
                    if (ret == 0)
                    {
                        if (dataFormat == 2)
                        {
                            // Non-negative values get an explicit "+". Types 4, 5, 9, 10 and 29
                            // use the Float2Str(value, 2, 4) form and other types use (value, 3,
                            // 3); type 29 is in this list only in the hex branch.
                            if (value >= 0)
                            {
                                if (ty == 4 || ty == 5 || ty == 9 || ty == 10 || ty == 29)
                                {
                                    lbAI[i].Text = string.Format("{0:X4}", hByte) + " [+" + Utility.Float2Str(value, 2, 4) + "]";
                                }
                                else
                                {
                                    lbAI[i].Text = string.Format("{0:X4}", hByte) + " [+" + Utility.Float2Str(value, 3, 3) + "]";
                                }
                            }
                            else
                            {
                                if (ty == 4 || ty == 5 || ty == 9 || ty == 10 || ty == 29)
                                {
                                    lbAI[i].Text = string.Format("{0:X4}", hByte) + " [" + Utility.Float2Str(value, 2, 4) + "]";
                                }
                                else
                                {
                                    lbAI[i].Text = string.Format("{0:X4}", hByte) + " [" + Utility.Float2Str(value, 3, 3) + "]";
                                }
                            }
                        }
                        else
                        {
                            if (value >= 0)
                            {
                                if (gIO.useProtocol >= 1)
                                {
                                    if (ty == 4 || ty == 5 || ty == 9 || ty == 10)
                                    {
                                        lbAI[i].Text = string.Format("{0:00000} [+{1}]", value, Utility.Float2Str((float)(value / Var.gMEnginSize[ty]), 2, 4));
                                    }
                                    else
                                    {
                                        lbAI[i].Text = string.Format("{0:00000} [+{1}]", value, Utility.Float2Str((float)(value / Var.gMEnginSize[ty]), 3, 3));
                                    }
                                }
                                else
                                {
                                    if (ty == 4 || ty == 5 || ty == 9 || ty == 10)
                                    {
                                        lbAI[i].Text = string.Format("+{0}", Utility.Float2Str(value, 2, 4));
                                    }
                                    else
                                    {
                                        lbAI[i].Text = string.Format("+{0}", Utility.Float2Str(value, 3, 3));
                                    }

                                }
                            }
                            else
                            {
                                if (gIO.useProtocol >= 1)
                                {
                                    if (ty == 4 || ty == 5 || ty == 9 || ty == 10)
                                    {
                                        lbAI[i].Text = string.Format("{0:00000} [{1}]", value, Utility.Float2Str((float)(value / Var.gMEnginSize[ty]), 2, 4));
                                    }
                                    else
                                    {
                                        lbAI[i].Text = string.Format("{0:00000} [{1}]", value, Utility.Float2Str((float)(value / Var.gMEnginSize[ty]), 3, 3));
                                    }
                                }
                                else
                                {
                                    if (ty == 4 || ty == 5 || ty == 9 || ty == 10)
                                    {
                                        lbAI[i].Text = string.Format("{0}", Utility.Float2Str(value, 2, 4));
                                    }
                                    else
                                    {
                                        lbAI[i].Text = string.Format("{0}", Utility.Float2Str(value, 3, 3));
                                    }

                                }
                            }
                        }
                    }
                    else if (ret == 19)
                    {
                        if (dataFormat == 2)
                        {
                            lbAI[i].Text = string.Format("{0:X4}", hByte) + " [UnderRange]";
                        }
                        else
                        {
                            lbAI[i].Text = Utility.Float2Str(value, 4, 1) + " [UnderRange]";
                        }
                    }
                    else if (ret == 20)
                    {
                        if (dataFormat == 2)
                        {
                            lbAI[i].Text = string.Format("{0:X4}", hByte) + " [ExceedRange]";
                        }
                        else
                        {
                            lbAI[i].Text = Utility.Float2Str(value, 4, 1) + " [ExceedRange]";
                        }
                    }
                }
                else {                    
                    // Disabled channels are blanked, so stale text does not stay after a channel
                    // is switched off.
                    lbAI[i].Text = "";
                }
            }
            return rangeCode;
        }

        /// <summary>
        /// Converted with Utility.ToFirmware; InitAI compares the result with 0xB103 to decide
        /// whether to offer dual-channel mode.
        /// </summary>
        public int Firmware
        {
            get
            {
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }

        /// <summary>
        /// The module ID string that most layout and protocol branches in this class test with
        /// equality or IndexOf.
        /// </summary>
        public string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }

        public short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        public short DICh
        {
            get
            {
                return gIO.module.diCh;
            }
        }

        public short AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }
        
        
        
    }
}
