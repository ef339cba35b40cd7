namespace SampleDocking
{
    partial class CustomerModifyForm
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
            this.label_textBoxCustomerName = new System.Windows.Forms.Label();
            this.textBoxCustomerName = new System.Windows.Forms.TextBox();
            this.label_comboBoxSex = new System.Windows.Forms.Label();
            this.comboBoxSex = new System.Windows.Forms.ComboBox();
            this.label_textBoxTelephone = new System.Windows.Forms.Label();
            this.textBoxTelephone = new System.Windows.Forms.TextBox();
            this.label_textBoxSecondTele = new System.Windows.Forms.Label();
            this.textBoxSecondTele = new System.Windows.Forms.TextBox();
            this.label_textBoxThirdTele = new System.Windows.Forms.Label();
            this.textBoxThirdTele = new System.Windows.Forms.TextBox();
            this.label_textBoxIdCard = new System.Windows.Forms.Label();
            this.textBoxIdCard = new System.Windows.Forms.TextBox();
            this.label_comboBoxProvince = new System.Windows.Forms.Label();
            this.comboBoxProvince = new System.Windows.Forms.ComboBox();
            this.label_comboBoxCity = new System.Windows.Forms.Label();
            this.comboBoxCity = new System.Windows.Forms.ComboBox();
            this.label_textBoxAddr = new System.Windows.Forms.Label();
            this.textBoxAddr = new System.Windows.Forms.TextBox();
            this.label_textBoxEmail = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.label_textBoxQQ = new System.Windows.Forms.Label();
            this.textBoxQQ = new System.Windows.Forms.TextBox();
            this.label_textBoxWeixin = new System.Windows.Forms.Label();
            this.textBoxWeixin = new System.Windows.Forms.TextBox();
            this.label_comboBoxStatus = new System.Windows.Forms.Label();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.label_comboBoxProperty = new System.Windows.Forms.Label();
            this.comboBoxProperty = new System.Windows.Forms.ComboBox();
            this.label_comboBoxChildProperty = new System.Windows.Forms.Label();
            this.comboBoxChildProperty = new System.Windows.Forms.ComboBox();
            this.label_comboBoxSource = new System.Windows.Forms.Label();
            this.comboBoxSource = new System.Windows.Forms.ComboBox();
            this.label_comboBoxChildSource = new System.Windows.Forms.Label();
            this.comboBoxChildSource = new System.Windows.Forms.ComboBox();
            this.label_richTextBoxContent = new System.Windows.Forms.Label();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonCanel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_textBoxCustomerName
            // 
            this.label_textBoxCustomerName.AutoSize = true;
            this.label_textBoxCustomerName.Location = new System.Drawing.Point(10, 18);
            this.label_textBoxCustomerName.Name = "label_textBoxCustomerName";
            this.label_textBoxCustomerName.Size = new System.Drawing.Size(65, 12);
            this.label_textBoxCustomerName.Text = "客户名：";
            // 
            // textBoxCustomerName
            // 
            this.textBoxCustomerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxCustomerName.Location = new System.Drawing.Point(75, 15);
            this.textBoxCustomerName.Name = "textBoxCustomerName";
            this.textBoxCustomerName.Size = new System.Drawing.Size(180, 21);
            this.textBoxCustomerName.TabIndex = 0;
            this.textBoxCustomerName.MaxLength = 50;
            // 
            // label_comboBoxSex
            // 
            this.label_comboBoxSex.AutoSize = true;
            this.label_comboBoxSex.Location = new System.Drawing.Point(290, 18);
            this.label_comboBoxSex.Name = "label_comboBoxSex";
            this.label_comboBoxSex.Size = new System.Drawing.Size(65, 12);
            this.label_comboBoxSex.Text = "性别：";
            // 
            // comboBoxSex
            // 
            this.comboBoxSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSex.FormattingEnabled = true;
            this.comboBoxSex.Location = new System.Drawing.Point(355, 15);
            this.comboBoxSex.Name = "comboBoxSex";
            this.comboBoxSex.Size = new System.Drawing.Size(180, 20);
            this.comboBoxSex.TabIndex = 1;
            // 
            // label_textBoxTelephone
            // 
            this.label_textBoxTelephone.AutoSize = true;
            this.label_textBoxTelephone.Location = new System.Drawing.Point(10, 48);
            this.label_textBoxTelephone.Name = "label_textBoxTelephone";
            this.label_textBoxTelephone.Size = new System.Drawing.Size(65, 12);
            this.label_textBoxTelephone.Text = "电话：";
            // 
            // textBoxTelephone
            // 
            this.textBoxTelephone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTelephone.Location = new System.Drawing.Point(75, 45);
            this.textBoxTelephone.Name = "textBoxTelephone";
            this.textBoxTelephone.Size = new System.Drawing.Size(180, 21);
            this.textBoxTelephone.TabIndex = 2;
            this.textBoxTelephone.MaxLength = 30;
            // 
            // label_textBoxSecondTele
            // 
            this.label_textBoxSecondTele.AutoSize = true;
            this.label_textBoxSecondTele.Location = new System.Drawing.Point(290, 48);
            this.label_textBoxSecondTele.Name = "label_textBoxSecondTele";
            this.label_textBoxSecondTele.Size = new System.Drawing.Size(65, 12);
            this.label_textBoxSecondTele.Text = "电话2：";
            // 
            // textBoxSecondTele
            // 
            this.textBoxSecondTele.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxSecondTele.Location = new System.Drawing.Point(355, 45);
            this.textBoxSecondTele.Name = "textBoxSecondTele";
            this.textBoxSecondTele.Size = new System.Drawing.Size(180, 21);
            this.textBoxSecondTele.TabIndex = 3;
            this.textBoxSecondTele.MaxLength = 30;
            // 
            // label_textBoxThirdTele
            // 
            this.label_textBoxThirdTele.AutoSize = true;
            this.label_textBoxThirdTele.Location = new System.Drawing.Point(10, 78);
            this.label_textBoxThirdTele.Name = "label_textBoxThirdTele";
            this.label_textBoxThirdTele.Size = new System.Drawing.Size(65, 12);
            this.label_textBoxThirdTele.Text = "电话3：";
            // 
            // textBoxThirdTele
            // 
            this.textBoxThirdTele.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxThirdTele.Location = new System.Drawing.Point(75, 75);
            this.textBoxThirdTele.Name = "textBoxThirdTele";
            this.textBoxThirdTele.Size = new System.Drawing.Size(180, 21);
            this.textBoxThirdTele.TabIndex = 4;
            this.textBoxThirdTele.MaxLength = 30;
            // 
            // label_textBoxIdCard
            // 
            this.label_textBoxIdCard.AutoSize = true;
            this.label_textBoxIdCard.Location = new System.Drawing.Point(290, 78);
            this.label_textBoxIdCard.Name = "label_textBoxIdCard";
            this.label_textBoxIdCard.Size = new System.Drawing.Size(65, 12);
            this.label_textBoxIdCard.Text = "身份证号：";
            // 
            // textBoxIdCard
            // 
            this.textBoxIdCard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxIdCard.Location = new System.Drawing.Point(355, 75);
            this.textBoxIdCard.Name = "textBoxIdCard";
            this.textBoxIdCard.Size = new System.Drawing.Size(180, 21);
            this.textBoxIdCard.TabIndex = 5;
            this.textBoxIdCard.MaxLength = 30;
            // 
            // label_comboBoxProvince
            // 
            this.label_comboBoxProvince.AutoSize = true;
            this.label_comboBoxProvince.Location = new System.Drawing.Point(10, 108);
            this.label_comboBoxProvince.Name = "label_comboBoxProvince";
            this.label_comboBoxProvince.Size = new System.Drawing.Size(65, 12);
            this.label_comboBoxProvince.Text = "省份：";
            // 
            // comboBoxProvince
            // 
            this.comboBoxProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProvince.FormattingEnabled = true;
            this.comboBoxProvince.Location = new System.Drawing.Point(75, 105);
            this.comboBoxProvince.Name = "comboBoxProvince";
            this.comboBoxProvince.Size = new System.Drawing.Size(180, 20);
            this.comboBoxProvince.TabIndex = 6;
            this.comboBoxProvince.SelectedIndexChanged += new System.EventHandler(this.comboBoxProvince_SelectedIndexChanged);
            // 
            // label_comboBoxCity
            // 
            this.label_comboBoxCity.AutoSize = true;
            this.label_comboBoxCity.Location = new System.Drawing.Point(290, 108);
            this.label_comboBoxCity.Name = "label_comboBoxCity";
            this.label_comboBoxCity.Size = new System.Drawing.Size(65, 12);
            this.label_comboBoxCity.Text = "城市：";
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCity.FormattingEnabled = true;
            this.comboBoxCity.Location = new System.Drawing.Point(355, 105);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new System.Drawing.Size(180, 20);
            this.comboBoxCity.TabIndex = 7;
            // 
            // label_textBoxAddr
            // 
            this.label_textBoxAddr.AutoSize = true;
            this.label_textBoxAddr.Location = new System.Drawing.Point(10, 138);
            this.label_textBoxAddr.Name = "label_textBoxAddr";
            this.label_textBoxAddr.Size = new System.Drawing.Size(65, 12);
            this.label_textBoxAddr.Text = "地址：";
            // 
            // textBoxAddr
            // 
            this.textBoxAddr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxAddr.Location = new System.Drawing.Point(75, 135);
            this.textBoxAddr.Name = "textBoxAddr";
            this.textBoxAddr.Size = new System.Drawing.Size(460, 21);
            this.textBoxAddr.TabIndex = 8;
            this.textBoxAddr.MaxLength = 200;
            // 
            // label_textBoxEmail
            // 
            this.label_textBoxEmail.AutoSize = true;
            this.label_textBoxEmail.Location = new System.Drawing.Point(10, 168);
            this.label_textBoxEmail.Name = "label_textBoxEmail";
            this.label_textBoxEmail.Size = new System.Drawing.Size(65, 12);
            this.label_textBoxEmail.Text = "Email：";
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxEmail.Location = new System.Drawing.Point(75, 165);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(180, 21);
            this.textBoxEmail.TabIndex = 9;
            this.textBoxEmail.MaxLength = 100;
            // 
            // label_textBoxQQ
            // 
            this.label_textBoxQQ.AutoSize = true;
            this.label_textBoxQQ.Location = new System.Drawing.Point(290, 168);
            this.label_textBoxQQ.Name = "label_textBoxQQ";
            this.label_textBoxQQ.Size = new System.Drawing.Size(65, 12);
            this.label_textBoxQQ.Text = "QQ：";
            // 
            // textBoxQQ
            // 
            this.textBoxQQ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxQQ.Location = new System.Drawing.Point(355, 165);
            this.textBoxQQ.Name = "textBoxQQ";
            this.textBoxQQ.Size = new System.Drawing.Size(180, 21);
            this.textBoxQQ.TabIndex = 10;
            this.textBoxQQ.MaxLength = 30;
            // 
            // label_textBoxWeixin
            // 
            this.label_textBoxWeixin.AutoSize = true;
            this.label_textBoxWeixin.Location = new System.Drawing.Point(10, 198);
            this.label_textBoxWeixin.Name = "label_textBoxWeixin";
            this.label_textBoxWeixin.Size = new System.Drawing.Size(65, 12);
            this.label_textBoxWeixin.Text = "微信：";
            // 
            // textBoxWeixin
            // 
            this.textBoxWeixin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxWeixin.Location = new System.Drawing.Point(75, 195);
            this.textBoxWeixin.Name = "textBoxWeixin";
            this.textBoxWeixin.Size = new System.Drawing.Size(180, 21);
            this.textBoxWeixin.TabIndex = 11;
            this.textBoxWeixin.MaxLength = 60;
            // 
            // label_comboBoxStatus
            // 
            this.label_comboBoxStatus.AutoSize = true;
            this.label_comboBoxStatus.Location = new System.Drawing.Point(290, 198);
            this.label_comboBoxStatus.Name = "label_comboBoxStatus";
            this.label_comboBoxStatus.Size = new System.Drawing.Size(65, 12);
            this.label_comboBoxStatus.Text = "状态：";
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(355, 195);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(180, 20);
            this.comboBoxStatus.TabIndex = 12;
            // 
            // label_comboBoxProperty
            // 
            this.label_comboBoxProperty.AutoSize = true;
            this.label_comboBoxProperty.Location = new System.Drawing.Point(10, 228);
            this.label_comboBoxProperty.Name = "label_comboBoxProperty";
            this.label_comboBoxProperty.Size = new System.Drawing.Size(65, 12);
            this.label_comboBoxProperty.Text = "分类：";
            // 
            // comboBoxProperty
            // 
            this.comboBoxProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProperty.FormattingEnabled = true;
            this.comboBoxProperty.Location = new System.Drawing.Point(75, 225);
            this.comboBoxProperty.Name = "comboBoxProperty";
            this.comboBoxProperty.Size = new System.Drawing.Size(180, 20);
            this.comboBoxProperty.TabIndex = 13;
            this.comboBoxProperty.SelectedIndexChanged += new System.EventHandler(this.comboBoxProperty_SelectedIndexChanged);
            // 
            // label_comboBoxChildProperty
            // 
            this.label_comboBoxChildProperty.AutoSize = true;
            this.label_comboBoxChildProperty.Location = new System.Drawing.Point(290, 228);
            this.label_comboBoxChildProperty.Name = "label_comboBoxChildProperty";
            this.label_comboBoxChildProperty.Size = new System.Drawing.Size(65, 12);
            this.label_comboBoxChildProperty.Text = "子分类：";
            // 
            // comboBoxChildProperty
            // 
            this.comboBoxChildProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChildProperty.FormattingEnabled = true;
            this.comboBoxChildProperty.Location = new System.Drawing.Point(355, 225);
            this.comboBoxChildProperty.Name = "comboBoxChildProperty";
            this.comboBoxChildProperty.Size = new System.Drawing.Size(180, 20);
            this.comboBoxChildProperty.TabIndex = 14;
            // 
            // label_comboBoxSource
            // 
            this.label_comboBoxSource.AutoSize = true;
            this.label_comboBoxSource.Location = new System.Drawing.Point(10, 258);
            this.label_comboBoxSource.Name = "label_comboBoxSource";
            this.label_comboBoxSource.Size = new System.Drawing.Size(65, 12);
            this.label_comboBoxSource.Text = "来源：";
            // 
            // comboBoxSource
            // 
            this.comboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSource.FormattingEnabled = true;
            this.comboBoxSource.Location = new System.Drawing.Point(75, 255);
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Size = new System.Drawing.Size(180, 20);
            this.comboBoxSource.TabIndex = 15;
            this.comboBoxSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxSource_SelectedIndexChanged);
            // 
            // label_comboBoxChildSource
            // 
            this.label_comboBoxChildSource.AutoSize = true;
            this.label_comboBoxChildSource.Location = new System.Drawing.Point(290, 258);
            this.label_comboBoxChildSource.Name = "label_comboBoxChildSource";
            this.label_comboBoxChildSource.Size = new System.Drawing.Size(65, 12);
            this.label_comboBoxChildSource.Text = "子来源：";
            // 
            // comboBoxChildSource
            // 
            this.comboBoxChildSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChildSource.FormattingEnabled = true;
            this.comboBoxChildSource.Location = new System.Drawing.Point(355, 255);
            this.comboBoxChildSource.Name = "comboBoxChildSource";
            this.comboBoxChildSource.Size = new System.Drawing.Size(180, 20);
            this.comboBoxChildSource.TabIndex = 16;
            // 
            // label_richTextBoxContent
            // 
            this.label_richTextBoxContent.AutoSize = true;
            this.label_richTextBoxContent.Location = new System.Drawing.Point(10, 288);
            this.label_richTextBoxContent.Name = "label_richTextBoxContent";
            this.label_richTextBoxContent.Size = new System.Drawing.Size(65, 12);
            this.label_richTextBoxContent.Text = "备注：";
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new System.Drawing.Point(75, 285);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.Size = new System.Drawing.Size(460, 80);
            this.richTextBoxContent.TabIndex = 17;
            this.richTextBoxContent.Text = "";
            this.richTextBoxContent.MaxLength = 2000;
            // 
            // buttonEnter
            // 
            this.buttonEnter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonEnter.ForeColor = System.Drawing.Color.White;
            this.buttonEnter.UseVisualStyleBackColor = false;
            this.buttonEnter.Location = new System.Drawing.Point(180, 380);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(75, 23);
            this.buttonEnter.TabIndex = 18;
            this.buttonEnter.Text = "确认";
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonCanel
            // 
            this.buttonCanel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCanel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCanel.ForeColor = System.Drawing.Color.White;
            this.buttonCanel.UseVisualStyleBackColor = false;
            this.buttonCanel.Location = new System.Drawing.Point(320, 380);
            this.buttonCanel.Name = "buttonCanel";
            this.buttonCanel.Size = new System.Drawing.Size(75, 23);
            this.buttonCanel.TabIndex = 19;
            this.buttonCanel.Text = "取消";
            this.buttonCanel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCanel.Click += new System.EventHandler(this.buttonCanel_Click);
            // 
            // CustomerModifyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCanel;
            this.ClientSize = new System.Drawing.Size(558, 418);
            this.Controls.Add(this.label_textBoxCustomerName);
            this.Controls.Add(this.textBoxCustomerName);
            this.Controls.Add(this.label_comboBoxSex);
            this.Controls.Add(this.comboBoxSex);
            this.Controls.Add(this.label_textBoxTelephone);
            this.Controls.Add(this.textBoxTelephone);
            this.Controls.Add(this.label_textBoxSecondTele);
            this.Controls.Add(this.textBoxSecondTele);
            this.Controls.Add(this.label_textBoxThirdTele);
            this.Controls.Add(this.textBoxThirdTele);
            this.Controls.Add(this.label_textBoxIdCard);
            this.Controls.Add(this.textBoxIdCard);
            this.Controls.Add(this.label_comboBoxProvince);
            this.Controls.Add(this.comboBoxProvince);
            this.Controls.Add(this.label_comboBoxCity);
            this.Controls.Add(this.comboBoxCity);
            this.Controls.Add(this.label_textBoxAddr);
            this.Controls.Add(this.textBoxAddr);
            this.Controls.Add(this.label_textBoxEmail);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.label_textBoxQQ);
            this.Controls.Add(this.textBoxQQ);
            this.Controls.Add(this.label_textBoxWeixin);
            this.Controls.Add(this.textBoxWeixin);
            this.Controls.Add(this.label_comboBoxStatus);
            this.Controls.Add(this.comboBoxStatus);
            this.Controls.Add(this.label_comboBoxProperty);
            this.Controls.Add(this.comboBoxProperty);
            this.Controls.Add(this.label_comboBoxChildProperty);
            this.Controls.Add(this.comboBoxChildProperty);
            this.Controls.Add(this.label_comboBoxSource);
            this.Controls.Add(this.comboBoxSource);
            this.Controls.Add(this.label_comboBoxChildSource);
            this.Controls.Add(this.comboBoxChildSource);
            this.Controls.Add(this.label_richTextBoxContent);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.buttonCanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
            this.Text = "客户资料";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_textBoxCustomerName;
        private System.Windows.Forms.TextBox textBoxCustomerName;
        private System.Windows.Forms.Label label_comboBoxSex;
        private System.Windows.Forms.ComboBox comboBoxSex;
        private System.Windows.Forms.Label label_textBoxTelephone;
        private System.Windows.Forms.TextBox textBoxTelephone;
        private System.Windows.Forms.Label label_textBoxSecondTele;
        private System.Windows.Forms.TextBox textBoxSecondTele;
        private System.Windows.Forms.Label label_textBoxThirdTele;
        private System.Windows.Forms.TextBox textBoxThirdTele;
        private System.Windows.Forms.Label label_textBoxIdCard;
        private System.Windows.Forms.TextBox textBoxIdCard;
        private System.Windows.Forms.Label label_comboBoxProvince;
        private System.Windows.Forms.ComboBox comboBoxProvince;
        private System.Windows.Forms.Label label_comboBoxCity;
        private System.Windows.Forms.ComboBox comboBoxCity;
        private System.Windows.Forms.Label label_textBoxAddr;
        private System.Windows.Forms.TextBox textBoxAddr;
        private System.Windows.Forms.Label label_textBoxEmail;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label label_textBoxQQ;
        private System.Windows.Forms.TextBox textBoxQQ;
        private System.Windows.Forms.Label label_textBoxWeixin;
        private System.Windows.Forms.TextBox textBoxWeixin;
        private System.Windows.Forms.Label label_comboBoxStatus;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.Label label_comboBoxProperty;
        private System.Windows.Forms.ComboBox comboBoxProperty;
        private System.Windows.Forms.Label label_comboBoxChildProperty;
        private System.Windows.Forms.ComboBox comboBoxChildProperty;
        private System.Windows.Forms.Label label_comboBoxSource;
        private System.Windows.Forms.ComboBox comboBoxSource;
        private System.Windows.Forms.Label label_comboBoxChildSource;
        private System.Windows.Forms.ComboBox comboBoxChildSource;
        private System.Windows.Forms.Label label_richTextBoxContent;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonCanel;
    }
}
