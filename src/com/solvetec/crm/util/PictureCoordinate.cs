/*
 * Lays pictures out left to right and top to bottom on a grid sized from the screen. The
 * constructor fixes the column and row counts (at least 2), gaps of 20 across and 40 down, and a
 * start margin of 24, and derives one picture size from them. The point methods then give the
 * picture corner for each index, or the positions of the labels below it.
 */
using System.Drawing;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 指定屏幕图片布局规则
    /// 按照从左至右，从上至下的顺序存储
    /// </summary>
    public class PictureCoordinate
    {
        int screen_width_;
        int screen_height_;
        /// <summary>
        /// 每行的个数至少为 2
        /// </summary>
        int w_count_;
        int h_count_;

        int x_dist_;
        int y_dist_;

        int start_x_;
        int start_y_;


        int width_;
        int height_;

        public PictureCoordinate(int screen_width, int screen_height, int w_count, int h_count)
        {
            screen_width_ = screen_width;
            screen_height_ = screen_height;
            w_count_ = w_count;
            h_count_ = h_count;

            // Counts under 2 are raised to 2, so a w_count of 1 lays out two columns.
            if (w_count_ < 2)
            {
                w_count_ = 2;
            }
            if (h_count_ < 2)
            {
                h_count_ = 2;
            }

            x_dist_ = 20;
            y_dist_ = 40;

            start_x_ = 24;
            start_y_ = 24;

            // Integer division truncates: a 1024x768 screen with 4 columns and 3 rows gives width
            // (1024-24-80)/4 = 230 and height (768-24-120)/3 = 208.
            width_ = (screen_width - start_x_ - w_count_ * x_dist_) / w_count_;
            height_ = (screen_height - start_y_ - h_count_ * y_dist_) / h_count_;
        }

        /// <summary>
        /// 图片宽度
        /// </summary>
        public int Width
        {
            get
            {
                return width_;
            }
        }
        /// <summary>
        /// 图片高度
        /// </summary>
        public int Height
        {
            get
            {
                return height_;
            }
        }

        /// <summary>
        /// 获得图片的坐标位置
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Point getPoint(int index)
        {
            // With those sizes, index 5 is row 1, column 1, at (24+250, 24+248) = (274, 272);
            // indexes past the last row are not limited.
            int row = index / w_count_;
            int col = index % w_count_;
            return new Point(start_x_ + col * (x_dist_ + width_), start_y_ + row * (y_dist_ + height_));
        }

        public Point getDetailTextPoint(int index)
        {
            int row = index / w_count_;
            int col = index % w_count_;
            // The label row sits 10 below the picture's bottom edge, so index 0 gives (24, 242);
            // the other label methods shift x by 30, 60, 90 and 140 on the same row.
            return new Point(start_x_ + col * (x_dist_ + width_), start_y_ + row * (y_dist_ + height_) + height_ + 10);
        }
        public Point getDelTextPoint(int index)
        {
            int row = index / w_count_;
            int col = index % w_count_;
            return new Point(start_x_ + col * (x_dist_ + width_) + 30, start_y_ + row * (y_dist_ + height_) + height_ + 10);
        }
        public Point getAllocTextPoint(int index)
        {
            int row = index / w_count_;
            int col = index % w_count_;
            return new Point(start_x_ + col * (x_dist_ + width_) + 60, start_y_ + row * (y_dist_ + height_) + height_ + 10);
        }
        public Point getCheckPoint(int index)
        {
            int row = index / w_count_;
            int col = index % w_count_;
            return new Point(start_x_ + col * (x_dist_ + width_) + 90, start_y_ + row * (y_dist_ + height_) + height_ + 10);
        }
        public Point getUserTextPoint(int index)
        {
            int row = index / w_count_;
            int col = index % w_count_;
            return new Point(start_x_ + col * (x_dist_ + width_) + 140, start_y_ + row * (y_dist_ + height_) + height_ + 10);
        }
    }
}
