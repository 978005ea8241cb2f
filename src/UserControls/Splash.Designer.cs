namespace WifiC4Config.UserControls
{
    partial class Splash
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Splash));
            this.lbContent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbContent
            // 
            resources.ApplyResources(this.lbContent, "lbContent");
            this.lbContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbContent.Name = "lbContent";
            // 
            // Splash
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Controls.Add(this.lbContent);
            this.Name = "Splash";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbContent;
    }
}
