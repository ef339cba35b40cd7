/*
 * Shows the user's common phrases as a tree in a user control. The constructor loads every record
 * for the current user from the greeting database into mGlist. Then search rebuilds the tree from
 * that list, starting at records whose parentid is -1 and recursing through child ids. The add,
 * modify and delete menu items open dialogs whose results update mGlist through event handlers,
 * after which the whole tree is rebuilt. Refresh reloads from the database. Double-clicking a node
 * without children passes its text to the main UI.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeChatDB;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using SampleDocking;

namespace Wechat.WXForm
{
    public partial class GreetTreeListForm : UserControl
    {
        /// <summary>
        /// 使用List来储存常用语信息
        /// </summary>
        private List<GreetInfo> mGlist;
        /// <summary>
        /// Receives the chosen phrase text when a node is double-clicked.
        /// </summary>
        private IWXMainUI mMainUI = null;
        private IGreetDB db = null;

        /**
         * 创建一个常用语树
         * @param ui 主界面
         */
        public GreetTreeListForm(IWXMainUI ui)
        {
            InitializeComponent();
            mMainUI = ui;
            // db has to be set before getAllLst, and mGlist has to be loaded before search reads
            // it.
            db=WeChatDBApp.getGreetDB();
            getAllLst();
            search();
        }

        //搜索 用于刷新
        private void search()
        {
            // The tree is always rebuilt from scratch from mGlist; node state such as expansion is
            // not kept across a rebuild.
            treeViewGreet.Nodes.Clear();
            BindRoot();

            if (Config.IS_PHRASE_EXPANDALL)
            {
                treeViewGreet.ExpandAll();
            }
        }

        //绑定根节点
        private void BindRoot()
        {
            List<GreetInfo> llist = new List<GreetInfo>();  //最高父亲节点信息
            getRootLst(llist);
            if (llist.Count > 0)
            {
                //添加节点到树控件中
                foreach (GreetInfo info in llist)
                {
                    TreeNode node = new TreeNode();
                    // The record id is stored as the node's tag; the menu handlers convert it back
                    // to look records up.
                    node.Tag = info.id;

                    node.Text = info.name.ToString();
                    // Type 0 records get image 0 and all others image 1; root nodes always show
                    // the name.
                    if (info.type == 0)
                    {
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                    }
                    else
                    {
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 1;
                    }
                    treeViewGreet.Nodes.Add(node);
                    BindChild(node, info.id);  //添加子节点
                }
            }
        }

        //添加子节点
        private void BindChild(TreeNode fNode, int id)
        {
            List<GreetInfo> llist = new List<GreetInfo>();  //子节点信息
            getChildList(llist, id);
            if (llist.Count == 0 || llist == null)
                return;
            else
            {
                //添加节点到树控件中
                foreach (GreetInfo info in llist)
                {
                    TreeNode node = new TreeNode();

                    node.Tag = info.id;
                    // Type 0 nodes show their name and image 0. Other nodes show their content
                    // with image 2, so phrase text is what a double-click sends.
                    if (info.type == 0)
                    {
                        node.ImageIndex = 0;
                        node.Text = info.name.ToString();
                        node.SelectedImageIndex = 0;
                    }
                    else
                    {
                        node.ImageIndex = 2;
                        node.SelectedImageIndex = 2;
                        node.Text = info.content.ToString();
                    }
                    fNode.Nodes.Add(node);

                    BindChild(node, info.id);  //添加子节点
                }
            }
        }

        /**
         * 拷贝操作
         */
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int id = 0;
            try
            {
                // Throws when nothing is selected; the id then stays 0.
                id = Convert.ToInt32(treeViewGreet.SelectedNode.Tag);

            }
            catch (Exception ex)
            {

            }

            GreetInfo gits = new GreetInfo();
            // Reads the record from the database, not from mGlist. Records with empty content,
            // such as folders, copy nothing.
            db.getInfo(id, gits);

            if (gits.content == null || gits.content.Equals(""))
            {
                return;
            }
            else
            {
                Clipboard.SetDataObject(gits.content);
            }
        }

        //双击节点事件，将选中的文字发送出去
        private void treeViewGreet_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null)//判断节点
            {
                int count = e.Node.Nodes.Count;
                // Only nodes without children send text. A type 0 folder with no children sends
                // its name.
                if (count <= 0)//没有叶子的节点
                {
                    // Nodes built here never set a tooltip, so their Text is what is sent.
                    string text = e.Node.ToolTipText;
                    if (text == null || text.Length == 0)
                        text = e.Node.Text;

                    mMainUI.onCommonWords(text);
                }
            }
        }

        //添加树节点
        private void AddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WXGreetModifyForm node = new WXGreetModifyForm();
            node.Text = "新建常用语";
            // The dialog reports the new record through this event, which appends it to mGlist
            // before the rebuild below.
            node.mAddListEventHandle += new WXGreetModifyForm.addListEventHandler(addIntoGList);
            node.ShowDialog();
            search();
        }

        //添加修改节点
        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int id = 0;
            try
            {
                id = Convert.ToInt32(treeViewGreet.SelectedNode.Tag);
            }
            catch(Exception e1)
            {

            }

            // An id of 0 means no selection or an unreadable tag, and nothing opens.
            if (id> 0)
            {
                GreetInfo info = new GreetInfo();
                try{
                    getInfo(id, info);
                }
                catch(Exception e1)
                {

                }

                if (info != null)
                {
                    // Status 1 marks a record that cannot be edited here. If the id is not in
                    // mGlist, getInfo leaves info at its defaults and editing is allowed.
                    if (info.status == 1)
                    {
                        CrmMessageBox.Show("不能修改此常用语，请联系管理员", "提醒窗口", MessageBoxButtons.OK);
                        return;
                    }
                }

                WXGreetModifyForm node = new WXGreetModifyForm(id);
                node.Text = "修改常用语";
                node.mModifyEventHandle += new WXGreetModifyForm.modifyListEventHandler(modifyGList);
                node.ShowDialog();
                search();
            }
        }

        //删除树节点
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int id = 0;
            try
            {
                id = Convert.ToInt32(treeViewGreet.SelectedNode.Tag);
            }
            catch(Exception e1)
            {

            }

            if (id > 0)
            {
                if (DialogResult.Yes == CrmMessageBox.Show("你确定要删除这条记录吗", "提醒窗口", MessageBoxButtons.YesNo))
                {
                    IGreetDB db = WeChatDBApp.getGreetDB();
                    db.deleteAll(id);
                    // Only the record with this id leaves mGlist. Its descendants stay in the
                    // cache but can no longer be reached from a root, so the rebuilt tree hides
                    // them.
                    deleteInfo(id);
                    search();
                }
            }
        }
        #region 按目录树节点ID查询节点信息
        private void RefushToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Replaces mGlist with a fresh load, dropping any cached edits.
            getAllLst();
            search();
        }

        /// <summary>
        /// Copies the matching record's fields into the caller's object and returns 0; returns -1
        /// and leaves the object alone when no id matches.
        /// </summary>
        private int getInfo(int greetId, GreetInfo info)
        {
            int ret = -1;
            foreach (GreetInfo gi in mGlist)
            {
                if (gi.id == greetId)
                {
                    info.id = gi.id;
                    info.parentid = gi.parentid;
                    info.type = gi.type;
                    info.name = gi.name;
                    info.content = gi.content;
                    info.user_id = gi.user_id;
                    info.status = gi.status;
                    ret = 0;
                    break;
                }
            }
            return ret;
        }
        #endregion

        //删除目录
        private int deleteInfo(int greetId)
        {
            int ret = -1;
            foreach (GreetInfo gi in mGlist)
            {
                if (gi.id == greetId)
                {
                    // The loop breaks right after removing, because continuing a foreach over a
                    // list that has just been changed throws.
                    mGlist.Remove(gi);
                    ret = 0;
                    break;
                }
            }
            return ret;
        }

        /**
         * 把一个节点添加进列表中
         */
        private void addIntoGList(GreetInfo info)
        {
            mGlist.Add(info);
        }       

        /**
         * 获取所有的常用语列表
         */
        void getAllLst()
        {
            mGlist = new List<GreetInfo>();
            // Loads only the records belonging to the current run context's user id.
            db.getAll(mGlist, WeChatRunContext.getInstance().user_id);
        }

        /**
         * 获取根常用语列表
         */
        void getRootLst(List<GreetInfo> rootList)
        {
            foreach (GreetInfo gi in mGlist)
            {
                // A parentid of -1 marks a top-level record.
                if (gi.parentid == -1)
                {
                    rootList.Add(gi);
                }
            }
        }

        /**
         * 修改目录列表
         */
        private void modifyGList(GreetInfo info)
        {
            // Updates the cached record in place, matching by id. All fields except id are
            // overwritten, and an unknown id changes nothing.
            foreach (GreetInfo gi in mGlist)
            {
                if (gi.id == info.id)
                {
                    gi.name = info.name;
                    gi.parentid = info.parentid;
                    gi.type = info.type;
                    gi.content = info.content;
                    gi.user_id = info.user_id;
                    gi.status = info.status;
                    return;
                }
            }
        }

        /**
         * 获取下级列表
         */
        void getChildList(List<GreetInfo> list, int parentID)
        {
            // Collects only direct children; BindChild supplies the recursion.
            foreach (GreetInfo gi in mGlist)
            {
                if (gi.parentid == parentID)
                {
                    list.Add(gi);
                }
            }
        }
    }
}
