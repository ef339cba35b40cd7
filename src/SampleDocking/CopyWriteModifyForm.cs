/*
 * Provides a dialog for creating or editing a copywriting record whose title, status, begin and
 * end times and rich content are stored through CopyWriteDB. The content is kept in two matching
 * forms: as child elements of an in-memory XML root (text under elements named "text", pictures as
 * base64 under their file extension) and as rows of a one-column TableLayoutPanel. ClearContent
 * resets both and must run before anything is appended, because it creates the root element. The
 * parameterless constructor runs it, and the id constructor then loads the record and rebuilds
 * both forms through ReadXml. On confirm, the XML's InnerXml is saved as the record content.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using System.IO;
using com.solvetec.crm;
using System.Xml;
using System.Xml.Serialization;
namespace SampleDocking
{
    /// <summary>
    /// An id of 0 means a new record is added on confirm; any other value is the key of the record
    /// that is fetched and updated.
    /// </summary>
    public class CopyWriteModifyForm : DotNetMagicForm
    {
        private int id = 0;//记录我们要编辑的主键id
        private XmlDocument mXmldoc = new XmlDocument();
        private XmlElement mXmlelem;//记录xml要保存的数据
        private float mMaxLen = 500;//内容的最大宽度
        private System.ComponentModel.IContainer components = null;
        private Label labeltitle;
        private TextBox CopyWriteTextBox_title;
        private Label labelcontent;
        private Label labelstatus;
        private Label labelsend_time;
        private Button CopyWriteButton_Enter;
        private Button CopyWriteButton_Cancel;
        private DateTimePicker dateTimePickerCanBeginTime;
        private TableLayoutPanel tableLayoutPanel_content;
        private ComboBox comboBox_status;
        private DateTimePicker dateTimePickerEndtime;
        private Label label1;
        private OpenFileDialog openFileDialogAddPic;
        private ContextMenuStrip contextMenuStripcontent;
        private ToolStripMenuItem ToolStripMenuItemAddText;
        private ToolStripMenuItem ToolStripMenuItemAddPic;
        private ToolStripMenuItem ToolStripMenuItemClear;
        public CopyWriteModifyForm()
        {          
            this.InitializeComponent();
            this.ShowInTaskbar = false;
            // Index 0 is "编辑", so a new record starts in the editing status, which the confirm
            // handler saves as "0".
            this.comboBox_status.SelectedIndex = 0;
            // Creates the empty xml root that the menu handlers append to, and drops the
            // designer's placeholder 295-pixel row.
            ClearContent();            
        }
        /// <summary>
        /// 修改窗口
        /// </summary>
        public CopyWriteModifyForm(int id)
            : this()
        {
            // this() has already run, so the root and the empty panel exist before read replaces
            // them with the stored content.
            this.id = id;
            read(id);
            this.ShowInTaskbar = false;
        }
        public void ClearContent()
        {
            // RemoveAll empties the document, and a fresh root is appended so mXmlelem points at
            // the live root. RowCount 0 makes the next AddText or AddPic land in row 0, and
            // mMaxLen goes back to the designer's column width of 500.
            mXmldoc.RemoveAll();
            mXmlelem = mXmldoc.CreateElement("", "xml", "");
            mXmldoc.AppendChild(mXmlelem);
            tableLayoutPanel_content.RowCount = 0;
            tableLayoutPanel_content.Controls.Clear();
            tableLayoutPanel_content.RowStyles.Clear();
            mMaxLen = 500.0f;
        }
        private void read(int id)
        {
            CopyWriteDB dao = new CopyWriteDB();
            CopyWriteInfo info = new CopyWriteInfo();
            dao.get(id, info);
            CopyWriteTextBox_title.Text = info.title.ToString();
            // Only a stored status of "1" shows as "完成"; anything else shows as "编辑", matching how
            // the confirm handler writes the status.
            comboBox_status.Text = "编辑";
            if (info.status.ToString() == "1")
            {
                comboBox_status.Text = "完成";
            }
            try
            {
                dateTimePickerCanBeginTime.Value = DateTime.Parse(info.begin_time);
            }
            catch(Exception)
            {
                // A stored time that cannot be parsed falls back to a fixed text instead of
                // failing the whole load.
                dateTimePickerCanBeginTime.Text = "1900-1-1 1:1:1";
            }
            try
            {
                dateTimePickerEndtime.Value = DateTime.Parse(info.end_time);
            }
            catch(Exception)
            {
                dateTimePickerEndtime.Text = "1900-1-1 1:1:1";
            }
            
            ReadXml(info.content);
            this.Refresh();
        }
        /// <summary>
        /// 添加
        /// </summary>
        private void CopyWriteButton_Enter_Click(object sender, EventArgs e)
        {
            CopyWriteDB dao = new CopyWriteDB();
            CopyWriteInfo info = new CopyWriteInfo();
            // Both checks return before any database call, leaving the dialog open for correction.
            if (CopyWriteTextBox_title.Text.Length <= 0)
            {
                CrmMessageBox.Show("请输入标题", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (dateTimePickerCanBeginTime.Value > dateTimePickerEndtime.Value)
            {
                CrmMessageBox.Show("开始时间不能大于结束时间", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            // For a new record, create_time is set here and only here. For an existing record the
            // stored row is fetched first, so fields this form does not edit keep their values and
            // create_time stays as it was.
            if (0 == id)
            {
                info.title = CopyWriteTextBox_title.Text;
                if (comboBox_status.Text == "完成")
                {
                    info.status = "1";
                }
                else
                {
                    info.status = "0";
                }

                info.content = mXmldoc.InnerXml;
                // The pickers display only minutes, but the saved text also includes the seconds
                // held in the picker's Value.
                info.begin_time = dateTimePickerCanBeginTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                info.end_time = dateTimePickerEndtime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                info.create_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                dao.add(info);
            }
            else
            {
                dao.get(id, info);
                info.title = CopyWriteTextBox_title.Text;
                if (comboBox_status.Text == "完成")
                {
                    info.status = "1";
                }
                else
                {
                    info.status = "0";
                }
                info.content = mXmldoc.InnerXml;
                info.begin_time = dateTimePickerCanBeginTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                info.end_time = dateTimePickerEndtime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                dao.update(id, info);
            }
            // 完成的文案在微信客服窗口打开且有登录的微信号时发给好友
            if (info.status == "1" && WeChatRunContext.getInstance().main_form != null && WeChatRunContext.getInstance().main_form.GetUserList().Count > 0) WeChatRunContext.getInstance().main_form.CrateSendCopyWriterForm(info.id, info.title, info.content, RunContext.getInstance().user.group_id, RunContext.getInstance().user.user_id);
            // The OK result lets the caller of ShowDialog tell a save from a cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();

        }

        private void CopyWriteButton_Cancel_Click(object sender, EventArgs e)
        {
            // The designer sets this button's DialogResult to Cancel, so closing here reports
            // Cancel to the caller.
            this.Close();
        }
        #region xml方法
        /// <summary>
        /// 添加已有Xml
        /// </summary>
        private void ReadXml(string xml)
        {
            // Any failure while decoding stops reading silently, so rows added before the failure
            // stay shown and the rest of the content is not displayed; content that cannot be
            // loaded is reported and the content is reset to an empty root.
            try
            {
                mXmldoc.XmlResolver = null;
                mXmldoc.LoadXml(xml);
                // The indexer returns null when the loaded document has no root named xml; the
                // loop then throws and the catch resets the content.
                mXmlelem = mXmldoc["xml"];
                for (int i = 0; i < mXmlelem.ChildNodes.Count; i++)
                {
                    // Any element not named text is decoded as a picture whatever its name,
                    // because the add-picture handler names picture elements after the file
                    // extension.
                    if (mXmlelem.ChildNodes[i].Name != "text")
                    {
                        
                        byte[] bt = Convert.FromBase64String(mXmlelem.ChildNodes[i].InnerText);
                        MemoryStream mm = new MemoryStream(bt);
                        Bitmap bit = new Bitmap(mm);
                        AddPic(bit);
                    }
                    else
                    {
                        AddText(mXmlelem.ChildNodes[i].InnerText);
                    }
                }
            }
            catch (Exception)
            {
                if (mXmlelem == null || mXmlelem.ParentNode != mXmldoc)
                {
                    ClearContent();
                    CrmMessageBox.Show("内容不能正常显示", "显示出错");
                }

            }
        }
        /// <summary>
        /// 添加图片
        /// </summary>
        private void AddPic(Bitmap bit)
        {
            if (bit == null)
            {
                return;
            }
            PictureBox pb = new PictureBox();
            pb.SizeMode = PictureBoxSizeMode.AutoSize;
            pb.Image = bit;
            // RowCount++ passes the old count as the row index. For example, with RowCount 2 the
            // picture goes into row 2 and RowCount becomes 3.
            tableLayoutPanel_content.Controls.Add(pb, 0, tableLayoutPanel_content.RowCount++);
            tableLayoutPanel_content.Name = "tableLayoutPanel_content";
            tableLayoutPanel_content.RowStyles.Add(new RowStyle(SizeType.Absolute, pb.Size.Height));
            // The column widens to the widest picture so far and shrinks only in ClearContent. For
            // example, pictures 300 and 640 wide leave mMaxLen at 640, and a 400-wide picture
            // added later keeps it at 640.
            mMaxLen = mMaxLen > pb.Image.Width ? mMaxLen : pb.Image.Width;
            tableLayoutPanel_content.ColumnStyles[0].Width = mMaxLen;
        }
        /// <summary>
        /// 添加文字
        /// </summary>
        private void AddText(string str)
        {
            if (str == null || str.Length <= 0)
            {
                return;
            }
            Label label = new Label();
            // Text wraps at the column width as it stands when the label is created, so text added
            // before a wider picture keeps its narrower wrap.
            label.MaximumSize = new Size((int)mMaxLen, label.MaximumSize.Height);
            label.Text = str;
            label.AutoSize = true;
            tableLayoutPanel_content.Controls.Add(label, 0, tableLayoutPanel_content.RowCount++);
            tableLayoutPanel_content.RowStyles.Add(new RowStyle(SizeType.Absolute, label.Size.Height));
           
        }
        /// <summary>
        /// 添加文本
        /// </summary>
        private void ToolStripMenuItemAddText_Click(object sender, EventArgs e)
        {
            AddTextForm addTextForm = new AddTextForm();
            if (DialogResult.OK == addTextForm.ShowDialog())
            {
                // The XML node is appended before the label is shown, so the saved content keeps
                // the same order as the panel rows.
                XmlElement xmlTextElement = mXmldoc.CreateElement("text");
                xmlTextElement.InnerText = addTextForm.GetText();
                mXmlelem.AppendChild(xmlTextElement);
                AddText(addTextForm.GetText());
            }
        }
        /// <summary>
        /// 添加图片
        /// </summary>
        private void ToolStripMenuItemAddPic_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != openFileDialogAddPic.ShowDialog())
            {
                return;
            }
            FileInfo fileInfo = new FileInfo(openFileDialogAddPic.FileName);
            // 716800 bytes is 700 × 1024, matching the 700K limit named in the message.
            if (fileInfo.Length > 716800)
            {
                CrmMessageBox.Show("图片不能大于700K", "");
                return;
            }
            FileStream fileStream = File.OpenRead(openFileDialogAddPic.FileName);
            byte[] buffer = new byte[fileStream.Length];
            fileStream.Position = 0;
            fileStream.Read(buffer, 0, (int)fileStream.Length);
            fileStream.Close();
            string picStr = Convert.ToBase64String(buffer);
            string extension = Path.GetExtension(openFileDialogAddPic.FileName);
            // An extension of three characters or fewer, counting the dot, ends the handler before
            // anything is stored; for example ".png" passes and becomes the element name png.
            if (extension.Length <= 3)
            {
                return;
            }
            XmlElement xmlPicElement = mXmldoc.CreateElement(extension.Substring(1, extension.Length-1));
            xmlPicElement.InnerText = picStr;
            // The base64 node is stored before the Bitmap below is built, so a picture that fails
            // to display here is still saved with the content.
            mXmlelem.AppendChild(xmlPicElement);
            try
            {
                Bitmap bit = new Bitmap(openFileDialogAddPic.FileName);
                AddPic(bit);
            }
            catch (Exception)
            {
                CrmMessageBox.Show("图片不能正常显示","显示出错");
            }
        }
        /// <summary>
        /// 清除所有
        /// </summary>
        private void ToolStripMenuItemClear_Click(object sender, EventArgs e)
        {
            ClearContent();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. Content can be added only through the content panel's
        /// context menu, which offers add text, add picture and clear all. Enter and Escape map to
        /// the confirm and cancel buttons, and the title box accepts at most 37 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyWriteModifyForm));
            this.labeltitle = new Label();
            this.CopyWriteTextBox_title = new TextBox();
            this.labelcontent = new Label();
            this.labelstatus = new Label();
            this.labelsend_time = new Label();
            this.CopyWriteButton_Enter = new Button();
            this.CopyWriteButton_Cancel = new Button();
            this.dateTimePickerCanBeginTime = new DateTimePicker();
            this.tableLayoutPanel_content = new TableLayoutPanel();
            this.contextMenuStripcontent = new ContextMenuStrip(this.components);
            this.ToolStripMenuItemAddText = new ToolStripMenuItem();
            this.ToolStripMenuItemAddPic = new ToolStripMenuItem();
            this.ToolStripMenuItemClear = new ToolStripMenuItem();
            this.comboBox_status = new ComboBox();
            this.dateTimePickerEndtime = new DateTimePicker();
            this.label1 = new Label();
            this.openFileDialogAddPic = new OpenFileDialog();
            this.contextMenuStripcontent.SuspendLayout();
            this.SuspendLayout();
            // labeltitle
            this.labeltitle.AutoSize = true;
            this.labeltitle.Location = new Point(24, 19);
            this.labeltitle.Name = "labeltitle";
            this.labeltitle.Size = new Size(65, 12);
            this.labeltitle.TabIndex = 0;
            this.labeltitle.Text = "标    题：";
            // CopyWriteTextBox_title
            this.CopyWriteTextBox_title.BorderStyle = BorderStyle.FixedSingle;
            this.CopyWriteTextBox_title.Location = new Point(90, 15);
            this.CopyWriteTextBox_title.MaxLength = 37;
            this.CopyWriteTextBox_title.Name = "CopyWriteTextBox_title";
            this.CopyWriteTextBox_title.Size = new Size(461, 21);
            this.CopyWriteTextBox_title.TabIndex = 1;
            // labelcontent
            this.labelcontent.AutoSize = true;
            this.labelcontent.Location = new Point(24, 76);
            this.labelcontent.Name = "labelcontent";
            this.labelcontent.Size = new Size(65, 12);
            this.labelcontent.TabIndex = 0;
            this.labelcontent.Text = "内    容：";
            // labelstatus
            this.labelstatus.AutoSize = true;
            this.labelstatus.Location = new Point(435, 46);
            this.labelstatus.Name = "labelstatus";
            this.labelstatus.Size = new Size(41, 12);
            this.labelstatus.TabIndex = 0;
            this.labelstatus.Text = "状态：";
            // labelsend_time
            this.labelsend_time.AutoSize = true;
            this.labelsend_time.Location = new Point(24, 46);
            this.labelsend_time.Name = "labelsend_time";
            this.labelsend_time.Size = new Size(65, 12);
            this.labelsend_time.TabIndex = 0;
            this.labelsend_time.Text = "开始时间：";
            // CopyWriteButton_Enter
            this.CopyWriteButton_Enter.Image = com.solvetec.crm.Properties.Resources.ok_16_2;
            this.CopyWriteButton_Enter.ImageAlign = ContentAlignment.MiddleLeft;
            this.CopyWriteButton_Enter.Location = new Point(374, 374);
            this.CopyWriteButton_Enter.Name = "CopyWriteButton_Enter";
            this.CopyWriteButton_Enter.Size = new Size(75, 23);
            this.CopyWriteButton_Enter.TabIndex = 2;
            this.CopyWriteButton_Enter.Text = "确认";
            this.CopyWriteButton_Enter.UseVisualStyleBackColor = true;
            this.CopyWriteButton_Enter.Click += new EventHandler(this.CopyWriteButton_Enter_Click);
            // CopyWriteButton_Cancel
            this.CopyWriteButton_Cancel.DialogResult = DialogResult.Cancel;
            this.CopyWriteButton_Cancel.Image = com.solvetec.crm.Properties.Resources.cancel_16_2;
            this.CopyWriteButton_Cancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.CopyWriteButton_Cancel.Location = new Point(473, 374);
            this.CopyWriteButton_Cancel.Name = "CopyWriteButton_Cancel";
            this.CopyWriteButton_Cancel.Size = new Size(75, 23);
            this.CopyWriteButton_Cancel.TabIndex = 2;
            this.CopyWriteButton_Cancel.Text = "取消";
            this.CopyWriteButton_Cancel.UseVisualStyleBackColor = true;
            this.CopyWriteButton_Cancel.Click += new EventHandler(this.CopyWriteButton_Cancel_Click);
            // dateTimePickerCanBeginTime
            this.dateTimePickerCanBeginTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerCanBeginTime.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerCanBeginTime.Location = new Point(90, 42);
            this.dateTimePickerCanBeginTime.Name = "dateTimePickerCanBeginTime";
            this.dateTimePickerCanBeginTime.ShowUpDown = true;
            this.dateTimePickerCanBeginTime.Size = new Size(126, 21);
            this.dateTimePickerCanBeginTime.TabIndex = 2;
            // tableLayoutPanel_content
            this.tableLayoutPanel_content.AutoScroll = true;
            this.tableLayoutPanel_content.BackColor = Color.White;
            this.tableLayoutPanel_content.ColumnCount = 1;
            this.tableLayoutPanel_content.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 500F));
            this.tableLayoutPanel_content.ContextMenuStrip = this.contextMenuStripcontent;
            this.tableLayoutPanel_content.Location = new Point(90, 73);
            this.tableLayoutPanel_content.Name = "tableLayoutPanel_content";
            this.tableLayoutPanel_content.RowCount = 1;
            this.tableLayoutPanel_content.RowStyles.Add(new RowStyle(SizeType.Absolute, 295F));
            this.tableLayoutPanel_content.Size = new Size(461, 295);
            this.tableLayoutPanel_content.TabIndex = 5;
            // contextMenuStripcontent
            this.contextMenuStripcontent.Items.AddRange(new ToolStripItem[] {
                this.ToolStripMenuItemAddText,
                this.ToolStripMenuItemAddPic,
                this.ToolStripMenuItemClear});
            this.contextMenuStripcontent.Name = "contextMenuStripcontent";
            this.contextMenuStripcontent.Size = new Size(125, 70);
            // ToolStripMenuItemAddText
            this.ToolStripMenuItemAddText.Name = "ToolStripMenuItemAddText";
            this.ToolStripMenuItemAddText.Size = new Size(124, 22);
            this.ToolStripMenuItemAddText.Text = "添加文本";
            this.ToolStripMenuItemAddText.Click += new EventHandler(this.ToolStripMenuItemAddText_Click);
            // ToolStripMenuItemAddPic
            this.ToolStripMenuItemAddPic.Name = "ToolStripMenuItemAddPic";
            this.ToolStripMenuItemAddPic.Size = new Size(124, 22);
            this.ToolStripMenuItemAddPic.Text = "添加图片";
            this.ToolStripMenuItemAddPic.Click += new EventHandler(this.ToolStripMenuItemAddPic_Click);
            // ToolStripMenuItemClear
            this.ToolStripMenuItemClear.Name = "ToolStripMenuItemClear";
            this.ToolStripMenuItemClear.Size = new Size(124, 22);
            this.ToolStripMenuItemClear.Text = "全部清除";
            this.ToolStripMenuItemClear.Click += new EventHandler(this.ToolStripMenuItemClear_Click);
            // comboBox_status
            this.comboBox_status.DisplayMember = "1";
            this.comboBox_status.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_status.FormattingEnabled = true;
            this.comboBox_status.Items.AddRange(new object[] {
                "编辑",
                "完成"});
            this.comboBox_status.Location = new Point(479, 42);
            this.comboBox_status.Name = "comboBox_status";
            this.comboBox_status.Size = new Size(72, 20);
            this.comboBox_status.TabIndex = 4;
            this.comboBox_status.ValueMember = "0";
            // dateTimePickerEndtime
            this.dateTimePickerEndtime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerEndtime.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerEndtime.Location = new Point(297, 42);
            this.dateTimePickerEndtime.Name = "dateTimePickerEndtime";
            this.dateTimePickerEndtime.ShowUpDown = true;
            this.dateTimePickerEndtime.Size = new Size(122, 21);
            this.dateTimePickerEndtime.TabIndex = 3;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(229, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "结束时间：";
            // openFileDialogAddPic
            this.openFileDialogAddPic.FileName = "openFileDialog1";
            // CopyWriteModifyForm
            this.AcceptButton = this.CopyWriteButton_Enter;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.CancelButton = this.CopyWriteButton_Cancel;
            this.ClientSize = new Size(575, 428);
            this.ControlBox = false;
            this.Controls.Add(this.dateTimePickerEndtime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_status);
            this.Controls.Add(this.tableLayoutPanel_content);
            this.Controls.Add(this.dateTimePickerCanBeginTime);
            this.Controls.Add(this.CopyWriteButton_Cancel);
            this.Controls.Add(this.CopyWriteButton_Enter);
            this.Controls.Add(this.labeltitle);
            this.Controls.Add(this.CopyWriteTextBox_title);
            this.Controls.Add(this.labelcontent);
            this.Controls.Add(this.labelstatus);
            this.Controls.Add(this.labelsend_time);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "CopyWriteModifyForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "新建/编辑策划文案";
            this.contextMenuStripcontent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
