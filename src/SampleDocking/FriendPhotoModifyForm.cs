/*
 * Lets the user choose an image, previews it, uploads it through FileUploadingForm, then saves a
 * FriendPhotoInfo record for the friend id given to the public constructor. Browsing fills the
 * read-only path box and the preview. The enter handler reads that path, builds the record, runs
 * the upload dialog modally and adds the record through FriendPhotoDB before closing. The private
 * constructor only builds controls, so fmDB, cache and mFriend_id are set only through the public
 * one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// Dialog that picks an image file, uploads it, and then records it against mFriend_id.
    /// </summary>
    public class FriendPhotoModifyForm : DotNetMagicForm
    {
        FriendMaterialDB fmDB;
        int mFriend_id;
        private CommonDataCache cache;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button FriendPhotoButton_Enter;
        private System.Windows.Forms.Button FriendPhotoButton_Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_Path;
        private System.Windows.Forms.Button buttonBrowser;
        private System.Windows.Forms.PictureBox pictureBoxSelected;
        private System.Windows.Forms.Label labelNoPicture;

        /// <summary>
        /// Private, so every caller has to supply the text id the photo belongs to.
        /// </summary>
        private FriendPhotoModifyForm()
        {
            InitializeComponent();
        }
        public FriendPhotoModifyForm(int friend_id)
        {
            fmDB = new FriendMaterialDB();
            cache = CommonDataCache.getInstance();
            this.mFriend_id = friend_id;
            InitializeComponent();
        }
       
        /// <summary>
        /// Builds the record in order: friend id, host, then names taken from the chosen path. The
        /// check on the path comes before any upload starts, so nothing is sent without a file.
        /// </summary>
        private void FriendPhotoButton_Enter_Click(object sender, EventArgs e)
        {
            String path = this.textBox_Path.Text.ToString();

            FriendPhotoDB fpDB = new FriendPhotoDB();
            FriendPhotoInfo info = new FriendPhotoInfo();

            info.friend_id = mFriend_id;
            // Stores the host from ClientConfig with the record, tying the file to the server it
            // was uploaded to.
            info.server_ip = new ClientConfig().host;

            // Trim makes a path of only spaces count as empty; the prompt appears and this dialog
            // stays open.
            if (path == null || path.Trim().Equals(""))
            {
                CrmMessageBox.Show("请选择图片", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            info.org_name = Tools.getFileName(path);
            // The stored name comes from Tools.getStoreFileName, not the user's path, and is
            // placed under upload_file on the server.
            info.restore_path = "upload_file\\" + Tools.getStoreFileName(info.org_name);

            FileUploadingForm upload = new FileUploadingForm(path, info.restore_path);
            // The record is added after the upload dialog closes, only when the upload succeeded.
            upload.ShowDialog();
            // An upload_size of 0 skips the record and keeps this dialog open, so the user can
            // browse again or cancel.
            if (upload.upload_size == 0) return;
            fpDB.add(info);
            this.Close();
        }

        /// <summary>
        /// The form's CancelButton points here, so pressing Esc also closes the dialog, with
        /// DialogResult.Cancel from the button.
        /// </summary>
        private void FriendPhotoButton_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void buttonBrowser_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "*.BMP,*.JPG;*.GIF;*.PNG|*.BMP;*.JPG;*.GIF;*.PNG";
            // FilterIndex is 1-based, and the filter string holds only one description/pattern
            // pair.
            openDialog.FilterIndex = 2;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // textBox_Path is read-only, so this dialog is the only place in the shown code
                // that sets the path.
                textBox_Path.Text = openDialog.FileName;
                // Shows a preview of the chosen image and hides the 'click to choose' hint that
                // sits over the empty preview.
                pictureBoxSelected.Image = Image.FromFile(openDialog.FileName);
                labelNoPicture.Visible = false;
            }
            openDialog.Reset();
        }

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttonBrowser and labelNoPicture fire buttonBrowser_Click. Enter triggers the
        /// upload because that button is the AcceptButton. labelNoPicture is added to Controls
        /// before pictureBoxSelected, so it is drawn on top of the preview.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FriendPhotoModifyForm));
            this.FriendPhotoButton_Enter = new System.Windows.Forms.Button();
            this.FriendPhotoButton_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Path = new System.Windows.Forms.TextBox();
            this.buttonBrowser = new System.Windows.Forms.Button();
            this.pictureBoxSelected = new System.Windows.Forms.PictureBox();
            this.labelNoPicture = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelected)).BeginInit();
            this.SuspendLayout();
            // 
            // FriendPhotoButton_Enter
            // 
            this.FriendPhotoButton_Enter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.FriendPhotoButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FriendPhotoButton_Enter.ForeColor = System.Drawing.Color.White;
            this.FriendPhotoButton_Enter.Location = new System.Drawing.Point(168, 253);
            this.FriendPhotoButton_Enter.Name = "FriendPhotoButton_Enter";
            this.FriendPhotoButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.FriendPhotoButton_Enter.TabIndex = 3;
            this.FriendPhotoButton_Enter.Text = "确定";
            this.FriendPhotoButton_Enter.UseVisualStyleBackColor = false;
            this.FriendPhotoButton_Enter.Click += new System.EventHandler(this.FriendPhotoButton_Enter_Click);
            // 
            // FriendPhotoButton_Cancel
            // 
            this.FriendPhotoButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.FriendPhotoButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FriendPhotoButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FriendPhotoButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.FriendPhotoButton_Cancel.Location = new System.Drawing.Point(256, 253);
            this.FriendPhotoButton_Cancel.Name = "FriendPhotoButton_Cancel";
            this.FriendPhotoButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.FriendPhotoButton_Cancel.TabIndex = 4;
            this.FriendPhotoButton_Cancel.Text = "取消";
            this.FriendPhotoButton_Cancel.UseVisualStyleBackColor = false;
            this.FriendPhotoButton_Cancel.Click += new System.EventHandler(this.FriendPhotoButton_Cancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "图片：";
            // 
            // textBox_Path
            // 
            this.textBox_Path.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Path.Location = new System.Drawing.Point(55, 13);
            this.textBox_Path.Name = "textBox_Path";
            this.textBox_Path.ReadOnly = true;
            this.textBox_Path.Size = new System.Drawing.Size(195, 21);
            this.textBox_Path.TabIndex = 1;
            // 
            // buttonBrowser
            // 
            this.buttonBrowser.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonBrowser.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonBrowser.ForeColor = System.Drawing.Color.White;
            this.buttonBrowser.Location = new System.Drawing.Point(256, 12);
            this.buttonBrowser.Name = "buttonBrowser";
            this.buttonBrowser.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowser.TabIndex = 2;
            this.buttonBrowser.Text = "浏览...";
            this.buttonBrowser.UseVisualStyleBackColor = false;
            this.buttonBrowser.Click += new System.EventHandler(this.buttonBrowser_Click);
            // 
            // pictureBoxSelected
            // 
            this.pictureBoxSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxSelected.Location = new System.Drawing.Point(17, 42);
            this.pictureBoxSelected.Name = "pictureBoxSelected";
            this.pictureBoxSelected.Size = new System.Drawing.Size(314, 205);
            this.pictureBoxSelected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSelected.TabIndex = 8;
            this.pictureBoxSelected.TabStop = false;
            // 
            // labelNoPicture
            // 
            this.labelNoPicture.AutoSize = true;
            this.labelNoPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelNoPicture.Location = new System.Drawing.Point(105, 133);
            this.labelNoPicture.Name = "labelNoPicture";
            this.labelNoPicture.Size = new System.Drawing.Size(149, 12);
            this.labelNoPicture.TabIndex = 9;
            this.labelNoPicture.Text = "图片预览，请点击选择图片";
            this.labelNoPicture.Click += new System.EventHandler(this.buttonBrowser_Click);
            // 
            // FriendPhotoModifyForm
            // 
            this.AcceptButton = this.FriendPhotoButton_Enter;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.FriendPhotoButton_Cancel;
            this.ClientSize = new System.Drawing.Size(347, 282);
            this.Controls.Add(this.labelNoPicture);
            this.Controls.Add(this.pictureBoxSelected);
            this.Controls.Add(this.buttonBrowser);
            this.Controls.Add(this.textBox_Path);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FriendPhotoButton_Cancel);
            this.Controls.Add(this.FriendPhotoButton_Enter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FriendPhotoModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "上传素材图片";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelected)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
