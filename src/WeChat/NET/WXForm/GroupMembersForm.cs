/*
 * Shows a group chat's members as 64x64 icon tiles and opens the invite, kick and member-info
 * dialogs from them. When reset finds every cached member complete, it fills the list at once.
 * Otherwise it adds the fixed tiles and starts a background thread that fetches the group; the
 * service calls back through runCallback, and callback_style marshals each member onto the UI
 * thread. The mbStop flag is shared with that thread and the fill loop: 0 while loading, 1 when
 * stopped. Closing sets it to 1 and aborts the thread. The click handlers rely on the invite tile
 * being at index 0 and the kick tile at index 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using SampleDocking;
using System.Threading;
using System.Collections.Generic;
using WeChat.NET.WXForm;
using System.Linq;
using Wechat.WXForm.Controls;
using com.solvetec.crm.WeixinApp;
namespace WeChat.NET.WXForm
{
    public partial class GroupMembersForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm,com.solvetec.crm.WeixinApp.IWXAsyncCallback
    {
        private WXUser mGroup = null;
        private WXUser mMe = null;
        private IWXMainUI mMainUI = null;
        private Thread mThread = null;
        /// <summary>
        /// Starts at 1, so callbacks that arrive before reset has run are refused.
        /// </summary>
        private int mbStop = 1;
        public GroupMembersForm(WXUser u, WXUser me, IWXMainUI MainUI)
        {
            InitializeComponent();
            mGroup = u;
            mMe = me;
            mMainUI = MainUI;
        }

        private void GroupMembersForm_Load(object sender, EventArgs e)
        {
            listView_GROUP_MEMBERS.Scrollable = true;
            listView_GROUP_MEMBERS.View = View.LargeIcon;

            // A negative result means the group name failed validation, so the form closes without
            // showing anything.
            if (reset(mGroup) < 0)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Returns -1, and clears the list, unless the user name has at least two characters and
        /// its second character is '@'. Returns 0 in every other case, whether the list was filled
        /// now or is being loaded.
        /// </summary>
        private int reset(WXUser u)
        {
            if (u == null || u.UserName == null || u.UserName.Length < 2 || u.UserName[1] != '@')
            {
                listView_GROUP_MEMBERS.Items.Clear();
                return -1;
            }
            mGroup = u;
            this.Text = "群聊:" + mGroup.NickName;

            // Must be cleared before filling: both fillMembers and callback_style stop as soon as
            // mbStop is 1.
            mbStop = 0;

            if (isNeedUpdateGroup() == false)
            {
                fillMembersWrap();
                return 0;
            }

            listView_GROUP_MEMBERS.Items.Clear();
            ImageList imgLst = new ImageList();
            imgLst.ImageSize = new Size(64, 64);
            // A new image list is built per reset, so image indexes restart at 0 together with the
            // cleared items.
            listView_GROUP_MEMBERS.LargeImageList = imgLst;
            WeixinGroupMembersInfo mem = new WeixinGroupMembersInfo();
            mem.headerImageFileName = Application.StartupPath + "\\image\\add_group_member.png";
            mem.icon = fileutils.FileUtils.FromFile(mem.headerImageFileName);
            addItem(imgLst, mem);

            if (u.IsOwner == 1)
            {
                mem = new WeixinGroupMembersInfo();
                mem.headerImageFileName = Application.StartupPath + "\\image\\kick_group_member.png";
                mem.icon = fileutils.FileUtils.FromFile(mem.headerImageFileName);
                addItem(imgLst, mem);
            }

            mThread = new Thread(new ThreadStart(delegate()
            {
                // With no service the thread ends here and mbStop stays 0.
                if (u.wxService == null) return;
                // fetched even when the account has loaded the icons meanwhile: only the fetch adds the members here
                {
                    WXAccountService wsp = u.wxService as WXAccountService;
                    List<WXUser> t = new List<WXUser>();
                    t.Add(mGroup);
                    wsp.wxbatchGetGroups(t, (IWXAsyncCallback)this);
                }
                // Marks loading done, so later runCallback calls return -1.
                mbStop = 1;
            }));
            mThread.IsBackground = true;
            mThread.Start();
            return 0;            
        }

        private void fillMembersWrap()
        {
            fillMembers();
        }

        /// <summary>
        /// Returns false for a missing or empty member set, and true as soon as any member has no
        /// icon or has none of its four name fields. For example, one member with only an Alias set
        /// still counts as complete.
        /// </summary>
        private bool isNeedUpdateGroup()
        {
            if (mGroup == null || mGroup.groupMembers() == null)
                return false;
            Dictionary<string, WeixinGroupMembersInfo> mbs = mGroup.groupMembers().members();
            if (mbs == null || mbs.Count == 0)
                return false;
            foreach (var v in mbs)
            {
                if (v.Value.icon == null) return true;
                if (v.Value.nick_name == null && v.Value.remark_name == null
                    && v.Value.display_name == null && v.Value.Alias == null)
                    return true;
            }
            return false;
        }

        private void fillMembers()
        {
            listView_GROUP_MEMBERS.Items.Clear();
            Dictionary<string, WeixinGroupMembersInfo> mbs1 = new Dictionary<string, WeixinGroupMembersInfo>();
            // The fixed tiles go in first so they keep indexes 0 and 1. If an image file fails to
            // load, its tile is left out and every later index shifts down by one.
            addAddMember(mbs1);
            if (mGroup.IsOwner == 1) addKickMember(mbs1);
            Dictionary<string, WeixinGroupMembersInfo> mbs2 = mGroup.groupMembers().members();
            // ToDictionary throws if a member key equals one of the fixed tile keys.
            mbs1 = mbs1.Concat(mbs2).ToDictionary(k => k.Key, v => v.Value);
            if (mbs1 == null || mbs1.Count == 0) return;

            ImageList imgLst = new ImageList();
            imgLst.ImageSize = new Size(64, 64);
            listView_GROUP_MEMBERS.LargeImageList = imgLst;
            listView_GROUP_MEMBERS.BeginUpdate();
            foreach (var m in mbs1)
            {
                // Lets a close during the fill stop adding items.
                if (mbStop == 1) break;
                addItem(imgLst, m.Value);
            }
            listView_GROUP_MEMBERS.EndUpdate();
        }

        private void GroupMembersForm_Deactivate(object sender, EventArgs e)
        {
        }

        private void listView_GROUP_MEMBERS_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView.SelectedIndexCollection si = listView_GROUP_MEMBERS.SelectedIndices;
            if (si == null || si.Count == 0 || listView_GROUP_MEMBERS.Items == null) return;

            int i = si[0];
            // Index 0 is the invite tile and has no member behind it.
            if (i < 0 || i >= listView_GROUP_MEMBERS.Items.Count || i == 0)
                return;
            ListViewItem lst = listView_GROUP_MEMBERS.Items[i];
            if (lst == null || lst.Tag == null) return;
            WeixinGroupMembersInfo wgmi = lst.Tag as WeixinGroupMembersInfo;
            // Tiles without a user name, such as the fixed ones, open no info dialog.
            if (wgmi == null || wgmi.user_name == null || wgmi.user_name.Trim().Equals(""))
                return;

            ShowGroupMemberInfo sgmi = new ShowGroupMemberInfo(mGroup,wgmi, mMainUI,this);
            Point sp = new Point(0, 0);
            sp = this.PointToScreen(sp);
            // Centres the dialog horizontally over this form. With Width 326 and a dialog 300
            // wide, the offset is 13.
            sp.X += (Width - sgmi.Width) / 2;
            // Height minus client height is the title bar and border, so the dialog starts 32
            // pixels below them.
            sp.Y += (Height - ClientRectangle.Height) + 32;
            sgmi.Location = sp;
            sgmi.ShowDialog();
            // Reads the names again from the same info object once the modal dialog returns; a
            // non-empty remark name wins over the nick name.
            lst.Text = wgmi.nick_name;
            if (wgmi.remark_name != null && wgmi.remark_name.Length > 0)
                lst.Text = wgmi.remark_name;
        }

        private void GroupMembersForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            mbStop = 1;
            if (mThread != null)
            {
                mThread.Abort();
                mThread = null;
            }
            mGroup = null;
        }

        private void addAddMember(Dictionary<string, WeixinGroupMembersInfo> mbs)
        {
            if (mbs == null) return;
            string f1 = Application.StartupPath + "\\image\\add_group_member.png";
            WeixinGroupMembersInfo wgmi = new WeixinGroupMembersInfo();
            wgmi.headerImageFileName = f1;
            wgmi.icon = fileutils.FileUtils.FromFile(f1);
            if (wgmi.icon != null)
            {
                mbs.Add("", wgmi);
            }
        }

        private void addKickMember(Dictionary<string, WeixinGroupMembersInfo> mbs)
        {
            if (mbs == null) return;
            string f1 = Application.StartupPath + "\\image\\kick_group_member.png";
            WeixinGroupMembersInfo wgmi = new WeixinGroupMembersInfo();
            wgmi.icon = fileutils.FileUtils.FromFile(f1);
            wgmi.headerImageFileName = f1;
            if (wgmi.icon != null)
            {
                mbs.Add("踢除群成员", wgmi);
            }
        }
        private void listView_GROUP_MEMBERS_MouseClick(object sender, MouseEventArgs e)
        {
            ListView.SelectedIndexCollection si = listView_GROUP_MEMBERS.SelectedIndices;
            if (si == null || si.Count == 0 || listView_GROUP_MEMBERS.Items == null) return;

            // Clicks do nothing unless the current account's user name has at least three
            // characters.
            if (mMe == null || mMe.UserName.Length < 3)
                return;
            int i = si[0];
            if (i < 0 || i >= listView_GROUP_MEMBERS.Items.Count)
                return;
            ListViewItem lst = listView_GROUP_MEMBERS.Items[i];
            if (lst == null || lst.Tag == null) return;

            if (i == 0)
            {
                AddGroupMemberForm agmf = new AddGroupMemberForm();
                IWXAccountService s = mMe.wxService;
                agmf.reset(s, mGroup, false,0);
                agmf.Text = "邀请好友";
                agmf.Show();
                this.Close();
            }
            else if (mGroup.IsOwner == 1 && i == 1)
            {
                KickFriendMemberForm kfmf = new KickFriendMemberForm(mGroup);
                kfmf.Text = "踢除群成员";
                // This form closes before the kick dialog is shown modally.
                this.Close();
                kfmf.ShowDialog();
            }
        }

        private int callback_style(object groupUser, object membs)
        {
            // Returns -1 to tell the caller to stop once the form has stopped or the arguments are
            // null. Any other case returns 0, even when the objects are of the wrong type.
            if (mbStop != 0 || groupUser == null || membs == null) return -1;
            WXUser wu = groupUser as WXUser;
            WeixinGroupMembersInfo wgmi = membs as WeixinGroupMembersInfo;
            ImageList imgLst = listView_GROUP_MEMBERS.LargeImageList;
            if (imgLst == null || wu == null || wgmi == null) return 0;
            // the members come on the loading thread; the list is changed on its own thread
            if (this.InvokeRequired)
                this.Invoke(new Action(() => addItem(imgLst, wgmi)));
            else
                addItem(imgLst, wgmi);
            return 0;
        }

        private void addItem(ImageList imglst, WeixinGroupMembersInfo info)
        {
            ListViewItem item = new ListViewItem();
            Image ima1 = fileutils.FileUtils.FromFile(info.headerImageFileName);
            if(ima1 == null)
            {
                ima1 = Wechat.WXForm.Properties.Resources.defaulthdr;
            }
            // The image count before the add is the index the new image receives. With 2 images
            // already present, the item uses index 2.
            item.ImageIndex = imglst.Images.Count;
            imglst.Images.Add(ima1);
            if (info.remark_name != null && info.remark_name.Length > 0)
                item.Text = info.remark_name;
            // Falls back to the nick name when the remark name is null or empty.
            if(item.Text == null || item.Text.Length == 0) item.Text = info.nick_name;
            item.Tag = info;
            listView_GROUP_MEMBERS.Items.Add(item);
        }

        /// <summary>
        /// Entry point used by the account service; each call delivers one member.
        /// </summary>
        public int runCallback(object sender, object result)
        {
            return callback_style(sender,result);
        }
    }
}
