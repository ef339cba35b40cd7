namespace Wechat.WXForm.Controls
{
    partial class FriendListBoxWithButton
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 组件设计器生成的代码
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // FriendListBoxWithButton
            // 
            this.ResumeLayout(false);

        }
    }
}
