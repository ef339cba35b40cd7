/*
 * Shows friend-add verification requests for one WeChat account as owner-drawn rows in a list box,
 * each row carrying a real button control that is added to the list's child controls. Requests
 * enter through onNewMessage, add or an account switch, and leave through remove or clear; each
 * path first checks that the account matches mMeUser. The Agree button raises an event that
 * onUserAgreeAdd handles by sending through the account's service. Rows are painted manually in
 * OnPaint, using the hover index from mouse tracking and the current selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using System.Drawing.Drawing2D;
using com.solvetec.crm.WeixinApp;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// listbox 里面不能放 控件 ，只好画一个假的按钮，自己处理 点击 
    /// </summary>
    internal partial class FriendListBoxWithButton : ListBox
    {
        /// <summary>
        /// Fixed row height in pixels, used both for measuring items and for placing the separator
        /// line at each row's bottom edge.
        /// </summary>
        private const int ITM_H = 70;

        /// <summary>
        /// Index of the row under the mouse, or -1 when the pointer is over no row.
        /// </summary>
        private int _mouse_over = -1;
        /// <summary>
        /// Account whose requests are listed; every entry point compares against it by reference
        /// and ignores other accounts.
        /// </summary>
        private WXUser mMeUser = null;

        public FriendListBoxWithButton()
        {
            InitializeComponent();
            this.DrawMode = DrawMode.OwnerDrawVariable;
            // UserPaint with double buffering makes OnPaint draw the whole control, so the list
            // box never paints its own items.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.BorderStyle = BorderStyle.None;
            this.MouseWheel += new MouseEventHandler(Scroll_on_MouseWheel);
        }

        #region outter api
        /// <summary>
        /// Drops the message when the service is missing or belongs to another account; the sender
        /// is looked up in the service by the message's From field.
        /// </summary>
        public void onNewMessage(WXMsgVerify msg, IWXAccountService was)
        {
            if (msg == null) return;
            if (was == null || was.me != mMeUser) return;

            add(msg, was.me, was.get(msg.From));
        }


        public void onChangeAccount(WXUser user)
        {
            // Re-posts itself to the UI thread, because clear and the item loading touch Items and
            // child controls.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action)(() => onChangeAccount(user)));
                return;
            }
            // Old rows are removed before mMeUser changes, so a null user or an empty request list
            // leaves the box empty.
            clear();
            mMeUser = user;
            if (mMeUser == null) return;
            if (mMeUser.wxService.verifyMsgs == null || mMeUser.wxService.verifyMsgs.Count == 0) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action)(() =>
                    {
                        onChangeAccountImpl();
                    }));
            }
            else {
                onChangeAccountImpl();
            }
        }

        public void add(WXMsgVerify msg, WXUser me, WXUser sender)
        {
            addNew(msg, me, sender);
            this.Invalidate();
        }
        #endregion

        #region impl
        /// <summary>
        /// Works without invalidating; callers redraw once after adding one or many rows.
        /// </summary>
        private void addNew(WXMsgVerify msg, WXUser me, WXUser sender)
        {
            if (me != mMeUser) return;

            // Duplicates, judged by the item's isSame, are ignored, so replaying the service's
            // request list does not add the same row twice.
            if (isExists(msg)) return;
            FriendAddRequestItem itm = new FriendAddRequestItem();
            itm.reset(msg, me, sender);
            itm.mUserAgreeEvent += new onClickAgreeButton(onUserAgreeAdd);
            this.Items.Add(itm);
            // The button must be a child control so it can receive real clicks over the painted
            // row.
            this.Controls.Add(itm.button);
        }

        private bool isExists(WXMsgVerify msg)
        {
            if (this.Items == null || this.Items.Count == 0) return false;

            foreach (var x in this.Items)
            {
                FriendAddRequestItem itm = x as FriendAddRequestItem;
                if (itm == null) continue;
                if (itm.isSame(msg)) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns -1 for any null argument, otherwise the send result; only a result of 0 marks
        /// the request as agreed in the service.
        /// </summary>
        private int onUserAgreeAdd(WXMsgVerify msg, WXUser me, WXUser sender)
        {
            if (me == null || sender == null || msg == null) return -1;
            int ret = me.wxService.onSendMsg(me, sender, msg);
            if (ret == 0)
            {
                if (me.wxService != null) me.wxService.updateVerAgree(msg);
            }
            return ret;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            try
            {
                using (Pen p = new Pen(Color.FromArgb(50, Color.Black)))
                using (Brush b_mouse_c = new SolidBrush(Color.FromArgb(20, 37, 37, 37)))
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        FriendAddRequestItem itm = this.Items[i] as FriendAddRequestItem;
                        Rectangle itm_r = GetItemRectangle(i);
                        if (itm != null)
                        {
                            // Rows outside the visible client area are skipped.
                            if (!this.ClientRectangle.IntersectsWith(itm_r)) continue;

                            if (_mouse_over == i)
                            {
                                e.Graphics.FillRectangle(b_mouse_c, itm_r);
                            }
                            // Selection is filled after hover, so a selected row under the mouse
                            // shows the selection colour.
                            if (this.SelectedIndex == i) { e.Graphics.FillRectangle(Brushes.LightGray, itm_r); }

                            // Separator drawn at the row's top plus ITM_H, which is its bottom
                            // edge; for row 2 at the top with no scroll that is y = 140 + 70 =
                            // 210.
                            e.Graphics.DrawLine(p, new Point(itm_r.X, itm_r.Y + (ITM_H)), new Point(itm_r.X + this.Width, itm_r.Y + (ITM_H)));
                            using (Font ft = new Font("微软雅黑", 11)) itm.draw(e.Graphics, p, ft, itm_r);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            if (e.Index >= 0 && this.Items.Count > 0)
            {
                // Every real item gets the fixed 70-pixel height.
                e.ItemHeight = ITM_H;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            try
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    // The first row whose rectangle contains the pointer becomes the hover row and
                    // triggers a redraw.
                    if (GetItemRectangle(i).Contains(e.Location))
                    {
                        _mouse_over = i;
                        this.Invalidate();
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Reached when no row contains the pointer; the hover is reset without a redraw, and
            // OnMouseLeave does the redraw when the pointer exits.
            _mouse_over = -1;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouse_over = -1;
            this.Invalidate();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            this.Invalidate();
        }

        private void clear()
        {
            if (this.Items == null || this.Items.Count == 0) return;
            try
            {
                // Items are collected first and disposed only after Items is cleared, so the list
                // box holds no disposed item while they are torn down.
                List<FriendAddRequestItem> del = new List<FriendAddRequestItem>();
                foreach (var x in this.Items)
                {
                    FriendAddRequestItem itm = x as FriendAddRequestItem;
                    if (itm == null) continue;
                    // Unsubscribing and removing the button keeps clicks on old rows from reaching
                    // onUserAgreeAdd.
                    itm.mUserAgreeEvent -= new onClickAgreeButton(onUserAgreeAdd);
                    this.Controls.Remove(itm.button);
                    del.Add(itm);
                }

                this.Items.Clear();
                foreach (var x in del)
                {
                    FriendAddRequestItem itm = x as FriendAddRequestItem;
                    itm.Dispose();
                }
                del.Clear();
                del = null;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs even if teardown throws, so the box always ends up empty.
                this.Items.Clear();
            }
        }

        /// <summary>
        /// Wraps removeImpl so any failure during removal is swallowed.
        /// </summary>
        public void remove(WXMsgVerify msg, WXUser me) 
        {
            try
            {
                removeImpl(msg, me);
            }
            catch (Exception)
            {
            }
        }

        public void removeImpl(WXMsgVerify msg, WXUser me)
        {
            if (me == null || msg == null) return;
            if (me != mMeUser) return;
            if(this.Items.Count == 0) return;

            FriendAddRequestItem del = null;
            foreach (var x in this.Items)
            {
                FriendAddRequestItem itm = x as FriendAddRequestItem;
                if (itm == null) continue;
                // Only the first matching row is removed.
                if (itm.isSame(msg))
                {
                    del = itm;
                    break;
                }
            }

            if (del == null) return;

            del.mUserAgreeEvent -= new onClickAgreeButton(onUserAgreeAdd);
            this.Controls.Remove(del.button);

            this.Items.Remove(del);
            this.Invalidate();
        }

        private void onChangeAccountImpl()
        {
            if (mMeUser.wxService.verifyMsgs.Count == 0) return;
            this.SuspendLayout();
            foreach (WXMsgVerify msg in mMeUser.wxService.verifyMsgs)
            {
                addNew(msg, mMeUser, mMeUser.wxService.get(msg.From));
            }
            this.ResumeLayout();

            this.Invalidate();
        }

        /// <summary>
        /// Refreshes the first matching row's data for the current account, passing no sender; the
        /// loop casts every entry, so it expects the list to hold only FriendAddRequestItem
        /// entries.
        /// </summary>
        public void reset(WXUser me, WXMsgVerify msg) 
        {
            if (me == null || msg == null) return;
            if (me != mMeUser) return;

            foreach (FriendAddRequestItem itm in this.Items)
            {
                if (itm.isSame(msg))
                {
                    itm.reset(msg, me, null);
                    return;
                }
            }
        }
        #endregion

        #region mouse wheel
        private void Scroll_on_MouseWheel(object sender, MouseEventArgs args)
        {
            mouseWheelScroll(args);
        }

        public void mouseWheelScroll(MouseEventArgs args)
        {
            // Wheel delta 120 (one notch up) gives -2 here, and a target index of TopIndex - 2
            // clamped to the range 0 to Items.Count.
            int scrol = -(args.Delta / 60);
            int tmp_ndx = this.TopIndex + scrol;
            if (tmp_ndx < 0) tmp_ndx = 0;
            if (tmp_ndx > this.Items.Count) tmp_ndx = this.Items.Count;

            // Our scrolling function to scroll up/down the ListBox based on the wheel state
            wheelScroll(tmp_ndx, args);
        }

        /// <summary>
        /// Moves TopIndex by one row, up for a positive delta and down otherwise, stopping at the
        /// top and below Items.Count.
        /// </summary>
        private void wheelScroll(int ndx, MouseEventArgs args)
        {
            if (this.Items == null) return;
            //get mouse wheel direction
            if (args.Delta > 0) //up
            {
                if (this.TopIndex == 0) return;
                if (this.TopIndex > 0 && Items.Count > 0)
                    this.TopIndex--; //scroll up
            }
            else //down
            {
                if (this.TopIndex < Items.Count)
                {
                    this.TopIndex++; //scroll down
                }
            }
        }
        #endregion
    }
}
