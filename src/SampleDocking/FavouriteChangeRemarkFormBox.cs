using System;
using System.Drawing;
using System.Windows.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 修改收藏的备注：可以选用用过的备注或输入新的，确定后交给FavoritesListForm.changeRemark
    /// </summary>
    public class FavouriteChangeRemarkFormBox : Form
    {
        private Label labelRemark;
        private ComboBox comboBoxRemark;
        private Button buttonOk;
        private Button buttonCancel;

        private string mMsgId = "";
        private int mUserId = 0;
        private int mKey = -1;
        private FavoritesListForm mForm = null;

        public FavouriteChangeRemarkFormBox()
        {
            InitializeComponent();
        }

        public void setInfo(string msgId, int userId)
        {
            mMsgId = msgId;
            mUserId = userId;
        }

        /// <summary>
        /// flags为收藏页的备注下拉项，第一项“-- 全部 --”不列出
        /// </summary>
        public void ShowRemarkBox(FavoritesListForm form, string msgId, int key, string[] flags)
        {
            mForm = form;
            mMsgId = msgId;
            mKey = key;
            comboBoxRemark.Items.Clear();
            for (int i = 1; flags != null && i < flags.Length; i++)
                comboBoxRemark.Items.Add(flags[i]);
            comboBoxRemark.Text = "";
            this.ShowDialog(form);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (mForm != null)
                mForm.changeRemark(comboBoxRemark.Text.Trim(), mMsgId, mKey);
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.labelRemark = new Label();
            this.comboBoxRemark = new ComboBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelRemark
            // 
            this.labelRemark.AutoSize = true;
            this.labelRemark.Location = new Point(12, 16);
            this.labelRemark.Name = "labelRemark";
            this.labelRemark.Text = "备注：";
            // 
            // comboBoxRemark
            // 
            this.comboBoxRemark.Location = new Point(56, 12);
            this.comboBoxRemark.Name = "comboBoxRemark";
            this.comboBoxRemark.Size = new Size(180, 20);
            this.comboBoxRemark.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonOk.FlatStyle = FlatStyle.Popup;
            this.buttonOk.ForeColor = Color.White;
            this.buttonOk.Location = new Point(80, 48);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "确定";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = FlatStyle.Popup;
            this.buttonCancel.ForeColor = Color.White;
            this.buttonCancel.Location = new Point(161, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // FavouriteChangeRemarkFormBox
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(250, 84);
            this.Controls.Add(this.labelRemark);
            this.Controls.Add(this.comboBoxRemark);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FavouriteChangeRemarkFormBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改备注";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
