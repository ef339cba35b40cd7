/*
 * Shows a borderless, topmost, maximized form whose background is a screenshot of the primary
 * screen, taken in the constructor, and lets the user drag out a selection rectangle over it. The
 * mouse handlers share the area, index and pot fields. A press picks a handle with
 * GetSelectedHandle, moving with the mouse captured reshapes area through MoveHandleTo, and
 * release normalizes negative sizes and shows the buttons. OnPaint darkens everything outside the
 * selection and draws the eight handles. CaptureImage clips area to the screen and crops the
 * background into img, which the clipboard and file actions use and which OnClosing passes to
 * OnFinised subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Wechat.WXForm.Controls
{
    public class FormCaptureScreen : Form
    {
        
        /// <summary>
        /// Last mouse position seen during a press or drag. Moving the whole selection uses the
        /// distance from this point, so it is updated after every move.
        /// </summary>
        Point pot=new Point();
        Image img = null;
        /// <summary>
        /// Selection in form coordinates. While dragging it can hold a negative width or height
        /// when an edge passes the opposite one; OnMouseUp normalizes it.
        /// </summary>
        Rectangle area = Rectangle.Empty;

        
        private Label tiptext;
        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        //全局变量
        private System.ComponentModel.IContainer components = null;
        // 使用锚点
        int index = -1;
        private Button btnOk;
        private Button btnSave;
        private Button btnCancel;
        /// <summary>
        /// Multicast list of OnFinised handlers. It is changed only through the event accessors and
        /// is invoked from OnClosing.
        /// </summary>
        Finised bm = null;

        //构造函数
        public FormCaptureScreen()
        {
            //获取全屏图片
            this.Bounds = Screen.PrimaryScreen.Bounds;
            // The screenshot is taken before InitializeComponent and before the form is shown, so
            // the form itself is not in the image. CaptureImage later crops from this
            // BackgroundImage.
            this.BackgroundImage = GetScreen();
            InitializeComponent();
            this.DoubleBuffered = true;
        }

        //保存按钮
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveToFile();
            DialogResult = DialogResult.OK;
            Close();
        }
        //确定按钮
        private void btnOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set to OK even with no selection, because SaveToClipBoard just
            // returns when img stays null.
            SaveToClipBoard();
            DialogResult = DialogResult.OK;
            Close();
        }
        //取消按钮
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Cancel;
        }

        //保存按钮和取消按钮,只有当截屏区域处于结束状态时,才会出现
        private void ToolBars(bool show)
        { 
            //判断显示与否
            if (show)
            {
                //右下角为基点
                //取消
                btnCancel.Location = new Point(area.X + area.Width - btnCancel.Width, area.Y + area.Height + 10);
                //确定
                btnOk.Location = new Point(area.X + area.Width - btnOk.Width - btnCancel.Width, area.Y + area.Height + 10);
                //保存
                btnSave.Location = new Point(area.X + area.Width - btnOk.Width - btnSave.Width - btnCancel.Width, area.Y + area.Height + 10);
            }
            //设置显示
            btnOk.Visible = show;
            btnSave.Visible = show;
            btnCancel.Visible = show;
        }

        //获取屏幕图片
        private Bitmap GetScreen()
        {
            // FromHwnd(IntPtr.Zero) gives a Graphics for the whole desktop. Its device context is
            // the BitBlt source, and the bitmap's context is the destination.
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            Bitmap bitmap = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height, g);
            Graphics G1 = Graphics.FromImage(bitmap);
            IntPtr dc1 = g.GetHdc();
            IntPtr dc2 = G1.GetHdc();
            // copied records whether BitBlt ran. If the call throws, for example when gdi32 cannot
            // be loaded, the CopyFromScreen fallback below runs instead.
            bool copied = true;
            try
            {
                BitBlt(dc2, 0, 0, bitmap.Width, bitmap.Height, dc1, 0, 0, 13369376);
            }
            catch (Exception)
            {
                // 没有gdi32（Linux上的Mono）：下面用CopyFromScreen
                copied = false;
            }
            // Both device contexts are released and both Graphics objects disposed before the
            // fallback runs, because a Graphics cannot draw while its HDC is held out.
            G1.ReleaseHdc(dc2);
            g.ReleaseHdc(dc1);
            G1.Dispose();
            g.Dispose();
            if (!copied)
            {
                // The fallback copies the screen from origin (0,0) into the same bitmap through
                // the managed CopyFromScreen.
                using (Graphics G2 = Graphics.FromImage(bitmap))
                    G2.CopyFromScreen(0, 0, 0, 0, bitmap.Size);
            }
            return bitmap;
        }

        //创建锚点
        private void SetCursor()
        {
            // The cursor reflects the handle under the pointer: index -1 means none, 0 means
            // inside the selection (move), and 1 to 8 are the handles clockwise from the top-left.
            // Opposite handles therefore share a diagonal or straight resize cursor.
            Cursor sCursor = Cursors.Default;

            if (index == 1 || index == 5)
            {
                sCursor = Cursors.SizeNWSE;
            }
            else if (index == 2 || index == 6)
            {
                sCursor = Cursors.SizeNS;
            }
            else if (index == 3 || index == 7)
            {
                sCursor = Cursors.SizeNESW;
            }
            else if (index == 4 || index == 8)
            {
                sCursor = Cursors.SizeWE;
            }
            else if (index == 0)
            {
                sCursor = Cursors.SizeAll;
            }
            Cursor.Current = sCursor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.SuspendLayout();
            base.OnPaint(e);
            //截取出来的矩形区域.
            Rectangle sRec = GetSelectedRectangle();
            //传入画笔颜色,画出截取出来的矩形区域.
            e.Graphics.DrawRectangle(new Pen(Color.Green), sRec);
            //截取出的矩形区域,上面显示出它的大小.
            tiptext.Location = new Point(sRec.X, sRec.Y - 4 - tiptext.Height);
            // The four rectangles cover the screen minus the selection: a full-width band above
            // it, strips to its left and right, and a full-width band below. They are filled with
            // black at alpha 100, so only the selection stays at full brightness. For example, on
            // a 1920x1080 screen with selection (100,200,300,150) the rectangles are
            // (0,0,1920,200), (0,200,100,150), (400,200,1520,150) and (0,350,1920,730).
            GraphicsPath path = new GraphicsPath();
            //截取出来的矩形区域周边.
            int selx = sRec.X;
            int sely = sRec.Y;
            int selw = sRec.Width;
            int selh = sRec.Height;
            int scrw = Screen.PrimaryScreen.Bounds.Width;
            int scrh = Screen.PrimaryScreen.Bounds.Height;
            path.AddRectangle(new Rectangle(0, 0, scrw, sely));
            path.AddRectangle(new Rectangle(0, sely, selx, selh));
            path.AddRectangle(new Rectangle(selx + selw, sely, scrw - selx - selw, selh));
            path.AddRectangle(new Rectangle(0, sely + selh, scrw, scrh - sely - selh));


            //转换为区域,我们截取出来的矩形边缘区域
            Region region = new Region(path);
            //设置半透明
            SolidBrush br = new SolidBrush(Color.FromArgb(100, Color.Black));
            //传入画刷br,和区域region,截取出来的区域为最亮,其他区域变暗
            e.Graphics.FillRegion(br, region);
            
            // 绘制选择区域
            if (area != Rectangle.Empty)
            {
                // Handles are drawn only once a selection exists. Each one is the 6x6 green square
                // returned by GetHandleRect.
                for (int intPos = 1; intPos < 9; intPos++)
                {
                    //传入画刷颜色.
                    //传入截取的矩形区域,用画刷颜色填充
                    e.Graphics.FillRectangle(new SolidBrush(Color.Green), GetHandleRect(intPos));
                }
            }
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Returns area with a positive size for drawing, using the smaller corner as the origin.
        /// For example, area (300,50,-100,40) gives xEnd 200, so the result is (200,50,100,40).
        /// </summary>
        private Rectangle GetSelectedRectangle()
        {
            //鼠标开始坐标
            int xStart = area.X;
            int yStart = area.Y;
            //鼠标结束坐标
            int xEnd = area.X + area.Width;
            int yEnd = area.Y + area.Height;
            //拖动的矩形区域
            Rectangle sRec = new Rectangle(xStart, yStart,
                Math.Abs(area.Width), Math.Abs(area.Height));
            //重新定位,XY是各个区域四边,矩形区域坐标.
            if (xStart > xEnd) sRec.X = xEnd;
            if (yStart > yEnd) sRec.Y = yEnd;

            return sRec;
        }

        //判断选中区域属性
        private Rectangle GetHandleRect(int index)
        {

            // Handle centers are the corners and edge midpoints of area: 1 top-left, 2 top middle,
            // 3 top-right, 4 right middle, 5 bottom-right, 6 bottom middle, 7 bottom-left, 8 left
            // middle. The result is a 6x6 square centered on that point. With a negative size,
            // Right and Bottom still give the dragged corner.
            int xCenter, yCenter, xStart, yStart;

            xCenter = area.X + area.Width / 2;
            yCenter = area.Y + area.Height / 2;
            xStart = area.X;
            yStart = area.Y;
            switch (index)
            {
                case 1:
                    xStart = area.X;
                    yStart = area.Y;
                    break;
                case 2:
                    xStart = xCenter;
                    yStart = area.Y;
                    break;
                case 3:
                    xStart = area.Right;
                    yStart = area.Y;
                    break;
                case 4:
                    xStart = area.Right;
                    yStart = yCenter;
                    break;
                case 5:
                    xStart = area.Right;
                    yStart = area.Bottom;
                    break;
                case 6:
                    xStart = xCenter;
                    yStart = area.Bottom;
                    break;
                case 7:
                    xStart = area.X;
                    yStart = area.Bottom;
                    break;
                case 8:
                    xStart = area.X;
                    yStart = yCenter;
                    break;
            }

            Point point = new Point(xStart, yStart);
            return new Rectangle(point.X - 3, point.Y - 3, 6, 6);
        }

        //根据鼠标坐标，获取选择区域代表的数字。
        private int GetSelectedHandle(Point point)
        {
            //判断返回数字.
            int index = -1;
            // The first handle whose square holds the point wins. Any point inside area then
            // overrides the result to 0, so the part of a handle square that lies inside the
            // selection counts as a move rather than a resize.
            for (int intPos = 1; intPos < 9; intPos++)
            {
                if (GetHandleRect(intPos).Contains(point))
                {
                    index = intPos;
                    break;
                }
            }

            if (area.Contains(point)) index = 0;
            return index;
        }

        //鼠标按下
        //鼠标按下触发
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            //鼠标左键按下
            if (area == Rectangle.Empty && e.Button == MouseButtons.Left)
            {
                // The first press with nothing selected anchors area at the press point with zero
                // size. All eight handles then sit on that point, so GetSelectedHandle returns 1
                // and dragging moves the top-left corner while the anchor stays fixed. For
                // example, pressing at (100,100) and dragging to (250,180) gives
                // (250,180,-150,-80), which becomes (100,100,150,80) on release.
                area.Location = new Point(e.X, e.Y);
            }
            pot = new Point(e.X, e.Y);
            index = GetSelectedHandle(new Point(e.X, e.Y));
            // The buttons stay hidden while a button is held. On release, ToolBars(true)
            // right-aligns Cancel, OK and Save from right to left, 10 px below the selection. For
            // example, with area (100,100,300,200) and 40-wide buttons, Cancel goes to (360,310),
            // OK to (320,310) and Save to (280,310).
            ToolBars(false);
            SetCursor();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int xStart = area.Left;
            int yStart = area.Top;
            int xEnd = area.Right;
            int yEnd = area.Bottom;

            // The smaller coordinates become the origin and the sizes become absolute. For
            // example, Left 250 and Right 100 give X 100 and Width 150.
            area.X = Math.Min(xStart, xEnd);
            area.Y = Math.Min(yStart, yEnd);
            area.Width = Math.Abs(xStart - xEnd);
            area.Height = Math.Abs(yStart - yEnd);
            //重置坐标区域，并显示按钮
            ToolBars(true);
            //触发鼠标右键
            if (e.Button == MouseButtons.Right)
            {
                // A right-click with no selection closes the form. Otherwise it clears the
                // selection first, so a second right-click closes.
                if (area == Rectangle.Empty)
                    Close();
                else
                {
                    area = Rectangle.Empty;
                    ToolBars(false);
                    this.Invalidate();
                }
            }
            index = GetSelectedHandle(new Point(e.X, e.Y));
            SetCursor();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            //匹配锚点
            if (this.Capture == true)
            {
                // Capture is true while a button is held after pressing on the form, so dragging
                // reshapes the selection. Otherwise only the cursor follows the handle under the
                // pointer.
                MoveHandleTo(new Point(e.X, e.Y));
                this.Invalidate();
            }
            else
            {
                //是否包含
                index = GetSelectedHandle(new Point(e.X, e.Y));
                //设置样式
                SetCursor();
            }
        }

        //锚点使用
        private void MoveHandleTo(Point point)
        {
            // Starts from the current edges and replaces only those the grabbed handle controls.
            // The untouched edges keep the opposite side fixed.
            int left = area.Left;
            int top = area.Top;
            int right = area.Right;
            int bottom = area.Bottom;
            //如果是刚开始截图区域
            switch (index)
            {
                //重新计算截屏区域
                case 0:
                    // Index 0 shifts the rectangle by the distance from pot, keeps its size, and
                    // returns before the size label is updated.
                    area.X += point.X - pot.X;
                    area.Y += point.Y - pot.Y;
                    pot = point;
                    return;

                case 1:
                    left = point.X;
                    top = point.Y;
                    break;

                case 2:
                    top = point.Y;
                    break;

                case 3:
                    right = point.X;
                    top = point.Y;
                    break;

                case 4:
                    right = point.X;
                    break;

                case 5:
                    right = point.X;
                    bottom = point.Y;
                    break;

                case 6:
                    bottom = point.Y;
                    break;

                case 7:
                    left = point.X;
                    bottom = point.Y;
                    break;

                case 8:
                    left = point.X;
                    break;
            }
            pot = point;
            area.X = left;
            area.Y = top;
            // Width and Height go negative when an edge is dragged past the opposite one. For
            // example, Right 200 with left dragged to 250 gives -50; the label shows absolute
            // values.
            area.Width = right - left;
            area.Height = bottom - top;

             tiptext.Text = string.Format("{0}×{1}", Math.Abs(area.Width), Math.Abs(area.Height));
        }

        //双击事件,即截屏事件
        private void MouseCaptureForm_DoubleClick(object sender, EventArgs e)
        {
            // A double-click copies the crop to the clipboard and closes with OK.
            SaveToClipBoard();
            DialogResult = DialogResult.OK;
            Close();
        }

        //Esc 退出事件
        private void MouseCaptureForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape while the left button is held discards the selection in progress. Escape on
            // its own closes the form.
            if (e.KeyData == Keys.Escape && Control.MouseButtons == MouseButtons.Left)
            {
                area = Rectangle.Empty;
                ToolBars(false);
                this.Invalidate();
            }
            else if (e.KeyData == Keys.Escape)
            {
                Close();
                DialogResult = DialogResult.Cancel;
            }
        }

        //截屏引擎
        private void CaptureImage()
        {
            //判断是否为初始截图
            if (area == Rectangle.Empty) return;
            // The edges are clamped to the primary screen bounds and written back into area, so
            // area itself changes on each capture. For example, (-50,10,200,100) with screen left
            // 0 gives xStart 0, xEnd 150 and width 150.
            int xStart = area.Left;
            int xEnd = area.Right;
            int yStart = area.Top;
            int yEnd = area.Bottom;

            if (xStart < Screen.PrimaryScreen.Bounds.Left)
            {
                xStart = Screen.PrimaryScreen.Bounds.Left;
            }

            if (xEnd >Screen.PrimaryScreen.Bounds.Right)
            {
                xEnd = Screen.PrimaryScreen.Bounds.Right;
            }

            if (yStart < Screen.PrimaryScreen.Bounds.Top)
            {
                yStart = Screen.PrimaryScreen.Bounds.Top;
            }

            if (yEnd > Screen.PrimaryScreen.Bounds.Bottom)
            {
                yEnd = Screen.PrimaryScreen.Bounds.Bottom;
            }

            //具体坐标参数
            area.X = xStart;
            area.Y = yStart;
            area.Width = xEnd - xStart;
            area.Height = yEnd - yStart;

            // A selection that is fully off-screen or has zero size leaves img null, which callers
            // check.
            if (area.Width <= 0 || area.Height <= 0)
            {
                img = null;
            }
            else
            {
                // Crops from a copy of the background screenshot rather than the live screen, so
                // the pixels match what was on screen when the form opened.
                Bitmap bitmap = new Bitmap(BackgroundImage);
                img = bitmap.Clone(area, PixelFormat.Format32bppArgb);
            }
        }

        //保存到粘贴板中
        private void SaveToClipBoard()
        {
            //每次用截图内容调用这个函数之前,先调用截屏函数.
            CaptureImage();
            if (img == null) return;
            // Passing true asks the clipboard to keep the image after the application exits.
            Clipboard.SetDataObject(img,true);
        }

        //获取截图内容.
        public Image getImage() { return img; }

        //保存到本地
        private void SaveToFile()
        {
            SaveFileDialog savedia = new SaveFileDialog();
            savedia.Title = "保存图片...";
            savedia.Filter = "png|*.png|jpeg|*.jpg|bmp|*.bmp|gif|*.gif";
            //判断窗体显示
            if (savedia.ShowDialog() == DialogResult.OK)
            {
                string filenname = savedia.FileName.ToString();
                if (!string.IsNullOrEmpty(filenname))
                {
                    // The text after the last dot picks the format, and unmatched extensions keep
                    // PNG. For example, "a.JPG" saves as JPEG, while "a.jpeg" or a name without a
                    // dot saves as PNG.
                    string strfilename = filenname.Substring(filenname.LastIndexOf(".") + 1).ToString();//获取文件扩展名；
                    ImageFormat format = ImageFormat.Png;//验证图片扩展名-决定存储格式；
                    if (!string.IsNullOrEmpty(strfilename))
                    {
                        switch (strfilename.ToLower())
                        {
                            case "jpg":
                                format = ImageFormat.Jpeg;
                                break;
                            case "bmp":
                                format = ImageFormat.Bmp;
                                break;
                            case "gif":
                                format = ImageFormat.Gif;
                                break;
                            case "png":
                                format = ImageFormat.Png;
                                break;
                        };
                    } 
                    try
                    {
                        // The capture runs only after a file name is chosen. img is cleared after
                        // saving, so the OnFinised handlers called from OnClosing receive null
                        // after a file save.
                        CaptureImage();
                        if (img == null)
                        {
                            MessageBox.Show("截图失败！", "提示");
                            return;
                        }
                        img.Save(filenname, format);
                        img = null;
                    }
                    catch
                    {
                        MessageBox.Show("保存失败!");
                    }
                }
            }
        }

        //图片回调
        public delegate void Finised(Image image);
        /// <summary>
        /// Both accessors use a compare-exchange loop: read the current list, build the combined or
        /// reduced list, and store it only if the field is unchanged. Otherwise they retry with the
        /// value just seen.
        /// </summary>
        public event Finised OnFinised
        {
            add
            {
                Finised bm2;
                Finised bm3 = this.bm;
                do
                {
                    bm2 = bm3;
                    Finised value2 = (Finised)Delegate.Combine(bm2, value);
                    bm3 = System.Threading.Interlocked.CompareExchange<Finised>(ref this.bm, value2, bm2);
                }
                while ((object)bm3 != (object)bm2);
            }
            remove
            {
                Finised bm2;
                Finised bm3 = this.bm;
                do
                {
                    bm2 = bm3;
                    Finised value2 = (Finised)Delegate.Remove(bm2, value);
                    bm3 = System.Threading.Interlocked.CompareExchange<Finised>(ref this.bm, value2, bm2);
                }
                while ((object)bm3 != (object)bm2);
            }
        }

        //关闭窗体
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Subscribers receive img on every close. That is the crop after OK or a double-click,
            // or null when no capture ran, the selection was empty, or after a file save.
            base.OnClosing(e);
            if (bm != null)
            {
                bm(img);
            }
        }

        //销毁
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //样式
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCaptureScreen));
            this.tiptext = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tiptext
            // 
            this.tiptext.BackColor = System.Drawing.Color.DimGray;
            this.tiptext.ForeColor = System.Drawing.Color.Transparent;
            this.tiptext.Location = new System.Drawing.Point(86, 9);
            this.tiptext.Name = "tiptext";
            this.tiptext.Size = new System.Drawing.Size(85, 13);
            this.tiptext.TabIndex = 0;
            this.tiptext.Text = "1200*1200";
            this.tiptext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tiptext.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(0, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 20);
            this.btnOk.TabIndex = 22;
            this.btnOk.Text = "完成";
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(0, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(40, 20);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 20);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormCaptureScreen
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(456, 320);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tiptext);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCaptureScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "鼠标截屏";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.DoubleClick += new System.EventHandler(this.MouseCaptureForm_DoubleClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MouseCaptureForm_KeyDown);
            this.ResumeLayout(false);

        }
    }
}
