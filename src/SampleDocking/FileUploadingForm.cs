// The first commit uploads the file to the CRM server here. There is no upload service, so the
// server upload is replaced by a local copy: the chosen file is copied into the program's
// document\ folder under the stored name the caller computed, and upload_size reports the bytes
// copied (0 = failed).
using System;
using System.IO;
using System.Windows.Forms;
using com.solvetec.crm.util;

namespace SampleDocking
{
    public partial class FileUploadingForm : Form
    {
        private string local_path;
        private string server_path;

        /// <summary>
        /// 上传的字节数，0表示没有上传成功
        /// </summary>
        public long upload_size = 0;

        public FileUploadingForm(string local_path, string server_path)
        {
            this.local_path = local_path;
            this.server_path = server_path;
            InitializeComponent();
            labelFile.Text = "正在上传：" + Path.GetFileName(local_path);
        }

        private void FileUploadingForm_Shown(object sender, EventArgs e)
        {
            upload();
            Close();
        }

        private void upload()
        {
            try
            {
                string dir = RunContext.getInstance().CurrentDirectory;
                if (dir == null || dir.Length == 0)
                    dir = AppDomain.CurrentDomain.BaseDirectory;
                string save_file_name = Path.Combine(Path.Combine(dir, "document"), Path.GetFileName(server_path.Replace('\\', '/')));
                Directory.CreateDirectory(Path.GetDirectoryName(save_file_name));
                File.Copy(local_path, save_file_name, true);
                upload_size = new FileInfo(save_file_name).Length;
            }
            catch (Exception ex)
            {
                logutils.AppLog.log("FileUploadingForm.upload", ex);
                upload_size = 0;
                CrmMessageBox.Show("文件上传失败：" + ex.Message, "提醒窗口", MessageBoxButtons.OK);
            }
        }
    }
}
