using System.Drawing;
using System.Windows.Forms;

namespace Wechat.WXForm
{
    /// <summary>
    /// 显示一张聊天图片的原图
    /// </summary>
    public class MediaImageShowForm : Form
    {
        private PictureBox pictureBoxImage;

        public MediaImageShowForm(string strFileName)
        {
            this.pictureBoxImage = new PictureBox();
            this.pictureBoxImage.Dock = DockStyle.Fill;
            this.pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxImage.Image = fileutils.FileUtils.FromFile(System.Uri.UnescapeDataString(strFileName ?? ""));
            this.Controls.Add(this.pictureBoxImage);
            this.ClientSize = new Size(640, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查看图片";
        }
    }
}
