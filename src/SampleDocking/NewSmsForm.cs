/*
 * Shows a topmost pop-up that gathers incoming message notices into a newest-first list and lets
 * the user page through them, reply, open details or request an attachment download. add() puts
 * each notice at the front, resets the cursor p to it and renders it through show(), which fills
 * in missing content from the database the first time an entry is shown. The handlers share list
 * and p under mutex_. Replying and requesting a download both close the form afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;
using System.Threading;
using System.Net.Sockets;

namespace SampleDocking
{
    public class NewSmsForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Set when the download request is sent and not reset anywhere in this form, so each
        /// instance requests at most one download.
        /// </summary>
        private bool file_is_download = false;
        private List<SmsInfo> list = new List<SmsInfo>();
        private CommonDataCache cache = CommonDataCache.getInstance();
        private object mutex_ = new object();
        /// <summary>
        /// Index into list of the entry on screen; 0 is the newest because add inserts at the
        /// front.
        /// </summary>
        private int p = 0;
        /// <summary>
        /// Copied from the displayed entry in show(); only decides whether the order link is
        /// visible.
        /// </summary>
        private int current_order_id = 0;

        private System.ComponentModel.IContainer components = null;
        private Label labelFROM_USER_ID;
        private RichTextBox richTextBoxContent;
        private Button buttonReturn;
        private LinkLabel linkLabelAttatch;
        private Label labelTotalCount;
        private LinkLabel linkOpen;
        private LinkLabel linkLabelSetIsRead;
        private PictureBox pictureBoxLeft;
        private PictureBox pictureBoxRight;
        private LinkLabel linkLabelOrderId;

        public NewSmsForm()
        {
            InitializeComponent();
        }

        public void add(SmsInfo info)
        {
            // The insert, the cursor reset and the render all happen under one lock so list and p
            // change together.
            Monitor.Enter(mutex_);
            list.Insert(0, info);
            p = 0;
            show();
            Monitor.Exit(mutex_);
            // The sound plays after the lock is released, and only if the wav file exists under
            // the current directory's misc folder.
            if (System.IO.File.Exists(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav"))
            {
                System.Media.SoundPlayer snd = new System.Media.SoundPlayer(RunContext.getInstance().CurrentDirectory + "\\misc\\msg.wav");
                snd.Play();
            }
        }

        private void show()
        {
            // With an empty list or p out of range, nothing is redrawn and the previous text
            // stays.
            if (list.Count > 0 && p < list.Count)
            {
                if (list[p].sms_id == 0 || Tools.isNull(list[p].content))
                {// ID为0表示是通常短信通知，不包含完整短信内容，需要再次提取。
                    // Fetches the full record by bill_sn and writes its fields back into the list
                    // entry, so later visits skip this query once the entry has a nonzero id and
                    // content.
                    SmsDB db = new SmsDB();
                    SmsInfo info1 = new SmsInfo();
                    db.get(list[p].bill_sn, info1);
                    list[p].content = Tools.removeHtml(info1.content);
                    // Without the telephone privilege, the masked text built in sb replaces the
                    // content, but only when at least one number was found.
                    if (!RunContext.getInstance().has_list_view_telephone_priv)
                    {
                        StringBuilder sb = new StringBuilder();
                        List<string> teles = Tools.foundTelephoneAndTele(list[p].content, sb);
                        if (teles.Count >= 1)
                        {
                            list[p].content = sb.ToString();
                        }
                    }
                    list[p].sms_id = info1.sms_id;
                    list[p].pdate = info1.pdate;
                    list[p].send_user = cache.getUserRealName(list[p].from_user_id);
                    list[p].order_id = info1.order_id;
                }

                labelFROM_USER_ID.Text = list[p].send_user + "[" + list[p].pdate + "]";
                richTextBoxContent.Text = list[p].content;
                if (!Tools.isNull(list[p].org_file_name))
                {
                    linkLabelAttatch.Visible = true;
                    linkLabelAttatch.Text = "附件:" + list[p].org_file_name;
                }
                else
                {
                    linkLabelAttatch.Visible = false;
                }
                current_order_id = list[p].order_id;
                if (current_order_id > 0)
                    linkLabelOrderId.Visible = true;
                else
                    linkLabelOrderId.Visible = false;
                // Example: with p = 0 and three entries, the label reads 第1条/共3条.
                labelTotalCount.Text = "第" + (p + 1) + "条/" + "共" + list.Count + "条";
            }
        }

        private void buttonReturn_Click(object sender, EventArgs e)
        {
            Monitor.Enter(mutex_);
            // The form is hidden while the modal reply dialog is open and is closed after it
            // returns; the reply goes to the sender of the current entry.
            this.Visible = false;
            SmsModifyForm smsModifyForm = new SmsModifyForm(list[p].from_user_id);
            smsModifyForm.Text = "回复短信";
            // 确定模式
            smsModifyForm.ShowDialog();
            Monitor.Exit(mutex_);
            Close();
        }

        private void linkLabelAttatch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (file_is_download)
            {
                CrmMessageBox.Show("文件已在下载过程中，或已下载完成，请勿重新下载", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (list.Count == 0)
                return;
            Monitor.Enter(mutex_);
            file_is_download = true;
            SmsInfo sms_info = list[p];
            EventHead eh = new EventHead();
            eh.command_id = CrmEvent.FILE_DOWNLOAD_EVENT;
            eh.version_id = 1;
            eh.need_response = (byte)1;

            // Body layout is an int total length followed by the file name and the attach value,
            // each counted as an int plus its UTF-8 bytes. Example: a 5-byte name and a 10-byte
            // attach give size1 = 4+5+4+10 = 23 and body_size = 27.
            int size1 = sizeof(int) + System.Text.Encoding.UTF8.GetBytes(sms_info.org_file_name).Length;
            size1 += sizeof(int) + System.Text.Encoding.UTF8.GetBytes(sms_info.attach).Length;

            eh.body_size = (uint)(sizeof(int) + size1);
            MessageBlock block_ = new MessageBlock(eh.body_size);
            block_.add(size1);
            block_.addUtf8(sms_info.org_file_name);
            block_.addUtf8(sms_info.attach);
            Socket client = RunContext.getInstance().client;
            try
            {
                // The header is sent as 20 bytes; on any send exception the client reconnects and
                // the form still closes.
                NetTools.send(client, eh.toBytes(), 20);
                NetTools.send(client, block_.toBytes(), (int)eh.body_size);
            }
            catch (Exception)
            {
                RunContext.getInstance().reconnect();
            }
            Monitor.Exit(mutex_);
            Close();
        }

        /// <summary>
        /// 使用电脑原格式打开
        /// </summary>
        private void linkOpen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Monitor.Enter(mutex_);
            // Opens the detail dialog for the current entry's sms_id and leaves this form open.
            SmsDetailForm smsDetailForm = new SmsDetailForm(list[p].sms_id);
            smsDetailForm.Text = "短信详情";
            // 确定模式
            smsDetailForm.ShowDialog();
            Monitor.Exit(mutex_);
        }

        private void NewSmsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Monitor.Enter(mutex_);
            // Closing is always allowed.
            e.Cancel = false;
            Monitor.Exit(mutex_);
        }

        private void linkLabelSetIsRead_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        // 上一条
        private void pictureBoxLeft_Click(object sender, EventArgs e)
        {
            Monitor.Enter(mutex_);

            // Left moves to a newer entry (lower index) and right to an older one; both bounds
            // checks keep p inside the list.
            if (p > 0)
            {

                p--;
                show();
            }

            Monitor.Exit(mutex_);
        }

        private void pictureBoxRight_Click(object sender, EventArgs e)
        {
            Monitor.Enter(mutex_);

            if (p < list.Count - 1)
            {
                p++;
                show();
            }

            Monitor.Exit(mutex_);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the attachment link starts hidden, and the window stays on top with a
        /// manual start position, so whoever shows it sets its location.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSmsForm));
            this.labelFROM_USER_ID = new System.Windows.Forms.Label();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.buttonReturn = new System.Windows.Forms.Button();
            this.linkLabelAttatch = new System.Windows.Forms.LinkLabel();
            this.labelTotalCount = new System.Windows.Forms.Label();
            this.linkOpen = new System.Windows.Forms.LinkLabel();
            this.linkLabelSetIsRead = new System.Windows.Forms.LinkLabel();
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            this.linkLabelOrderId = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFROM_USER_ID
            // 
            this.labelFROM_USER_ID.AutoSize = true;
            this.labelFROM_USER_ID.Location = new System.Drawing.Point(14, 10);
            this.labelFROM_USER_ID.Name = "labelFROM_USER_ID";
            this.labelFROM_USER_ID.Size = new System.Drawing.Size(41, 12);
            this.labelFROM_USER_ID.TabIndex = 1;
            this.labelFROM_USER_ID.Text = "发信人";
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new System.Drawing.Point(14, 30);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.ReadOnly = true;
            this.richTextBoxContent.Size = new System.Drawing.Size(369, 132);
            this.richTextBoxContent.TabIndex = 1;
            this.richTextBoxContent.Text = "";
            // 
            // buttonReturn
            // 
            this.buttonReturn.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonReturn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonReturn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonReturn.ForeColor = System.Drawing.Color.White;
            this.buttonReturn.Location = new System.Drawing.Point(308, 172);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new System.Drawing.Size(75, 23);
            this.buttonReturn.TabIndex = 3;
            this.buttonReturn.Text = "回复";
            this.buttonReturn.UseVisualStyleBackColor = false;
            this.buttonReturn.Click += new System.EventHandler(this.buttonReturn_Click);
            // 
            // linkLabelAttatch
            // 
            this.linkLabelAttatch.AutoSize = true;
            this.linkLabelAttatch.Location = new System.Drawing.Point(185, 10);
            this.linkLabelAttatch.Name = "linkLabelAttatch";
            this.linkLabelAttatch.Size = new System.Drawing.Size(41, 12);
            this.linkLabelAttatch.TabIndex = 4;
            this.linkLabelAttatch.TabStop = true;
            this.linkLabelAttatch.Text = "附件名";
            this.linkLabelAttatch.Visible = false;
            this.linkLabelAttatch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAttatch_LinkClicked);
            // 
            // labelTotalCount
            // 
            this.labelTotalCount.AutoSize = true;
            this.labelTotalCount.Location = new System.Drawing.Point(14, 177);
            this.labelTotalCount.Name = "labelTotalCount";
            this.labelTotalCount.Size = new System.Drawing.Size(41, 12);
            this.labelTotalCount.TabIndex = 12;
            this.labelTotalCount.Text = "共10条";
            // 
            // linkOpen
            // 
            this.linkOpen.AutoSize = true;
            this.linkOpen.Location = new System.Drawing.Point(236, 177);
            this.linkOpen.Name = "linkOpen";
            this.linkOpen.Size = new System.Drawing.Size(65, 12);
            this.linkOpen.TabIndex = 11;
            this.linkOpen.TabStop = true;
            this.linkOpen.Text = "原格式打开";
            this.linkOpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOpen_LinkClicked);
            // 
            // linkLabelSetIsRead
            // 
            this.linkLabelSetIsRead.AutoSize = true;
            this.linkLabelSetIsRead.Location = new System.Drawing.Point(190, 177);
            this.linkLabelSetIsRead.Name = "linkLabelSetIsRead";
            this.linkLabelSetIsRead.Size = new System.Drawing.Size(41, 12);
            this.linkLabelSetIsRead.TabIndex = 10;
            this.linkLabelSetIsRead.TabStop = true;
            this.linkLabelSetIsRead.Text = "置已读";
            this.linkLabelSetIsRead.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSetIsRead_LinkClicked);
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxLeft.Image = com.solvetec.crm.Properties.Resources.arrow_left_16_2;
            this.pictureBoxLeft.Location = new System.Drawing.Point(84, 175);
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxLeft.TabIndex = 14;
            this.pictureBoxLeft.TabStop = false;
            this.pictureBoxLeft.Click += new System.EventHandler(this.pictureBoxLeft_Click);
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxRight.Image = com.solvetec.crm.Properties.Resources.arrow_right_16_2;
            this.pictureBoxRight.Location = new System.Drawing.Point(108, 175);
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxRight.TabIndex = 13;
            this.pictureBoxRight.TabStop = false;
            this.pictureBoxRight.Click += new System.EventHandler(this.pictureBoxRight_Click);
            // 
            // linkLabelOrderId
            // 
            this.linkLabelOrderId.AutoSize = true;
            this.linkLabelOrderId.Location = new System.Drawing.Point(132, 177);
            this.linkLabelOrderId.Name = "linkLabelOrderId";
            this.linkLabelOrderId.Size = new System.Drawing.Size(53, 12);
            this.linkLabelOrderId.TabIndex = 10;
            this.linkLabelOrderId.TabStop = true;
            this.linkLabelOrderId.Text = "关联订单";
            // 
            // NewSmsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(395, 202);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.labelTotalCount);
            this.Controls.Add(this.linkOpen);
            this.Controls.Add(this.linkLabelOrderId);
            this.Controls.Add(this.linkLabelSetIsRead);
            this.Controls.Add(this.linkLabelAttatch);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.buttonReturn);
            this.Controls.Add(this.labelFROM_USER_ID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "NewSmsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "来短信了...";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewSmsForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
