using System;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.objs;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// 好友列表：每行画出好友的头像和显示名（项为 WXUser）
    /// </summary>
    public class WFriendsList : ListBox
    {
        private const int ROW_HEIGHT = 36;

        public WFriendsList()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = ROW_HEIGHT;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            e.DrawBackground();
            object o = Items[e.Index];
            WXUser u = o as WXUser;
            string text = u == null ? Convert.ToString(o) : u.ShowName;
            int x = e.Bounds.Left + 2;
            if (u != null && u.Icon != null)
            {
                e.Graphics.DrawImage(u.Icon, new Rectangle(x, e.Bounds.Top + 2, ROW_HEIGHT - 4, ROW_HEIGHT - 4));
            }
            x += ROW_HEIGHT;
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (Brush b = new SolidBrush(selected ? SystemColors.HighlightText : ForeColor))
            {
                e.Graphics.DrawString(text ?? "", Font, b, x, e.Bounds.Top + (ROW_HEIGHT - Font.Height) / 2);
            }
            e.DrawFocusRectangle();
        }
    }
}
