namespace SampleDocking
{
    partial class StopWordModifyForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.labelBackWord = new System.Windows.Forms.Label();
            this.textBoxBackWord = new System.Windows.Forms.TextBox();
            this.labelWhiteWord = new System.Windows.Forms.Label();
            this.textBoxWhiteWord = new System.Windows.Forms.TextBox();
            this.labelSplitGroup = new System.Windows.Forms.Label();
            this.comboBoxSplitGroup = new System.Windows.Forms.ComboBox();
            this.labelMethod = new System.Windows.Forms.Label();
            this.comboBoxMethod = new System.Windows.Forms.ComboBox();
            this.labelAlertText = new System.Windows.Forms.Label();
            this.textBoxAlertText = new System.Windows.Forms.TextBox();
            this.labelSortIndex = new System.Windows.Forms.Label();
            this.textBoxSortIndex = new System.Windows.Forms.TextBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(12, 19);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "规则描述：";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(90, 15);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(300, 21);
            this.textBoxTitle.TabIndex = 0;
            // 
            // labelBackWord
            // 
            this.labelBackWord.AutoSize = true;
            this.labelBackWord.Location = new System.Drawing.Point(12, 51);
            this.labelBackWord.Name = "labelBackWord";
            this.labelBackWord.Text = "过滤词：";
            // 
            // textBoxBackWord
            // 
            this.textBoxBackWord.Location = new System.Drawing.Point(90, 47);
            this.textBoxBackWord.Name = "textBoxBackWord";
            this.textBoxBackWord.Size = new System.Drawing.Size(300, 21);
            this.textBoxBackWord.TabIndex = 1;
            // 
            // labelWhiteWord
            // 
            this.labelWhiteWord.AutoSize = true;
            this.labelWhiteWord.Location = new System.Drawing.Point(12, 83);
            this.labelWhiteWord.Name = "labelWhiteWord";
            this.labelWhiteWord.Text = "白名单词：";
            // 
            // textBoxWhiteWord
            // 
            this.textBoxWhiteWord.Location = new System.Drawing.Point(90, 79);
            this.textBoxWhiteWord.Name = "textBoxWhiteWord";
            this.textBoxWhiteWord.Size = new System.Drawing.Size(300, 21);
            this.textBoxWhiteWord.TabIndex = 2;
            // 
            // labelSplitGroup
            // 
            this.labelSplitGroup.AutoSize = true;
            this.labelSplitGroup.Location = new System.Drawing.Point(12, 115);
            this.labelSplitGroup.Name = "labelSplitGroup";
            this.labelSplitGroup.Text = "分组：";
            // 
            // comboBoxSplitGroup
            // 
            this.comboBoxSplitGroup.Location = new System.Drawing.Point(90, 111);
            this.comboBoxSplitGroup.Name = "comboBoxSplitGroup";
            this.comboBoxSplitGroup.Size = new System.Drawing.Size(300, 21);
            this.comboBoxSplitGroup.TabIndex = 3;
            this.comboBoxSplitGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // labelMethod
            // 
            this.labelMethod.AutoSize = true;
            this.labelMethod.Location = new System.Drawing.Point(12, 147);
            this.labelMethod.Name = "labelMethod";
            this.labelMethod.Text = "处理方法：";
            // 
            // comboBoxMethod
            // 
            this.comboBoxMethod.Location = new System.Drawing.Point(90, 143);
            this.comboBoxMethod.Name = "comboBoxMethod";
            this.comboBoxMethod.Size = new System.Drawing.Size(300, 21);
            this.comboBoxMethod.TabIndex = 4;
            this.comboBoxMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // labelAlertText
            // 
            this.labelAlertText.AutoSize = true;
            this.labelAlertText.Location = new System.Drawing.Point(12, 179);
            this.labelAlertText.Name = "labelAlertText";
            this.labelAlertText.Text = "提示内容：";
            // 
            // textBoxAlertText
            // 
            this.textBoxAlertText.Location = new System.Drawing.Point(90, 175);
            this.textBoxAlertText.Name = "textBoxAlertText";
            this.textBoxAlertText.Size = new System.Drawing.Size(300, 21);
            this.textBoxAlertText.TabIndex = 5;
            // 
            // labelSortIndex
            // 
            this.labelSortIndex.AutoSize = true;
            this.labelSortIndex.Location = new System.Drawing.Point(12, 211);
            this.labelSortIndex.Name = "labelSortIndex";
            this.labelSortIndex.Text = "排序：";
            // 
            // textBoxSortIndex
            // 
            this.textBoxSortIndex.Location = new System.Drawing.Point(90, 207);
            this.textBoxSortIndex.Name = "textBoxSortIndex";
            this.textBoxSortIndex.Size = new System.Drawing.Size(300, 21);
            this.textBoxSortIndex.TabIndex = 6;
            // 
            // buttonEnter
            // 
            this.buttonEnter.Location = new System.Drawing.Point(234, 244);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(75, 23);
            this.buttonEnter.TabIndex = 10;
            this.buttonEnter.Text = "确定";
            this.buttonEnter.UseVisualStyleBackColor = true;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(315, 244);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // StopWordModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 279);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.labelBackWord);
            this.Controls.Add(this.textBoxBackWord);
            this.Controls.Add(this.labelWhiteWord);
            this.Controls.Add(this.textBoxWhiteWord);
            this.Controls.Add(this.labelSplitGroup);
            this.Controls.Add(this.comboBoxSplitGroup);
            this.Controls.Add(this.labelMethod);
            this.Controls.Add(this.comboBoxMethod);
            this.Controls.Add(this.labelAlertText);
            this.Controls.Add(this.textBoxAlertText);
            this.Controls.Add(this.labelSortIndex);
            this.Controls.Add(this.textBoxSortIndex);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StopWordModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过滤词";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label labelBackWord;
        private System.Windows.Forms.TextBox textBoxBackWord;
        private System.Windows.Forms.Label labelWhiteWord;
        private System.Windows.Forms.TextBox textBoxWhiteWord;
        private System.Windows.Forms.Label labelSplitGroup;
        private System.Windows.Forms.ComboBox comboBoxSplitGroup;
        private System.Windows.Forms.Label labelMethod;
        private System.Windows.Forms.ComboBox comboBoxMethod;
        private System.Windows.Forms.Label labelAlertText;
        private System.Windows.Forms.TextBox textBoxAlertText;
        private System.Windows.Forms.Label labelSortIndex;
        private System.Windows.Forms.TextBox textBoxSortIndex;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonCancel;
    }
}
