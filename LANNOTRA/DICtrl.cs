/*
 * Builds a panel of one label per digital-input channel and repaints the labels from hardware
 * reads. The constructor lays out the labels for the channel count of the CIO module it is given.
 * UpdateDI or UpdateAlarmDIO then turns per-channel flags into ON/OFF colours and a hex summary.
 * Both update methods skip the device when the control was created offline.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
    public class DICtrl : System.Windows.Forms.UserControl
    {
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;

        private System.Windows.Forms.Label lbReadDI;
        private System.Windows.Forms.Label lbDIValue;
        private System.Windows.Forms.Label[] lbDI;

        #region 設計工具產生的變數

        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// The colours must be set before InitDI, because InitDI paints every new label with
        /// offColor. InitializeComponent must also run first, since InitDI places labels relative
        /// to lbReadDI and lbDIValue.
        /// </summary>
        public DICtrl(CIO io, bool ifOffline)
        {
            Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();//取得現在執行的元件。
            AssemblyName assembly = thisExe.GetName(); //取得指定元件的名稱

            assemName = assembly.Name;
            assemVer = assembly.Version.ToString();

            gIO = io;
            OffLineFlag = ifOffline;
            // InitDI allocates this array again, so this first allocation is replaced before use.
            lbDI = new Label[gIO.module.diCh];
            #region Label Color 
            onColor = Color.Lime;
            onForeColor = Color.DimGray;
            offColor = Color.FromArgb(0, 64, 0);
            offForeColor = Color.LightGray;
            #endregion
            InitializeComponent();
            InitDI(gIO.module.diCh);
        }
        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所須的方法 - 請勿使用程式編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbReadDI = new System.Windows.Forms.Label();
            this.lbDIValue = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.lbReadDI.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lbReadDI.Location = new System.Drawing.Point(20, 10);
            this.lbReadDI.Name = "lbReadDI";
            this.lbReadDI.Size = new System.Drawing.Size(94, 20);
            this.lbReadDI.Text = "DI Status";

            this.lbDIValue.BackColor = System.Drawing.Color.DimGray;
            this.lbDIValue.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDIValue.ForeColor = System.Drawing.Color.White;
            this.lbDIValue.Location = new System.Drawing.Point(120, 10);
            this.lbDIValue.Name = "lbDIValue";
            this.lbDIValue.Size = new System.Drawing.Size(61, 20);
            this.lbDIValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbDIValue.Text = "0";
            this.lbDIValue.Visible = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbReadDI);
            this.Controls.Add(this.lbDIValue);
            this.Name = "DICtrl";
            this.Size = new System.Drawing.Size(583, 242);
            this.ResumeLayout(false);
        }

        #endregion

        #region Form Loading 

        /// <summary>
        /// 依DI通道數初始化DI畫面
        /// </summary>
        /// <param name="diCh">
        /// 參數:DI通道數
        /// </param>
        private void InitDI(int diCh)
        {
            // Any exception during layout is caught and only its message is passed to
            // EventCenter.Raise, so the control may end up partly built.
            try
            {
                int ControlWidth = 50;
                int ControlSpace = 15;
                int ControlHeight = 18;
                int DIShift = 25;

                lbDI = new Label[diCh];

                // A single channel sits 10 pixels right of lbReadDI on the top row, and the
                // control shrinks to fit that one label.
                if (diCh == 1)
                {
                    for (int i = 0; i < diCh; i++)
                    {
                        lbDI[i] = new Label();
                        lbDI[i].Width = ControlWidth;
                        lbDI[i].Height = ControlHeight;
                        lbDI[i].Name = "DI_" + i.ToString();
                        lbDI[i].Text = "CH:" + string.Format("{0:D2}", i);
                        lbDI[i].ForeColor = Color.White;
                        lbDI[i].BackColor = offColor;
                        lbDI[i].Location = new Point(
                            lbReadDI.Left + lbReadDI.Width + 10,
                            lbDIValue.Top);
                        this.Controls.Add(lbDI[i]);

                        this.Height = lbDI[i].Top + lbDI[i].Height + 10;
                        this.Width = lbDI[i].Left + lbDI[i].Width + 5;
                    }//for (int i ...
                }
                else
                {
                    for (int i = 0; i < diCh; i++)
                    {
                        lbDI[i] = new Label();
                        lbDI[i].Width = ControlWidth;
                        lbDI[i].Height = ControlHeight;
                        lbDI[i].Name = "DI_" + i.ToString();
                        lbDI[i].Text = "CH:" + string.Format("{0:D2}", i);
                        lbDI[i].ForeColor = Color.White;
                        lbDI[i].BackColor = offColor;
                        // With more than four channels the labels form a grid of up to eight
                        // columns below the header. Each column is 65 pixels wide (50 plus 15
                        // spacing) and each row 25 pixels tall. For example, channel 9 lands at x
                        // = 20 + 1*65 = 85 and y = 10 + 30 + 1*25 = 65.
                        if (diCh > 4)
                        {
                            lbDI[i].Location = new Point(
                                20 + (i % 8) * (lbDI[i].Width + ControlSpace),
                                lbDIValue.Top + 30 + (i / 8) * DIShift);
                        }
                        else
                        {
                            // Two to four channels stay on the header row, starting right where
                            // lbReadDI ends (x = 114) and 65 pixels apart.
                            lbDI[i].Location = new Point(
                                lbReadDI.Left + lbReadDI.Width + (i % 8) * (lbDI[i].Width + ControlSpace),
                                lbDIValue.Top);
                        }
                        this.Controls.Add(lbDI[i]);
                    }//for (int i ...

                    // The last label is always in the bottom row, so the control's height is taken
                    // from it.
                    this.Height = lbDI[diCh - 1].Top + lbDI[diCh - 1].Height + 10;

                    // Past eight channels the widest row is a full row of eight, so index 7 gives
                    // the right edge.
                    if (diCh > 8)
                        this.Width = lbDI[7].Left + lbDI[7].Width + 5;
                    else
                        this.Width = lbDI[diCh - 1].Left + lbDI[diCh - 1].Width + 5;
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "InitDI failed ");
            }
        }

        #endregion 

        /// <summary>
        /// Returns the error code from DIOProtocol.ReadDI, or 0 when offline. Offline, only local
        /// buffers are cleared and the labels keep their previous state.
        /// </summary>
        public short UpdateDI()
		{
			short err = 0;
			uint dival=0;
            byte[] dioFlags = new byte[gIO.module.diCh];
			CmdDebug cmd = new CmdDebug( "ReadDI" );

			if( !OffLineFlag )
			{
				err = DIOProtocol.ReadDI( gIO, ref cmd , ref dival, dioFlags);
				// The hex width follows the channel count: 2 digits for up to 8 channels, 4 for up
				// to 16, 8 beyond that.
				if( gIO.module.diCh <= 8 )
					lbDIValue.Text = string.Format( "{0:X2}h" , dival );
				else if( gIO.module.diCh>8 && gIO.module.diCh <= 16)
					lbDIValue.Text = string.Format( "{0:X4}h" , dival );
				else if( gIO.module.diCh > 16)
                    lbDIValue.Text = string.Format("{0:X8}h", dival);
                // The labels are repainted from dioFlags even when err is nonzero.
                for (int i = 0; i < gIO.module.diCh; i++)
                    SetColor(lbDI[i], dioFlags[i]);
			}
			else
			{
				dival = 0;
				for (int i = 0; i < gIO.module.diCh; i++)
					dioFlags[i] = 0;
			}
			return err;
		}

        #region UpdateAlarmDIO In Simple AI Mode
        /// <summary>
        /// Unlike UpdateDI, this updates the display only when the alarm-status read returns 0.
        /// Offline, it returns 0 and leaves the ref arguments unchanged.
        /// </summary>
        public short UpdateAlarmDIO(ref Int16 alarmMode, ref Int16 doVal, ref Int16 diVal)
        {
            int DO_CH = gIO.module.doCh;
            byte[] dioFlags = new byte[gIO.module.diCh];
            short err = 0;
            CmdDebug cmd = new CmdDebug("GetAlarmStatus_DIO");

            if (!OffLineFlag)
            {
                err = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cmd, ref alarmMode,
                                                             ref doVal, ref diVal);

                if (err == 0)
                {
                    // diVal is reinterpreted as unsigned, and toBinary is given the channel count
                    // to fill one flag per channel.
                    Protocol.toBinary((ushort)diVal, gIO.module.diCh, dioFlags);

                    if (gIO.module.diCh <= 8)
                        lbDIValue.Text = string.Format("{0:X2}h", diVal);
                    else if (gIO.module.diCh > 8 && gIO.module.diCh <= 16)
                        lbDIValue.Text = string.Format("{0:X4}h", diVal);
                    else if (gIO.module.diCh > 16)
                        lbDIValue.Text = string.Format("{0:X8}h", diVal);

                    for (int i = 0; i < gIO.module.diCh; i++)
                        SetColor(lbDI[i], dioFlags[i]);
                }
            }
            return err;
        }
        #endregion

        /// <summary>
        /// Only a flag of exactly 1 counts as on; every other value paints the label as off. The
        /// label text is replaced by ON or OFF, overwriting the CH:nn caption set in InitDI.
        /// </summary>
        private void SetColor( Label di , byte on )
		{
			switch( on )
			{
				case 1:
					di.BackColor=onColor;
					di.ForeColor=onForeColor;
                    di.Text = "ON";
                    break;
				default:
					di.BackColor = offColor;
                    di.ForeColor = offForeColor;
                    di.Text = "OFF";
                    break;
			}
		}

        private CIO gIO;

        /// <summary>
        /// When true, neither update method contacts the module.
        /// </summary>
        private bool OffLineFlag;

        #region Label Color 
        private Color offColor;
        private Color onColor;
        private Color offForeColor;
        private Color onForeColor;
        #endregion
    }
}
