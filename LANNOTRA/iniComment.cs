using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// A one-line comment for a remote or slot module, kept with the slot's offline commands.
    /// </summary>
    public class iniComment : ModuleCtrl
    {
        private Label lbComment;
        private TextBox txtComment;

        public iniComment(CIO io) : base(io, false)
        {
            InitializeComponent();
            int addressListIndex = -1;
            string stored = OffLineIO.GetCmd(gIO.slotLocate, "COMMENT", ref addressListIndex);
            // The stored body starts with the module address in two hex digits.
            if (addressListIndex != -1)
                txtComment.Text = stored.Substring(2);
        }

        /// <summary>Stores the comment for the module's slot in the offline command store.</summary>
        public void ToRemote()
        {
            int addressListIndex = -1;
            OffLineIO.GetCmd(gIO.slotLocate, "COMMENT", ref addressListIndex);
            OffLineIO.SetCmd(gIO, gIO.netAddress, gIO.slotLocate, ref addressListIndex, "23", "COMMENT", txtComment.Text);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lbComment = new Label();
            this.txtComment = new TextBox();
            this.SuspendLayout();
            this.lbComment.Location = new System.Drawing.Point(0, 6);
            this.lbComment.Name = "lbComment";
            this.lbComment.Size = new System.Drawing.Size(60, 20);
            this.lbComment.Text = "Comment";
            this.txtComment.Location = new System.Drawing.Point(62, 4);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(180, 20);
            this.Controls.Add(this.lbComment);
            this.Controls.Add(this.txtComment);
            this.Name = "iniComment";
            this.Size = new System.Drawing.Size(244, 30);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
