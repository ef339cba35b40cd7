namespace WeChat.NET.WXForm
{
    partial class GroupMembersForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupMembersForm));
            this.listView_GROUP_MEMBERS = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listView_GROUP_MEMBERS
            // 
            this.listView_GROUP_MEMBERS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_GROUP_MEMBERS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView_GROUP_MEMBERS.Location = new System.Drawing.Point(12, 12);
            this.listView_GROUP_MEMBERS.Name = "listView_GROUP_MEMBERS";
            this.listView_GROUP_MEMBERS.Size = new System.Drawing.Size(286, 171);
            this.listView_GROUP_MEMBERS.TabIndex = 1;
            this.listView_GROUP_MEMBERS.UseCompatibleStateImageBehavior = false;
            this.listView_GROUP_MEMBERS.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_GROUP_MEMBERS_MouseClick);
            this.listView_GROUP_MEMBERS.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_GROUP_MEMBERS_MouseDoubleClick);
            // 
            // GroupMembersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(310, 195);
            this.Controls.Add(this.listView_GROUP_MEMBERS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GroupMembersForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "群成员";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.GroupMembersForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GroupMembersForm_FormClosing);
            this.Load += new System.EventHandler(this.GroupMembersForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listView_GROUP_MEMBERS;
    }
}
