namespace Wechat.WXForm
{
    partial class GreetTreeListForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GreetTreeListForm));
            this.treeViewGreet = new System.Windows.Forms.TreeView();
            this.contextMenuStripTreeview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ModifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListGreet = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStripTreeview.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewGreet
            // 
            this.treeViewGreet.ContextMenuStrip = this.contextMenuStripTreeview;
            this.treeViewGreet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewGreet.ImageIndex = 0;
            this.treeViewGreet.ImageList = this.imageListGreet;
            this.treeViewGreet.Location = new System.Drawing.Point(0, 0);
            this.treeViewGreet.Name = "treeViewGreet";
            this.treeViewGreet.SelectedImageIndex = 0;
            this.treeViewGreet.ShowNodeToolTips = true;
            this.treeViewGreet.Size = new System.Drawing.Size(196, 428);
            this.treeViewGreet.TabIndex = 7;
            this.treeViewGreet.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewGreet_NodeMouseDoubleClick);
            // 
            // contextMenuStripTreeview
            // 
            this.contextMenuStripTreeview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyToolStripMenuItem,
            this.AddToolStripMenuItem,
            this.ModifyToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.RefushToolStripMenuItem});
            this.contextMenuStripTreeview.Name = "contextMenuStripTreeview";
            this.contextMenuStripTreeview.Size = new System.Drawing.Size(125, 114);
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.CopyToolStripMenuItem.Text = "复制内容";
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.AddToolStripMenuItem.Text = "新建";
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
            // 
            // ModifyToolStripMenuItem
            // 
            this.ModifyToolStripMenuItem.Name = "ModifyToolStripMenuItem";
            this.ModifyToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ModifyToolStripMenuItem.Text = "修改";
            this.ModifyToolStripMenuItem.Click += new System.EventHandler(this.ModifyToolStripMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // RefushToolStripMenuItem
            // 
            this.RefushToolStripMenuItem.Name = "RefushToolStripMenuItem";
            this.RefushToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.RefushToolStripMenuItem.Text = "刷新";
            this.RefushToolStripMenuItem.Click += new System.EventHandler(this.RefushToolStripMenuItem_Click);
            // 
            // imageListGreet
            // 
            this.imageListGreet.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGreet.ImageStream")));
            this.imageListGreet.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGreet.Images.SetKeyName(0, "folder_16.png");
            this.imageListGreet.Images.SetKeyName(1, "folder_16_1.png");
            // 
            // GreetTreeListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.treeViewGreet);
            this.Name = "GreetTreeListForm";
            this.Size = new System.Drawing.Size(196, 428);
            this.contextMenuStripTreeview.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView treeViewGreet;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTreeview;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
        private System.Windows.Forms.ImageList imageListGreet;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ModifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RefushToolStripMenuItem;
    }
}
