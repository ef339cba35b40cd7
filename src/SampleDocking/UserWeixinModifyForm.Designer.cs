namespace SampleDocking
{
    partial class UserWeixinModifyForm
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
            this.label_nick_name = new System.Windows.Forms.Label();
            this.textBox_nick_name = new System.Windows.Forms.TextBox();
            this.label_weixin_number = new System.Windows.Forms.Label();
            this.textBox_weixin_number = new System.Windows.Forms.TextBox();
            this.label_login_user = new System.Windows.Forms.Label();
            this.textBox_login_user = new System.Windows.Forms.TextBox();
            this.label_password = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.label_payment_password = new System.Windows.Forms.Label();
            this.textBox_payment_password = new System.Windows.Forms.TextBox();
            this.label_user_id = new System.Windows.Forms.Label();
            this.comboBox_user_id = new System.Windows.Forms.ComboBox();
            this.label_status = new System.Windows.Forms.Label();
            this.comboBox_status = new System.Windows.Forms.ComboBox();
            this.label_bridge_number = new System.Windows.Forms.Label();
            this.textBox_bridge_number = new System.Windows.Forms.TextBox();
            this.label_own_number = new System.Windows.Forms.Label();
            this.textBox_own_number = new System.Windows.Forms.TextBox();
            this.label_mobile_serial = new System.Windows.Forms.Label();
            this.textBox_mobile_serial = new System.Windows.Forms.TextBox();
            this.label_mobile_model = new System.Windows.Forms.Label();
            this.textBox_mobile_model = new System.Windows.Forms.TextBox();
            this.label_weixin_feature = new System.Windows.Forms.Label();
            this.textBox_weixin_feature = new System.Windows.Forms.TextBox();
            this.label_bank_card_info = new System.Windows.Forms.Label();
            this.textBox_bank_card_info = new System.Windows.Forms.TextBox();
            this.label_apply_channel = new System.Windows.Forms.Label();
            this.comboBox_apply_channel = new System.Windows.Forms.ComboBox();
            this.label_apply_user = new System.Windows.Forms.Label();
            this.textBox_apply_user = new System.Windows.Forms.TextBox();
            this.label_notes = new System.Windows.Forms.Label();
            this.textBox_notes = new System.Windows.Forms.TextBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_nick_name
            // 
            this.label_nick_name.Location = new System.Drawing.Point(20, 18);
            this.label_nick_name.Name = "label_nick_name";
            this.label_nick_name.Size = new System.Drawing.Size(90, 12);
            this.label_nick_name.Text = "昵称：";
            this.label_nick_name.AutoSize = true;
            // 
            // textBox_nick_name
            // 
            this.textBox_nick_name.Location = new System.Drawing.Point(120, 15);
            this.textBox_nick_name.Name = "textBox_nick_name";
            this.textBox_nick_name.Size = new System.Drawing.Size(230, 21);
            this.textBox_nick_name.Text = "";
            this.textBox_nick_name.MaxLength = 100;
            // 
            // label_weixin_number
            // 
            this.label_weixin_number.Location = new System.Drawing.Point(20, 46);
            this.label_weixin_number.Name = "label_weixin_number";
            this.label_weixin_number.Size = new System.Drawing.Size(90, 12);
            this.label_weixin_number.Text = "微信号：";
            this.label_weixin_number.AutoSize = true;
            // 
            // textBox_weixin_number
            // 
            this.textBox_weixin_number.Location = new System.Drawing.Point(120, 43);
            this.textBox_weixin_number.Name = "textBox_weixin_number";
            this.textBox_weixin_number.Size = new System.Drawing.Size(230, 21);
            this.textBox_weixin_number.Text = "";
            this.textBox_weixin_number.MaxLength = 60;
            // 
            // label_login_user
            // 
            this.label_login_user.Location = new System.Drawing.Point(20, 74);
            this.label_login_user.Name = "label_login_user";
            this.label_login_user.Size = new System.Drawing.Size(90, 12);
            this.label_login_user.Text = "登录名：";
            this.label_login_user.AutoSize = true;
            // 
            // textBox_login_user
            // 
            this.textBox_login_user.Location = new System.Drawing.Point(120, 71);
            this.textBox_login_user.Name = "textBox_login_user";
            this.textBox_login_user.Size = new System.Drawing.Size(230, 21);
            this.textBox_login_user.Text = "";
            this.textBox_login_user.MaxLength = 60;
            // 
            // label_password
            // 
            this.label_password.Location = new System.Drawing.Point(20, 102);
            this.label_password.Name = "label_password";
            this.label_password.Size = new System.Drawing.Size(90, 12);
            this.label_password.Text = "登录密码：";
            this.label_password.AutoSize = true;
            // 
            // textBox_password
            // 
            this.textBox_password.Location = new System.Drawing.Point(120, 99);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.Size = new System.Drawing.Size(230, 21);
            this.textBox_password.Text = "";
            this.textBox_password.MaxLength = 60;
            // 
            // label_payment_password
            // 
            this.label_payment_password.Location = new System.Drawing.Point(20, 130);
            this.label_payment_password.Name = "label_payment_password";
            this.label_payment_password.Size = new System.Drawing.Size(90, 12);
            this.label_payment_password.Text = "支付密码：";
            this.label_payment_password.AutoSize = true;
            // 
            // textBox_payment_password
            // 
            this.textBox_payment_password.Location = new System.Drawing.Point(120, 127);
            this.textBox_payment_password.Name = "textBox_payment_password";
            this.textBox_payment_password.Size = new System.Drawing.Size(230, 21);
            this.textBox_payment_password.Text = "";
            this.textBox_payment_password.MaxLength = 60;
            // 
            // label_user_id
            // 
            this.label_user_id.Location = new System.Drawing.Point(20, 158);
            this.label_user_id.Name = "label_user_id";
            this.label_user_id.Size = new System.Drawing.Size(90, 12);
            this.label_user_id.Text = "所属员工：";
            this.label_user_id.AutoSize = true;
            // 
            // comboBox_user_id
            // 
            this.comboBox_user_id.Location = new System.Drawing.Point(120, 155);
            this.comboBox_user_id.Name = "comboBox_user_id";
            this.comboBox_user_id.Size = new System.Drawing.Size(230, 20);
            this.comboBox_user_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_status
            // 
            this.label_status.Location = new System.Drawing.Point(20, 186);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(90, 12);
            this.label_status.Text = "状态：";
            this.label_status.AutoSize = true;
            // 
            // comboBox_status
            // 
            this.comboBox_status.Location = new System.Drawing.Point(120, 183);
            this.comboBox_status.Name = "comboBox_status";
            this.comboBox_status.Size = new System.Drawing.Size(230, 20);
            this.comboBox_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_bridge_number
            // 
            this.label_bridge_number.Location = new System.Drawing.Point(20, 214);
            this.label_bridge_number.Name = "label_bridge_number";
            this.label_bridge_number.Size = new System.Drawing.Size(90, 12);
            this.label_bridge_number.Text = "绑定号码：";
            this.label_bridge_number.AutoSize = true;
            // 
            // textBox_bridge_number
            // 
            this.textBox_bridge_number.Location = new System.Drawing.Point(120, 211);
            this.textBox_bridge_number.Name = "textBox_bridge_number";
            this.textBox_bridge_number.Size = new System.Drawing.Size(230, 21);
            this.textBox_bridge_number.Text = "";
            this.textBox_bridge_number.MaxLength = 30;
            // 
            // label_own_number
            // 
            this.label_own_number.Location = new System.Drawing.Point(20, 242);
            this.label_own_number.Name = "label_own_number";
            this.label_own_number.Size = new System.Drawing.Size(90, 12);
            this.label_own_number.Text = "实名号码：";
            this.label_own_number.AutoSize = true;
            // 
            // textBox_own_number
            // 
            this.textBox_own_number.Location = new System.Drawing.Point(120, 239);
            this.textBox_own_number.Name = "textBox_own_number";
            this.textBox_own_number.Size = new System.Drawing.Size(230, 21);
            this.textBox_own_number.Text = "";
            this.textBox_own_number.MaxLength = 30;
            // 
            // label_mobile_serial
            // 
            this.label_mobile_serial.Location = new System.Drawing.Point(20, 270);
            this.label_mobile_serial.Name = "label_mobile_serial";
            this.label_mobile_serial.Size = new System.Drawing.Size(90, 12);
            this.label_mobile_serial.Text = "手机串号：";
            this.label_mobile_serial.AutoSize = true;
            // 
            // textBox_mobile_serial
            // 
            this.textBox_mobile_serial.Location = new System.Drawing.Point(120, 267);
            this.textBox_mobile_serial.Name = "textBox_mobile_serial";
            this.textBox_mobile_serial.Size = new System.Drawing.Size(230, 21);
            this.textBox_mobile_serial.Text = "";
            this.textBox_mobile_serial.MaxLength = 60;
            // 
            // label_mobile_model
            // 
            this.label_mobile_model.Location = new System.Drawing.Point(20, 298);
            this.label_mobile_model.Name = "label_mobile_model";
            this.label_mobile_model.Size = new System.Drawing.Size(90, 12);
            this.label_mobile_model.Text = "手机型号：";
            this.label_mobile_model.AutoSize = true;
            // 
            // textBox_mobile_model
            // 
            this.textBox_mobile_model.Location = new System.Drawing.Point(120, 295);
            this.textBox_mobile_model.Name = "textBox_mobile_model";
            this.textBox_mobile_model.Size = new System.Drawing.Size(230, 21);
            this.textBox_mobile_model.Text = "";
            this.textBox_mobile_model.MaxLength = 60;
            // 
            // label_weixin_feature
            // 
            this.label_weixin_feature.Location = new System.Drawing.Point(20, 326);
            this.label_weixin_feature.Name = "label_weixin_feature";
            this.label_weixin_feature.Size = new System.Drawing.Size(90, 12);
            this.label_weixin_feature.Text = "微信特征：";
            this.label_weixin_feature.AutoSize = true;
            // 
            // textBox_weixin_feature
            // 
            this.textBox_weixin_feature.Location = new System.Drawing.Point(120, 323);
            this.textBox_weixin_feature.Name = "textBox_weixin_feature";
            this.textBox_weixin_feature.Size = new System.Drawing.Size(230, 21);
            this.textBox_weixin_feature.Text = "";
            this.textBox_weixin_feature.MaxLength = 250;
            // 
            // label_bank_card_info
            // 
            this.label_bank_card_info.Location = new System.Drawing.Point(20, 354);
            this.label_bank_card_info.Name = "label_bank_card_info";
            this.label_bank_card_info.Size = new System.Drawing.Size(90, 12);
            this.label_bank_card_info.Text = "银行卡：";
            this.label_bank_card_info.AutoSize = true;
            // 
            // textBox_bank_card_info
            // 
            this.textBox_bank_card_info.Location = new System.Drawing.Point(120, 351);
            this.textBox_bank_card_info.Name = "textBox_bank_card_info";
            this.textBox_bank_card_info.Size = new System.Drawing.Size(230, 21);
            this.textBox_bank_card_info.Text = "";
            this.textBox_bank_card_info.MaxLength = 250;
            // 
            // label_apply_channel
            // 
            this.label_apply_channel.Location = new System.Drawing.Point(20, 382);
            this.label_apply_channel.Name = "label_apply_channel";
            this.label_apply_channel.Size = new System.Drawing.Size(90, 12);
            this.label_apply_channel.Text = "来源：";
            this.label_apply_channel.AutoSize = true;
            // 
            // comboBox_apply_channel
            // 
            this.comboBox_apply_channel.Location = new System.Drawing.Point(120, 379);
            this.comboBox_apply_channel.Name = "comboBox_apply_channel";
            this.comboBox_apply_channel.Size = new System.Drawing.Size(230, 20);
            this.comboBox_apply_channel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_apply_user
            // 
            this.label_apply_user.Location = new System.Drawing.Point(20, 410);
            this.label_apply_user.Name = "label_apply_user";
            this.label_apply_user.Size = new System.Drawing.Size(90, 12);
            this.label_apply_user.Text = "申请人：";
            this.label_apply_user.AutoSize = true;
            // 
            // textBox_apply_user
            // 
            this.textBox_apply_user.Location = new System.Drawing.Point(120, 407);
            this.textBox_apply_user.Name = "textBox_apply_user";
            this.textBox_apply_user.Size = new System.Drawing.Size(230, 21);
            this.textBox_apply_user.Text = "";
            this.textBox_apply_user.MaxLength = 60;
            // 
            // label_notes
            // 
            this.label_notes.Location = new System.Drawing.Point(20, 438);
            this.label_notes.Name = "label_notes";
            this.label_notes.Size = new System.Drawing.Size(90, 12);
            this.label_notes.Text = "备注：";
            this.label_notes.AutoSize = true;
            // 
            // textBox_notes
            // 
            this.textBox_notes.Location = new System.Drawing.Point(120, 435);
            this.textBox_notes.Name = "textBox_notes";
            this.textBox_notes.Size = new System.Drawing.Size(230, 21);
            this.textBox_notes.Text = "";
            this.textBox_notes.MaxLength = 250;
            // 
            // buttonEnter
            // 
            this.buttonEnter.Location = new System.Drawing.Point(80, 473);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(75, 23);
            this.buttonEnter.Text = "确认";
            this.buttonEnter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonEnter.ForeColor = System.Drawing.Color.White;
            this.buttonEnter.UseVisualStyleBackColor = false;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(215, 473);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // UserWeixinModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 513);
            this.Controls.Add(this.label_nick_name);
            this.Controls.Add(this.textBox_nick_name);
            this.Controls.Add(this.label_weixin_number);
            this.Controls.Add(this.textBox_weixin_number);
            this.Controls.Add(this.label_login_user);
            this.Controls.Add(this.textBox_login_user);
            this.Controls.Add(this.label_password);
            this.Controls.Add(this.textBox_password);
            this.Controls.Add(this.label_payment_password);
            this.Controls.Add(this.textBox_payment_password);
            this.Controls.Add(this.label_user_id);
            this.Controls.Add(this.comboBox_user_id);
            this.Controls.Add(this.label_status);
            this.Controls.Add(this.comboBox_status);
            this.Controls.Add(this.label_bridge_number);
            this.Controls.Add(this.textBox_bridge_number);
            this.Controls.Add(this.label_own_number);
            this.Controls.Add(this.textBox_own_number);
            this.Controls.Add(this.label_mobile_serial);
            this.Controls.Add(this.textBox_mobile_serial);
            this.Controls.Add(this.label_mobile_model);
            this.Controls.Add(this.textBox_mobile_model);
            this.Controls.Add(this.label_weixin_feature);
            this.Controls.Add(this.textBox_weixin_feature);
            this.Controls.Add(this.label_bank_card_info);
            this.Controls.Add(this.textBox_bank_card_info);
            this.Controls.Add(this.label_apply_channel);
            this.Controls.Add(this.comboBox_apply_channel);
            this.Controls.Add(this.label_apply_user);
            this.Controls.Add(this.textBox_apply_user);
            this.Controls.Add(this.label_notes);
            this.Controls.Add(this.textBox_notes);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserWeixinModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "员工微信号";
            this.AcceptButton = this.buttonEnter;
            this.CancelButton = this.buttonCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_nick_name;
        private System.Windows.Forms.TextBox textBox_nick_name;
        private System.Windows.Forms.Label label_weixin_number;
        private System.Windows.Forms.TextBox textBox_weixin_number;
        private System.Windows.Forms.Label label_login_user;
        private System.Windows.Forms.TextBox textBox_login_user;
        private System.Windows.Forms.Label label_password;
        private System.Windows.Forms.TextBox textBox_password;
        private System.Windows.Forms.Label label_payment_password;
        private System.Windows.Forms.TextBox textBox_payment_password;
        private System.Windows.Forms.Label label_user_id;
        private System.Windows.Forms.ComboBox comboBox_user_id;
        private System.Windows.Forms.Label label_status;
        private System.Windows.Forms.ComboBox comboBox_status;
        private System.Windows.Forms.Label label_bridge_number;
        private System.Windows.Forms.TextBox textBox_bridge_number;
        private System.Windows.Forms.Label label_own_number;
        private System.Windows.Forms.TextBox textBox_own_number;
        private System.Windows.Forms.Label label_mobile_serial;
        private System.Windows.Forms.TextBox textBox_mobile_serial;
        private System.Windows.Forms.Label label_mobile_model;
        private System.Windows.Forms.TextBox textBox_mobile_model;
        private System.Windows.Forms.Label label_weixin_feature;
        private System.Windows.Forms.TextBox textBox_weixin_feature;
        private System.Windows.Forms.Label label_bank_card_info;
        private System.Windows.Forms.TextBox textBox_bank_card_info;
        private System.Windows.Forms.Label label_apply_channel;
        private System.Windows.Forms.ComboBox comboBox_apply_channel;
        private System.Windows.Forms.Label label_apply_user;
        private System.Windows.Forms.TextBox textBox_apply_user;
        private System.Windows.Forms.Label label_notes;
        private System.Windows.Forms.TextBox textBox_notes;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonCancel;
    }
}
