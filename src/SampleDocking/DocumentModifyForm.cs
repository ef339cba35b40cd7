/*
 * A dialog that adds a new document record or edits an existing one. The parameterless constructor
 * leaves doc_id at 0, which means add mode; the other constructor loads the record through read.
 * InitCombox fills the category list before read, so the stored category can be selected. The
 * confirm handler checks three fields, uploads a newly browsed file through FileUploadingForm,
 * then calls DocumentDB add or update and closes. The open link sends a download request for the
 * loaded file over the shared socket in RunContext.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Net.Sockets;
using System.Text;
using Crownwood.DotNetMagic.Common;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;

namespace SampleDocking
{
    public class DocumentModifyForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        //增加或修改资料类型：doc_id=0,表示增加、doc_id=1,表示修改
        private int doc_id = 0;
        //源文件是否被重新选择
        private bool has_select_new_file = false;
        /// <summary>
        /// Set true before the download request is sent and never reset, so the link can request a
        /// download once per form instance, even if the send failed.
        /// </summary>
        private bool file_is_download = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelsubject;
        private System.Windows.Forms.TextBox DocumentTextBox_subject;
        private System.Windows.Forms.Label labelorg_file_name;
        private System.Windows.Forms.Label labelfile_describe;
        private System.Windows.Forms.Label labeldoc_kind_id;
        private System.Windows.Forms.Button DocumentButton_Enter;
        private System.Windows.Forms.Button DocumentButton_Cancel;
        private System.Windows.Forms.RichTextBox DocumentTextBox_file_describe;
        private System.Windows.Forms.TextBox DocumentTextBox_org_file_name;
        private System.Windows.Forms.Button buttonBrowser;
        private System.Windows.Forms.LinkLabel linkLabelOpen;
        private System.Windows.Forms.ComboBox comboBoxDocKind;

        //文档
        private DocumentInfo document = new DocumentInfo();

        public DocumentModifyForm()
        {
            InitializeComponent();
            //初始化公司下拉框
            InitCombox();
        }

        public DocumentModifyForm(int doc_id)
        {
            this.doc_id = doc_id;
            InitializeComponent();
            //初始化公司下拉框
            InitCombox();
            // read runs after InitCombox so that setting SelectedValue finds an item in the
            // already bound list.
            read(doc_id);
        }

        private void read(int doc_id)  //从数据库中读取数据
        {
            DocumentDB read_db = new DocumentDB();
            // get fills the passed DocumentInfo in place rather than returning a new one.
            read_db.get(doc_id, document);

            this.DocumentTextBox_subject.Text = document.subject.ToString();
            this.DocumentTextBox_org_file_name.Text = document.org_file_name.ToString();
            this.DocumentTextBox_file_describe.Text = document.file_describe.ToString();
            // Without a stored file name the link keeps the Visible = false set in
            // InitializeComponent.
            if (!Tools.isNull(document.org_file_name))
            {
                linkLabelOpen.Visible = true;
            }
            this.comboBoxDocKind.SelectedValue = document.doc_kind_id;
            this.Refresh();
        }

        /// <summary>
        /// Builds a two-level flat list: each kind returned for parent 0 is followed by its own
        /// children. For example, parent A with children B and C gives "A", "  B", "  C".
        /// Grandchildren are never fetched.
        /// </summary>
        private void InitCombox()
        {
            DocumentKindDB db = new DocumentKindDB();

            List<DocumentKindInfo> oneinfo = new List<DocumentKindInfo>();
            db.getAllRecord(0, oneinfo);

            //构建文档分类集合
            List<DocumentKindInfo> docinfo = new List<DocumentKindInfo>();
            foreach (DocumentKindInfo info in oneinfo)
            {
                List<DocumentKindInfo> twoinfo = new List<DocumentKindInfo>();
                db.getAllRecord(info.kind_id, twoinfo);
                docinfo.Add(info);
                if (twoinfo.Count > 0)
                {
                    foreach (DocumentKindInfo info2 in twoinfo)
                    {
                        // Renames the fetched objects themselves, so the two-space indent is part
                        // of the bound kind_name that the list displays.
                        info2.kind_name = "  " + info2.kind_name;
                        docinfo.Add(info2);
                    }
                }
            }

            this.comboBoxDocKind.DataSource = docinfo;
            this.comboBoxDocKind.ValueMember = "kind_id";
            this.comboBoxDocKind.DisplayMember = "kind_name";

            //如果权限设置了分类，则只能选择该分类，下转框设为不可用
            if (RunContext.getInstance().group.document_kind_id_limit > 0)
            {
                // In edit mode, read runs after this and sets SelectedValue to the record's stored
                // kind, while the box stays disabled.
                this.comboBoxDocKind.SelectedValue = RunContext.getInstance().group.document_kind_id_limit;
                comboBoxDocKind.Enabled = false;
            }
        }

        //返回主窗口
        private void DocumentButton_Enter_Click(object sender, EventArgs e)
        {
            // Checks run in order. The first empty field shows its message and returns, leaving
            // the form open and nothing saved.
            if (Tools.isNull(DocumentTextBox_subject.Text))
            {
                CrmMessageBox.Show("文档主题不能为空！", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            if (Tools.isNull(DocumentTextBox_file_describe.Text))
            {
                CrmMessageBox.Show("文档描述不能为空！", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            // This text box is read-only, so only Browse, or read in edit mode, can fill it.
            if (Tools.isNull(DocumentTextBox_org_file_name.Text))
            {
                CrmMessageBox.Show("请选择附件文件！", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            DocumentDB db = new DocumentDB();
            DocumentInfo info = new DocumentInfo();

            String org_file = DocumentTextBox_org_file_name.Text;
            String upload_file = "", save_file = "";

            if (has_select_new_file)  //如果文件发生了变化，上传文件
            {
                // upload_file keeps only the file name part. save_file is the storage path under
                // "document\\", with a name produced by Tools.getStoreFileName.
                upload_file = Tools.getFileName(org_file);
                save_file = "document\\" + Tools.getStoreFileName(upload_file);
                FileUploadingForm upload_form = new FileUploadingForm(org_file, save_file);
                Point desktopLocation;
                //获取屏幕坐标
                Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                //获取屏幕点
                desktopLocation = new Point(rect.Width - upload_form.Width, Screen.PrimaryScreen.WorkingArea.Height - upload_form.Height);//调试窗口大小
                upload_form.PointToScreen(desktopLocation);
                //对目标窗口进行赋值
                upload_form.Location = desktopLocation;
                //赋值后再打开
                upload_form.ShowDialog();
                // A zero upload_size is treated as a failed upload. Returning here skips the add
                // or update, so the record is not written.
                if (upload_form.upload_size == 0)  //如果返回值为0，表示没有返回，则标志没有上传成功！
                {
                    return;
                }
            }

            if (doc_id == 0)    //增加资料
            {
                info.subject = DocumentTextBox_subject.Text;
                // In add mode the file box can only be filled by Browse, so this flag is already
                // true once validation has passed.
                if (has_select_new_file)
                {
                    info.org_file_name = upload_file;
                    info.save_file_name = save_file;
                }
                info.file_describe = DocumentTextBox_file_describe.Text;

                try
                {
                    // Convert.ToInt32(null) yields 0. A value that cannot be converted throws, and
                    // the swallowed exception leaves doc_kind_id at the DocumentInfo default.
                    info.doc_kind_id = Convert.ToInt32(comboBoxDocKind.SelectedValue);
                }
                catch (Exception)
                {
                }

                info.user_id = RunContext.getInstance().user.user_id;

                db.add(info);
            }
            else  //修改资料
            {
                // Reloads the stored record first, so fields this form does not show keep their
                // saved values; the lines below then overwrite only the edited ones.
                db.get(doc_id, info);
                info.subject = DocumentTextBox_subject.Text;
                // Without a new file this is the stored name that read put in the box. After
                // Browse it is a full local path, which the block below replaces with the bare
                // name.
                info.org_file_name = DocumentTextBox_org_file_name.Text;
                info.file_describe = DocumentTextBox_file_describe.Text;
                try
                {
                    info.doc_kind_id = Convert.ToInt32(comboBoxDocKind.SelectedValue);
                }
                catch (Exception)
                {
                }

                if (has_select_new_file)
                {
                    info.org_file_name = upload_file;
                    info.save_file_name = save_file;
                }

                // On every save the record is stamped with the current user's id, replacing the
                // previous owner.
                info.user_id = RunContext.getInstance().user.user_id;
                db.update(doc_id, info);
            }

            this.Close();
        }

        private void DocumentButton_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonBrowser_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = Environment.CurrentDirectory;//当前路径  
            ofd.Filter = "文本文件(*.txt)|*.txt|excel文档(*.xls)|*.xls|word文档(*.doc)|*.doc|所有文件(*.*)|*.*";
            // FilterIndex is 1-based, so 4 preselects the fourth filter, "所有文件(*.*)".
            ofd.FilterIndex = 4;
            ofd.RestoreDirectory = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Stores the full local path. The flag makes confirm upload this file and save its
                // new names.
                DocumentTextBox_org_file_name.Text = ofd.FileName;
                has_select_new_file = true;
            }
        }

        private void linkLabelOpen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (file_is_download)
            {
                CrmMessageBox.Show("文件已在下载过程中，或已下载完成，请勿重新下载", "提醒窗口", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            else
            {
                const int file_download_event_version_id = 1; //事件应答版本编号，每种应答的版本都不同
                file_is_download = true;

                //发送文件下载事件
                EventHead event_head = new EventHead();
                event_head.command_id = CrmEvent.FILE_DOWNLOAD_EVENT;
                event_head.version_id = file_download_event_version_id;
                event_head.need_response = 1;

                // Lengths are counted in UTF-8 bytes, with 4 bytes before each string. Names of 5
                // and 14 bytes give 4+5+4+14 = 27. body_size adds 4 more for the str_size integer
                // itself, giving 31.
                int str_size = 4 + Encoding.UTF8.GetBytes(document.org_file_name).Length + 4 + Encoding.UTF8.GetBytes(document.save_file_name).Length;
                event_head.body_size = (uint)(4 + str_size);
                MessageBlock block = new MessageBlock(event_head.body_size);

                block.add(str_size);
                block.addUtf8(document.org_file_name);
                block.addUtf8(document.save_file_name);

                Socket client = RunContext.getInstance().client;
                //增加try/catch捕获异常
                try
                {
                    // The header goes out as 20 bytes, then the body as body_size bytes. On any
                    // exception the shared connection is re-established, and file_is_download
                    // stays true.
                    NetTools.send(client, event_head.toBytes(), 20);
                    NetTools.send(client, block.toBytes(), (int)event_head.body_size);
                }
                catch (Exception)
                {
                    RunContext.getInstance().reconnect();
                }
            }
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
        /// Designer layout. AcceptButton makes Enter trigger confirm, and CancelButton makes Esc
        /// trigger Cancel. The open link starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentModifyForm));
            this.labelsubject = new System.Windows.Forms.Label();
            this.DocumentTextBox_subject = new System.Windows.Forms.TextBox();
            this.labelorg_file_name = new System.Windows.Forms.Label();
            this.labelfile_describe = new System.Windows.Forms.Label();
            this.labeldoc_kind_id = new System.Windows.Forms.Label();
            this.DocumentButton_Enter = new System.Windows.Forms.Button();
            this.DocumentButton_Cancel = new System.Windows.Forms.Button();
            this.DocumentTextBox_file_describe = new System.Windows.Forms.RichTextBox();
            this.DocumentTextBox_org_file_name = new System.Windows.Forms.TextBox();
            this.buttonBrowser = new System.Windows.Forms.Button();
            this.linkLabelOpen = new System.Windows.Forms.LinkLabel();
            this.comboBoxDocKind = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelsubject
            // 
            this.labelsubject.AutoSize = true;
            this.labelsubject.Location = new System.Drawing.Point(25, 24);
            this.labelsubject.Name = "labelsubject";
            this.labelsubject.Size = new System.Drawing.Size(41, 12);
            this.labelsubject.TabIndex = 0;
            this.labelsubject.Text = "主题：";
            // 
            // DocumentTextBox_subject
            // 
            this.DocumentTextBox_subject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DocumentTextBox_subject.Location = new System.Drawing.Point(75, 21);
            this.DocumentTextBox_subject.Name = "DocumentTextBox_subject";
            this.DocumentTextBox_subject.Size = new System.Drawing.Size(219, 21);
            this.DocumentTextBox_subject.TabIndex = 1;
            // 
            // labelorg_file_name
            // 
            this.labelorg_file_name.AutoSize = true;
            this.labelorg_file_name.Location = new System.Drawing.Point(25, 57);
            this.labelorg_file_name.Name = "labelorg_file_name";
            this.labelorg_file_name.Size = new System.Drawing.Size(41, 12);
            this.labelorg_file_name.TabIndex = 0;
            this.labelorg_file_name.Text = "文件：";
            // 
            // labelfile_describe
            // 
            this.labelfile_describe.AutoSize = true;
            this.labelfile_describe.Location = new System.Drawing.Point(25, 99);
            this.labelfile_describe.Name = "labelfile_describe";
            this.labelfile_describe.Size = new System.Drawing.Size(41, 12);
            this.labelfile_describe.TabIndex = 0;
            this.labelfile_describe.Text = "描述：";
            // 
            // labeldoc_kind_id
            // 
            this.labeldoc_kind_id.AutoSize = true;
            this.labeldoc_kind_id.Location = new System.Drawing.Point(311, 24);
            this.labeldoc_kind_id.Name = "labeldoc_kind_id";
            this.labeldoc_kind_id.Size = new System.Drawing.Size(41, 12);
            this.labeldoc_kind_id.TabIndex = 0;
            this.labeldoc_kind_id.Text = "分类：";
            // 
            // DocumentButton_Enter
            // 
            this.DocumentButton_Enter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.DocumentButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DocumentButton_Enter.ForeColor = System.Drawing.Color.White;
            this.DocumentButton_Enter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DocumentButton_Enter.Location = new System.Drawing.Point(75, 251);
            this.DocumentButton_Enter.Name = "DocumentButton_Enter";
            this.DocumentButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.DocumentButton_Enter.TabIndex = 7;
            this.DocumentButton_Enter.Text = "确定";
            this.DocumentButton_Enter.UseVisualStyleBackColor = false;
            this.DocumentButton_Enter.Click += new System.EventHandler(this.DocumentButton_Enter_Click);
            // 
            // DocumentButton_Cancel
            // 
            this.DocumentButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.DocumentButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DocumentButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DocumentButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.DocumentButton_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DocumentButton_Cancel.Location = new System.Drawing.Point(194, 251);
            this.DocumentButton_Cancel.Name = "DocumentButton_Cancel";
            this.DocumentButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.DocumentButton_Cancel.TabIndex = 8;
            this.DocumentButton_Cancel.Text = "取消";
            this.DocumentButton_Cancel.UseVisualStyleBackColor = false;
            this.DocumentButton_Cancel.Click += new System.EventHandler(this.DocumentButton_Cancel_Click);
            // 
            // DocumentTextBox_file_describe
            // 
            this.DocumentTextBox_file_describe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DocumentTextBox_file_describe.Location = new System.Drawing.Point(75, 99);
            this.DocumentTextBox_file_describe.MaxLength = 400;
            this.DocumentTextBox_file_describe.Name = "DocumentTextBox_file_describe";
            this.DocumentTextBox_file_describe.Size = new System.Drawing.Size(383, 137);
            this.DocumentTextBox_file_describe.TabIndex = 6;
            this.DocumentTextBox_file_describe.Text = "";
            // 
            // DocumentTextBox_org_file_name
            // 
            this.DocumentTextBox_org_file_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DocumentTextBox_org_file_name.Location = new System.Drawing.Point(75, 54);
            this.DocumentTextBox_org_file_name.Name = "DocumentTextBox_org_file_name";
            this.DocumentTextBox_org_file_name.ReadOnly = true;
            this.DocumentTextBox_org_file_name.Size = new System.Drawing.Size(219, 21);
            this.DocumentTextBox_org_file_name.TabIndex = 3;
            // 
            // buttonBrowser
            // 
            this.buttonBrowser.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonBrowser.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonBrowser.ForeColor = System.Drawing.Color.White;
            this.buttonBrowser.Location = new System.Drawing.Point(383, 54);
            this.buttonBrowser.Name = "buttonBrowser";
            this.buttonBrowser.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowser.TabIndex = 5;
            this.buttonBrowser.Text = "浏览...";
            this.buttonBrowser.UseVisualStyleBackColor = false;
            this.buttonBrowser.Click += new System.EventHandler(this.buttonBrowser_Click);
            // 
            // linkLabelOpen
            // 
            this.linkLabelOpen.AutoSize = true;
            this.linkLabelOpen.Location = new System.Drawing.Point(314, 59);
            this.linkLabelOpen.Name = "linkLabelOpen";
            this.linkLabelOpen.Size = new System.Drawing.Size(29, 12);
            this.linkLabelOpen.TabIndex = 4;
            this.linkLabelOpen.TabStop = true;
            this.linkLabelOpen.Text = "打开";
            this.linkLabelOpen.Visible = false;
            this.linkLabelOpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOpen_LinkClicked);
            // 
            // comboBoxDocKind
            // 
            this.comboBoxDocKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDocKind.FormattingEnabled = true;
            this.comboBoxDocKind.Location = new System.Drawing.Point(354, 21);
            this.comboBoxDocKind.Name = "comboBoxDocKind";
            this.comboBoxDocKind.Size = new System.Drawing.Size(104, 20);
            this.comboBoxDocKind.TabIndex = 2;
            // 
            // DocumentModifyForm
            // 
            this.AcceptButton = this.DocumentButton_Enter;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.DocumentButton_Cancel;
            this.ClientSize = new System.Drawing.Size(487, 286);
            this.Controls.Add(this.comboBoxDocKind);
            this.Controls.Add(this.linkLabelOpen);
            this.Controls.Add(this.buttonBrowser);
            this.Controls.Add(this.DocumentTextBox_file_describe);
            this.Controls.Add(this.DocumentButton_Cancel);
            this.Controls.Add(this.DocumentButton_Enter);
            this.Controls.Add(this.labelsubject);
            this.Controls.Add(this.DocumentTextBox_subject);
            this.Controls.Add(this.labelorg_file_name);
            this.Controls.Add(this.DocumentTextBox_org_file_name);
            this.Controls.Add(this.labelfile_describe);
            this.Controls.Add(this.labeldoc_kind_id);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "文档";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
