/*
 * A per-channel offset editor for an analog-input module. The constructor builds one row per
 * channel, each with a text box and "+"/"-" buttons, then reads every channel's current offset
 * from the module into its box. Each button click reads its box, steps the value by 0.1 within
 * ±40, writes it with SetChCJCOffset, and on success reads it back with GetChCJCOffset. The box
 * always shows the value last read from the module, not the value typed. UpdateCHCJCEnable turns
 * the buttons on or off from channel type codes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class ChCJCCtrl : UserControl
    {
        private CIO gIO;
        private bool OffLineFlag;
        private bool activated;
        /// <summary>
        /// The three arrays are indexed by channel number and sized to aiCh in InitUI, so they are
        /// null until InitUI runs.
        /// </summary>
        private Button[] upCJC;
        private Button[] downCJC;
        private TextBox[] txtCHCJC;

        private IContainer components;
        private Label lbChCJC;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        public int Firmware
        {
            get { return Utility.ToFirmware(this.gIO.module.Firmware); }
        }

        public string ID
        {
            get { return this.gIO.module.ID; }
        }

        public short AICh
        {
            get { return this.gIO.module.aiCh; }
        }

        public ChCJCCtrl(CIO io, bool ifOffline)
        {
            Assembly myAssem = Assembly.GetExecutingAssembly();
            AssemblyName myAN = myAssem.GetName();
            assemName = myAN.Name;
            assemVer = myAN.Version.ToString();
            InitializeComponent();
            this.gIO = io;
            this.OffLineFlag = ifOffline;
            // InitUI must run before the read loop, because GetChCJCOffset writes into the text
            // boxes it creates.
            this.InitUI(this.gIO.module.aiCh);
            for(short i = 0; i < this.gIO.module.aiCh; ++i)
            {
                this.GetChCJCOffset(i);
            }
        }

        private void InitUI(int aiCh)
        {            
            try
            {  
                
                int controlSpace = 30;
                
                int x = 20;
                int y0 = 18;                

                this.upCJC = new Button [aiCh];
                this.downCJC = new Button [aiCh];
                this.txtCHCJC = new TextBox[aiCh];

                // Rows are packed tighter (27 instead of 30 pixels) for 10- or 20-channel modules.
                // With 8 channels, row 3 sits at y = 18 + 3*30 = 108.
                if((aiCh ==10)||(aiCh == 20))
                {
                    controlSpace = 27;
                }
                else
                {
                    controlSpace = 30;
                }
                
                for (int i = 0; i < aiCh; i++)
                {
                    x = 20;
                    this.txtCHCJC[i] = new TextBox();
                    this.txtCHCJC[i].Width = 40;
                    this.txtCHCJC[i].Height = 20;
                    this.txtCHCJC[i].Name = "CJC" + i.ToString();
                    this.txtCHCJC[i].Text = "+00.00";
                    this.txtCHCJC[i].Location = new Point(x, y0 + i * controlSpace);
                    this.Controls.Add(this.txtCHCJC[i]);
                    // The text box takes x 20 to 60, so the "+" button starts at 65 and the "-"
                    // button at 85.
                    x = x + this.txtCHCJC[i].Width + 5;

                    this.upCJC[i] = new Button();
                    this.upCJC[i].Width = 20;
                    this.upCJC[i].Height = 20;
                    this.upCJC[i].Name = "CP" + i.ToString();
                    // The channel index is kept in Tag, and the click handlers parse it back to
                    // find their row.
                    this.upCJC[i].Tag = i;
                    this.upCJC[i].Text = "+";
                    this.upCJC[i].Font = new System.Drawing.Font("Arial", 7f);
                    this.upCJC[i].Location = new Point(x, y0 + i * controlSpace);
                    this.Controls.Add(this.upCJC[i]);
                    this.upCJC[i].Click += new EventHandler(this.upEvent);


                    this.downCJC[i] = new Button();
                    this.downCJC[i].Width = 20;
                    this.downCJC[i].Height = 20;
                    this.downCJC[i].Name = "CN" + i.ToString();
                    this.downCJC[i].Text = "-";
                    this.downCJC[i].Font = new System.Drawing.Font("Arial", 7f);
                    this.downCJC[i].Tag = i;
                    this.downCJC[i].Location = new Point(x + 20, y0 + i * controlSpace);
                    this.Controls.Add(this.downCJC[i]);
                    this.downCJC[i].Click += new EventHandler(this.downEvent);
                    // This is the same flag test UpdateCHCJCEnable uses to lock every button.
                    if (this.gIO.module.ru87K && this.gIO.module.autoConfig && !this.gIO.isOffline)
                    {
                        this.downCJC[i].Enabled = false;
                        this.upCJC[i].Enabled = false;
                    }
                }
                // The control is sized from the last "-" button. For 8 channels, height = 228 + 20
                // + 10 = 258 and width = 85 + 20 + 5 = 110. With aiCh 0 the index is -1, and the
                // exception is reported through EventCenter.
                this.Height = this.downCJC[this.gIO.module.aiCh - 1].Top + this.downCJC[this.gIO.module.aiCh - 1].Height + 10;
                this.Width = this.downCJC[this.gIO.module.aiCh - 1].Left + this.downCJC[this.gIO.module.aiCh - 1].Width + 5;

            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "InitAI failed ");
            }
        }

        private void upEvent(object sender, EventArgs e)
        {
            short err = 0;
            float offset = 0;
            // The channel comes from the button's Tag, not from its Name.
            short chIndex = short.Parse(((Button)sender).Tag.ToString());
            
            offset = Utility.Str2Float(this.txtCHCJC[chIndex].Text);

            // The value is stepped from what the box shows. For example, "+01.20" gives 1.3, which
            // is under the cap and is sent as is.
            offset += 0.1f;

            if(offset >= 40)
            {
                offset = 40;
            }
           

            err = SetChCJCOffset(chIndex, offset);

            // The box is refreshed only by the read-back, so a failed write leaves the old text in
            // place.
            if(err == 0)
            {
                err = GetChCJCOffset(chIndex);
            }
            
        }

        private void downEvent(object sender, EventArgs e)
        {
            float offset = 0;
            short err = 0;

            short chIndex = short.Parse(((Button)sender).Tag.ToString());
            
            offset = Utility.Str2Float(this.txtCHCJC[chIndex].Text);

            offset -= 0.1f;

            // Together with the cap in upEvent, this keeps values between -40 and 40 inclusive.
            if (offset < -40)
            {
                offset = -40;
            }
           

            err = SetChCJCOffset(chIndex, offset);

            if(err == 0)
            {
                err = GetChCJCOffset(chIndex);
            }
        }

        public short SetChCJCOffset(short chIndex, float cjcOffset)
        {
            short retval = 0;
            short CJCValue = 0;
            CmdDebug cmd = new CmdDebug("SetChCJC"); 
            string strID = gIO.module.ID;
            // The ID is checked for "18" first, so an ID containing both "18" and "19" takes this
            // branch. An ID with neither sends nothing and returns 0, and the caller then just
            // re-reads.
            if (strID.IndexOf("18") >= 0)
            {
                if(cjcOffset > 0)
                {
                    // This converts to tenths, rounding half away from zero by adding 0.05 before
                    // truncation. For example, 1.26 becomes 1.31 * 10 = 13.1 and is sent as 13,
                    // while -1.26 becomes -13. An offset of exactly 0 takes the else branch: -0.5
                    // truncates to 0.
                    CJCValue = (short)((cjcOffset + 0.05) * 10);
                }
                else
                {
                    CJCValue = (short)((cjcOffset - 0.05) * 10);
                }
                

                retval = AIProtocol.SetCJCOffset(gIO, ref cmd, chIndex, CJCValue);
                
            }
            else if (strID.IndexOf("19") >= 0)
            {
                if (cjcOffset > 0)
                {
                    // This branch scales to hundredths and truncates toward zero, so 1.23 is sent
                    // as about 123.
                    CJCValue = (short)(cjcOffset * 100);
                }
                else
                {
                    CJCValue = (short)(cjcOffset * 100);
                }
                retval = AIProtocol.SetCJCOffset(gIO, ref cmd, chIndex, CJCValue);
            }

            return retval;
        }
        /// <summary>
        /// channelType needs at least AICh entries when isMultiType is true, and at least one entry
        /// otherwise.
        /// </summary>
        public void UpdateCHCJCEnable(bool isMultiType, byte[] channelType)
        {
            // When these module flags hold, the buttons are locked regardless of channel type,
            // matching InitUI.
            if(gIO.module.ru87K && gIO.module.autoConfig && !gIO.isOffline)
            {
                
                for (int i = 0; i < this.AICh; ++i)
                {
                    this.upCJC[i].Enabled = false;
                    this.downCJC[i].Enabled = false;

                }
                return;
            }
            
            if (isMultiType)
            {
                for (int i = 0; i < this.AICh; ++i)
                {
                    // Only type codes 14 through 25 inclusive enable a channel's buttons.
                    if ((channelType[i] >= 14) && (channelType[i] <= 25))
                    {
                        this.upCJC[i].Enabled = true;
                        this.downCJC[i].Enabled = true;
                    }
                    else
                    {
                        this.upCJC[i].Enabled = false;
                        this.downCJC[i].Enabled = false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.AICh; ++i)
                {
                    // For single-type modules, channel 0's code decides the buttons for every
                    // channel.
                    if ((channelType[0] >= 14) && (channelType[0] <= 25))
                    {
                        this.upCJC[i].Enabled = true;
                        this.downCJC[i].Enabled = true;
                    }
                    else
                    {
                        this.upCJC[i].Enabled = false;
                        this.downCJC[i].Enabled = false;
                    }
                }
            }
        }
       
        /// <summary>
        /// The method returns the protocol status, and the caller treats 0 as success. An exception
        /// is reported and the method returns the status held at that point, leaving the box
        /// unchanged.
        /// </summary>
        public short GetChCJCOffset(short chIndex)
        {
            short retval = 0;
            float fCJCValue = 0;
            string strID = gIO.module.ID;
            CmdDebug cmd = new CmdDebug("GetChCJC");
            try
            {
                retval= AIProtocol.GetCJCOffset(gIO, ref cmd, chIndex, ref fCJCValue);
                
                if (retval == 0)
                {
                    // The box is updated only on success, so a failed read keeps the previous
                    // text.
                    this.txtCHCJC[chIndex].Text = Utility.Float2Str(fCJCValue, 1, 2);
                }
            }
            catch(Exception err)
            {
                EventCenter.Raise(err.Message, "Exception at GetChCJCOffset");
            }

            return retval;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lbChCJC = new Label();
            this.SuspendLayout();
            

            lbChCJC.Location = new Point(14, 0);
            lbChCJC.Name = "lbChCJC";
            lbChCJC.Size = new Size(74, 17);
            lbChCJC.Text = "CJC Offset";
          

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(lbChCJC);
            this.Name = "ChCJCCtrl";
            this.Size = new System.Drawing.Size(136, 335);
            this.ResumeLayout(false);

        }
        

    }
}
