using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// What the module controls share: their assembly's name and version for the About lists,
    /// the module, whether it is offline, and, where given, a title over their rows.
    /// </summary>
    public class ModuleCtrl : UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        protected CIO gIO;
        protected bool OffLineFlag;
        protected Label lbTitle;

        protected ModuleCtrl(CIO io, bool ifOffline)
        {
            System.Reflection.AssemblyName assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            assemName = assemblyName.Name;
            assemVer = assemblyName.Version.ToString();
            gIO = io;
            OffLineFlag = ifOffline;
        }

        protected ModuleCtrl(CIO io, bool ifOffline, string title) : this(io, ifOffline)
        {
            InitializeComponent();
            lbTitle.Text = title;
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lbTitle.Location = new System.Drawing.Point(20, 5);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(120, 20);
            // 
            // ModuleCtrl
            // 
            this.Controls.Add(this.lbTitle);
            this.Name = "ModuleCtrl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
