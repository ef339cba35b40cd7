/*
 * A small dialog takes a begin and end date and, on the convert button, rejects spans over 60
 * days. It then runs three CallTelphoneDB steps over the same date strings: searchCallOutError,
 * updateErrTelephone for each record it returns, and finally updateFeeMinutes. The cancel button
 * only closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    public class TurnCallTelphoneSecondsToMinutesForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.DateTimePicker dateTimeEnd;
        private System.Windows.Forms.DateTimePicker dateTimeBegin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonTurn;

        //录音通话呼出时长转分钟数窗口
        public TurnCallTelphoneSecondsToMinutesForm()
        {
            InitializeComponent();
        }

        //取消
        private void buttonEnter_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //把秒转化为分钟数
        private int get_seconds(int seconds)
        {
            // Rounds up to whole minutes: 61 seconds gives 1 with remainder 1, so the result is 2,
            // while 120 seconds gives exactly 2.
            int temp = seconds / 60;
            if ((seconds % 60) > 0)
            {
                temp = temp + 1;
            }
            return temp;
        }

        //转换
        private void buttonTurn_Click(object sender, EventArgs e)
        {
            TimeSpan ts = this.dateTimeEnd.Value - this.dateTimeBegin.Value;

            // Days counts whole days only, so a span of 60 days and a few hours still passes this
            // check.
            if (ts.Days > 60)
            {
                CrmMessageBox.Show("由于录音数据表比较大，选择的时间段不能超过60天", "提醒窗口");
                return;
            }


            CallTelphoneDB db = new CallTelphoneDB();
            // Formatting to "yyyy-MM-dd" drops the time of day, so the database calls see calendar
            // dates only.
            string dateTimeBegin = this.dateTimeBegin.Value.ToString("yyyy-MM-dd");
            string dateTimeEnd = this.dateTimeEnd.Value.ToString("yyyy-MM-dd");
            List<CallTelphoneInfo> list = new List<CallTelphoneInfo>();
            // The list starts empty and is read afterwards, so the results come back through this
            // argument.
            db.searchCallOutError(dateTimeBegin,dateTimeEnd, list);
            foreach(CallTelphoneInfo info in list)
            {
                db.updateErrTelephone(info.tel_id, info.to_telephone, info.from_telephone);
            }

            // Runs after the per-record updates, over the same date range.
            db.updateFeeMinutes(dateTimeBegin, dateTimeEnd,true); 
            CrmMessageBox.Show("更新成功", "提醒窗口");

        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can still be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TurnCallTelphoneSecondsToMinutesForm));
            this.buttonEnter = new System.Windows.Forms.Button();
            this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonTurn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonEnter
            // 
            this.buttonEnter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonEnter.ForeColor = System.Drawing.Color.White;
            this.buttonEnter.Location = new System.Drawing.Point(106, 93);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(75, 23);
            this.buttonEnter.TabIndex = 3;
            this.buttonEnter.Text = "取消";
            this.buttonEnter.UseVisualStyleBackColor = false;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeEnd.Location = new System.Drawing.Point(91, 60);
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
            this.dateTimeEnd.TabIndex = 11;
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.Checked = false;
            this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new System.Drawing.Point(91, 21);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
            this.dateTimeBegin.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "结束时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "通话时间：";
            // 
            // buttonTurn
            // 
            this.buttonTurn.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonTurn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonTurn.ForeColor = System.Drawing.Color.White;
            this.buttonTurn.Location = new System.Drawing.Point(28, 93);
            this.buttonTurn.Name = "buttonTurn";
            this.buttonTurn.Size = new System.Drawing.Size(75, 23);
            this.buttonTurn.TabIndex = 3;
            this.buttonTurn.Text = "转换";
            this.buttonTurn.UseVisualStyleBackColor = false;
            this.buttonTurn.Click += new System.EventHandler(this.buttonTurn_Click);
            // 
            // TurnCallTelphoneSecondsToMinutesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(218, 127);
            this.Controls.Add(this.dateTimeEnd);
            this.Controls.Add(this.dateTimeBegin);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonTurn);
            this.Controls.Add(this.buttonEnter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TurnCallTelphoneSecondsToMinutesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "录音通话呼出时长转分钟数";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
