using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// 未读消息数的红色标记：init()预先画好1到99的标记，列表画行时取用；超过99显示"99+"
    /// </summary>
    public static class UnReadFlagImage
    {
        private static Dictionary<int, Image> mFlags = new Dictionary<int, Image>();
        private const int MAX_COUNT = 100;

        public static void init()
        {
            lock (mFlags)
            {
                if (mFlags.Count > 0)
                    return;
                for (int i = 1; i <= MAX_COUNT; i++)
                {
                    mFlags[i] = draw(i < MAX_COUNT ? i.ToString() : "99+");
                }
            }
        }

        /// <summary>
        /// 未读数的标记，0或负数没有标记(null)
        /// </summary>
        public static Image get(int count)
        {
            if (count <= 0)
                return null;
            init();
            lock (mFlags)
            {
                return mFlags[Math.Min(count, MAX_COUNT)];
            }
        }

        private static Image draw(string text)
        {
            int w = text.Length > 1 ? 10 + 6 * text.Length : 16;
            Bitmap bmp = new Bitmap(w, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font f = new Font("宋体", 8))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(Brushes.Red, 0, 0, w - 1, 15);
                SizeF sz = g.MeasureString(text, f);
                g.DrawString(text, f, Brushes.White, (w - sz.Width) / 2, (16 - sz.Height) / 2);
            }
            return bmp;
        }
    }
}
