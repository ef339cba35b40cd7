using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.objs;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// 微信号或联系人列表：每行头像、名称、最后一条消息和未读数标记，项是WXUser
    /// </summary>
    public class WChatList : ListBox
    {
        private const int ITM_H = 48;

        public WChatList()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.ItemHeight = ITM_H;
            this.BorderStyle = BorderStyle.None;
            this.IntegralHeight = false;
        }

        /// <summary>
        /// 双击或回车选中的用户
        /// </summary>
        public event Action<WXUser> UserChoosed = null;

        public WXUser SelectedUser
        {
            get { return this.SelectedItem as WXUser; }
        }

        /// <summary>
        /// 用新的列表替换全部行；null清空
        /// </summary>
        public void reset(IEnumerable<object> users)
        {
            this.BeginUpdate();
            this.Items.Clear();
            if (users != null)
            {
                foreach (object o in users)
                {
                    if (o is WXUser)
                        this.Items.Add(o);
                }
            }
            this.EndUpdate();
        }

        /// <summary>
        /// 放到第一行，已在列表中的移上去
        /// </summary>
        public void insertTop(WXUser u)
        {
            if (u == null)
                return;
            object sel = this.SelectedItem;
            int i = this.Items.IndexOf(u);
            if (i == 0)
            {
                this.Invalidate();
                return;
            }
            if (i > 0)
                this.Items.RemoveAt(i);
            this.Items.Insert(0, u);
            if (sel != null)
                this.SelectedItem = sel;
        }

        /// <summary>
        /// 选中的行上移(keyUp>0)或下移一行，并作为选中的用户通知
        /// </summary>
        public void moveSelect(int keyUp)
        {
            if (this.Items.Count == 0)
                return;
            int i = this.SelectedIndex + (keyUp > 0 ? -1 : 1);
            if (i < 0 || i >= this.Items.Count)
                return;
            this.SelectedIndex = i;
            choose();
        }

        public void choose()
        {
            WXUser u = this.SelectedUser;
            if (u != null && UserChoosed != null)
                UserChoosed(u);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int i = this.IndexFromPoint(e.Location);
            if (i < 0)
                return;
            this.SelectedIndex = i;
            choose();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Return)
                choose();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= this.Items.Count)
                return;
            WXUser u = this.Items[e.Index] as WXUser;
            Rectangle r = e.Bounds;
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (Brush back = new SolidBrush(selected ? Color.FromArgb(198, 198, 198) : this.BackColor))
                e.Graphics.FillRectangle(back, r);
            if (u == null)
                return;
            Image icon = null;
            try
            {
                icon = u.Icon;
            }
            catch (Exception)
            {
            }
            if (icon != null)
                e.Graphics.DrawImage(icon, new Rectangle(r.X + 4, r.Y + 4, ITM_H - 8, ITM_H - 8));
            else
                e.Graphics.DrawRectangle(Pens.LightGray, r.X + 4, r.Y + 4, ITM_H - 9, ITM_H - 9);

            Image flag = UnReadFlagImage.get(u.unReadMsgCount);
            if (flag != null)
                e.Graphics.DrawImage(flag, r.X + ITM_H - 4 - flag.Width / 2, r.Y + 1);

            int x = r.X + ITM_H + 2;
            using (Font fName = new Font(this.Font.FontFamily, 10))
                e.Graphics.DrawString(u.ShowName ?? "", fName, Brushes.Black, x, r.Y + 5);
            WXMsg last = null;
            try
            {
                last = u.GetLatestMsg();
            }
            catch (Exception)
            {
            }
            if (last != null && last.Msg != null)
            {
                using (Font fMsg = new Font(this.Font.FontFamily, 8))
                    e.Graphics.DrawString(last.Msg, fMsg, Brushes.Gray, new RectangleF(x, r.Y + 26, r.Width - x - 2, 16));
            }
            e.Graphics.DrawLine(Pens.Gainsboro, r.X, r.Bottom - 1, r.Right, r.Bottom - 1);
        }
    }
}
