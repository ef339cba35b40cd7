/*
 * Shows privilege resources in a paged, searchable grid and opens dialogs that add or edit them or
 * assign them to groups, roles and users. search() is the one path that loads data: it counts the
 * matches for the search box text, clamps the page index p against the page count, fetches one
 * page into list, fills each item's display strings through supply(), and binds list to the grid.
 * The action handlers read selected rows by their index into list, then rebuild the grid and
 * paging labels by calling search(), directly or through toolRefresh_Click. The constructor hides
 * controls the user lacks rights for, loads resource_list_map once for the edit dialogs, then
 * shows the first page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    public partial class PrivilegeResourceListForm : Form
    {
        /// <summary>
        /// search() divides by this, so toolStripTextBoxNumberPerPage_TextChanged keeps it above
        /// zero.
        /// </summary>
        private int ps = 20; // 每页的大小
        /// <summary>
        /// Zero-based; the labels and the page box show p + 1.
        /// </summary>
        private int p = 0; // 从第0页开始
        /// <summary>
        /// Recomputed by every search(); toolNext_Click and toolEnd_Click bound p with it.
        /// </summary>
        private int total_page = 0;
        /// <summary>
        /// Shared source of privilege checks and of the role, group and user names that supply()
        /// shows.
        /// </summary>
        private CommonDataCache cache = CommonDataCache.getInstance();
        private RolePrivilegeDB rolePrivDB = new RolePrivilegeDB();
        private GroupPrivilegeDB groupPrivDB = new GroupPrivilegeDB();
        private UserPrivilegeDB userPrivDB = new UserPrivilegeDB();

        /// <summary>
        /// The order matters: controls must exist before the handle and the privilege checks touch
        /// them, and the page size must be set before the first search().
        /// </summary>
        public PrivilegeResourceListForm()
        {
            InitializeComponent();
            // Mono 在表格句柄创建时重建自动生成的列，先建句柄，search()设置的列标题和隐藏列才保留
            System.IntPtr handle = this.dataGridView_PrivilegeResource.Handle;
            // Setting the text raises TextChanged, which parses it back into ps, so the box and
            // the field both start at 20.
            toolStripTextBoxNumberPerPage.Text = ps.ToString();
            check_privi();

            loadAllResource();
            search();
        }

        /// <summary>
        /// The page currently shown, reused by each search(). The grid is bound straight to it, and
        /// a List&lt;T&gt; gives the grid no sorting, so a row's Index is also its position in
        /// list.
        /// </summary>
        List<PrivilegeResourceInfo> list = null;
        PrivilegeResourceDB db = new PrivilegeResourceDB();
        /// <summary>
        /// Filled only by loadAllResource, which runs only from the constructor; passed to the add,
        /// modify and batch-set dialogs.
        /// </summary>
        System.Collections.Hashtable resource_list_map;

        /// <summary>
        /// Replaces the map with a fresh one and fills it from the database; the return value is
        /// always 0.
        /// </summary>
        private int loadAllResource()
        {
            resource_list_map = new System.Collections.Hashtable();
            db.getAllRecord(resource_list_map);
            return 0;
        }

        /// <summary>
        /// For each numbered privilege the cache does not grant, hides the matching toolbar button
        /// and context-menu item.
        /// </summary>
        private void check_privi()
        {
            if (!cache.hasPrivi(39))
            {
                toolNew.Visible = false;
                AddToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(40))
            {
                toolModify.Visible = false;
                ModifyToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(41))
            {
                toolDelete.Visible = false;
                DeleteToolStripMenuItem.Visible = false;
            }
            if (!cache.hasPrivi(42))
            {
                toolDeleteMore.Visible = false;
                ToolBatDelete.Visible = false;
            }
            if (!cache.hasPrivi(79))
            {
                toolGroupPriv.Visible = false;
                menuToolGroupPriv.Visible = false;
            }
            if (!cache.hasPrivi(80))
            {
                toolRolePriv.Visible = false;
                menuToolRolePriv.Visible = false;
            }
            if (!cache.hasPrivi(81))
            {
                toolUserPriv.Visible = false;
                menuToolUserPriv.Visible = false;
            }
            if (!cache.hasPrivi(663))
            {
                linkLabelClear.Visible = false;
            }
            if (!cache.hasPrivi(664))
            {
                linkLabelWazid.Visible = false;
            }

            // Whatever the checks above found, these add, modify, delete, batch-delete and
            // set-parent controls end hidden; only the group, role and user privilege controls and
            // the two links depend on the checks.
            toolNew.Visible = false;
            AddToolStripMenuItem.Visible = false;
            toolModify.Visible = false;
            ModifyToolStripMenuItem.Visible = false;

            toolDeleteMore.Visible = false;
            ToolBatDelete.Visible = false;

            toolSetParent.Visible = false;

            toolDelete.Visible = false;
            DeleteToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Rebuilds the current page from the search box text, p and ps, and updates the count and
        /// page labels.
        /// </summary>
        public void search()
        {
            // init new infos
            if (list == null)
                list = new List<PrivilegeResourceInfo>();
            else
                list.Clear();

            // Empty or whitespace-only text becomes null, and both the count and the page query
            // get that null.
            string key = searchBox.Text;
            if (key == null || key.Trim().Equals(""))
                key = null;
            // Page count is the match count divided by ps, rounded up: 45 matches at 20 per page
            // gives 2 full pages plus 5 left over, so 3 pages.
            int tc = db.searchCount(key);
            total_page = tc / ps;
            if (tc % ps > 0)
                total_page++;

            // 修正当前的页数
            if (p > total_page - 1)
                p = total_page - 1;
            // With no matches total_page is 0, the line above sets p to -1 and this brings it back
            // to 0, so the labels read page 1 of 0.
            if (p < 0)
                p = 0;

            toolTotalCount.Text = "共:" + tc + "条记录";
            toolTotalPage.Text = "当前第" + (p + 1) + "页/共" + total_page + "页";
            toolStripTextBox_page.Text = (p + 1) + "";

            // Cleared before the empty check, so a search with no matches leaves an empty grid
            // instead of the old page.
            dataGridView_PrivilegeResource.DataSource = null;

            // Returning here also skips the column setup below, which needs bound columns to
            // exist.
            if (tc == 0)
                return;
            // Fills list with at most ps records from page p.
            db.search(key, list, ps, p);

            foreach (PrivilegeResourceInfo info in list)
            {
                supply(info);
            }
            // Binding generates one column per property of PrivilegeResourceInfo; the lookups
            // below rely on those names.
            dataGridView_PrivilegeResource.DataSource = list;

            {
                // i fixes the on-screen order: id 0, name 1, groups 2, roles 3, people 4, parent
                // name 5.
                int i = 0;
                dataGridView_PrivilegeResource.Columns["resource_id"].HeaderText = "功能号";
                dataGridView_PrivilegeResource.Columns["resource_id"].Width = 50;
                dataGridView_PrivilegeResource.Columns["resource_id"].DisplayIndex = i++;
                dataGridView_PrivilegeResource.Columns["resource_name"].HeaderText = "功能名称";
                dataGridView_PrivilegeResource.Columns["resource_name"].Width = 150;
                dataGridView_PrivilegeResource.Columns["resource_name"].DisplayIndex = i++;

                dataGridView_PrivilegeResource.Columns["has_group_list"].HeaderText = "拥有该功能的部门";
                dataGridView_PrivilegeResource.Columns["has_group_list"].Width = 150;
                dataGridView_PrivilegeResource.Columns["has_group_list"].DisplayIndex = i++;
                dataGridView_PrivilegeResource.Columns["has_role_list"].HeaderText = "拥有该功能的角色";
                dataGridView_PrivilegeResource.Columns["has_role_list"].Width = 150;
                dataGridView_PrivilegeResource.Columns["has_role_list"].DisplayIndex = i++;
                dataGridView_PrivilegeResource.Columns["has_person_list"].HeaderText = "拥有该功能的特殊个人";
                dataGridView_PrivilegeResource.Columns["has_person_list"].Width = 150;
                dataGridView_PrivilegeResource.Columns["has_person_list"].DisplayIndex = i++;

                // These raw flags and the parent id stay hidden; supply() turns them into
                // parent_name and describe.
                dataGridView_PrivilegeResource.Columns["parent_id"].Visible = false;
                dataGridView_PrivilegeResource.Columns["user_need"].Visible = false;
                dataGridView_PrivilegeResource.Columns["group_need"].Visible = false;
                dataGridView_PrivilegeResource.Columns["master_need"].Visible = false;
                dataGridView_PrivilegeResource.Columns["special_need"].Visible = false;
                dataGridView_PrivilegeResource.Columns["all_need"].Visible = false;

                dataGridView_PrivilegeResource.Columns["parent_name"].HeaderText = "父功能名称";
                dataGridView_PrivilegeResource.Columns["parent_name"].Width = 150;
                dataGridView_PrivilegeResource.Columns["parent_name"].DisplayIndex = i++;
                dataGridView_PrivilegeResource.Columns["describe"].Visible = false;

            }
        }

        /// <summary>
        /// Fills the display-only fields of one record from the privilege tables and the cache; it
        /// changes only the in-memory object.
        /// </summary>
        private void supply(PrivilegeResourceInfo info)
        {
            {
                List<RolePrivilegeInfo> role_list = new List<RolePrivilegeInfo>();
                rolePrivDB.getAllRecordBySource(info.resource_id, role_list);
                // A comma goes in only once the string is non-empty, so roles A and B give "A,B"
                // and no roles give "".
                info.has_role_list = "";
                foreach (RolePrivilegeInfo ri in role_list)
                {
                    if (info.has_role_list.Length > 0)
                        info.has_role_list += ",";
                    info.has_role_list += cache.getRoleName(ri.role_id);
                }
            }

            {
                info.has_group_list = "";
                List<GroupPrivilegeInfo> group_list = new List<GroupPrivilegeInfo>();
                groupPrivDB.getAllRecordByResource(info.resource_id, group_list);
                foreach (GroupPrivilegeInfo gi in group_list)
                {
                    if (info.has_group_list.Length > 0)
                        info.has_group_list += ",";
                    info.has_group_list += cache.getGroupName(gi.group_id);
                }
            }

            {
                info.has_person_list = "";
                List<UserPrivilegeInfo> person_list = new List<UserPrivilegeInfo>();
                userPrivDB.getAllRecordBySource(info.resource_id, person_list);
                foreach (UserPrivilegeInfo ui in person_list)
                {
                    if (info.has_person_list.Length > 0)
                        info.has_person_list += ",";
                    info.has_person_list += cache.getUserRealName(ui.user_id);
                }
            }

            {
                // Positive ids are looked up by name and 0, -1 and -2 get fixed text; any other
                // negative value leaves parent_name as it was.
                if (info.parent_id > 0)
                    info.parent_name = db.getResourceName(info.parent_id);
                else if (info.parent_id == 0)
                    info.parent_name = "菜单";
                else if (info.parent_id == -1)
                    info.parent_name = "当前版本不使用";
                else if (info.parent_id == -2)
                    info.parent_name = "其他";
            }

            {
                // Joins one word per flag equal to 1, each followed by a space except the last.
                info.describe = "";
                if (info.all_need == 1)
                    info.describe = "所有人 ";
                if (info.user_need == 1)
                    info.describe += "普通员工 ";
                if (info.group_need == 1)
                    info.describe += "部门主管 ";
                if (info.master_need == 1)
                    info.describe += "公司高层 ";
                if (info.special_need == 1)
                    info.describe += "机密";
            }
        }

        /// <summary>
        /// Starts a new search from the first page, unlike Enter in the search box, which keeps p.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            dataGridView_PrivilegeResource.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Adds through a modal dialog, then refreshes so the new record can appear on the page.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            PrivilegeResourceModifyForm form_PrivilegeResourceModify = new PrivilegeResourceModifyForm(resource_list_map);
            form_PrivilegeResourceModify.Text = "添加资源权限";
            form_PrivilegeResourceModify.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Edits the current row in a modal dialog, then reloads just that record instead of the
        /// whole page.
        /// </summary>
        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow drv = this.dataGridView_PrivilegeResource.CurrentRow;
            if (drv == null)
                return;

            // Valid as a list index because the grid is bound straight to list.
            int index = drv.Index;
            PrivilegeResourceInfo info = (PrivilegeResourceInfo)list[index];
            PrivilegeResourceModifyForm form_PrivilegeResourceModify = new PrivilegeResourceModifyForm(resource_list_map, info.resource_id);
            form_PrivilegeResourceModify.Text = "修改资源权限";
            form_PrivilegeResourceModify.ShowDialog();
            // 修改后重新获取。
            db.get(info.resource_id, info);
            // Rebuilds the name lists and describe, since db.get reloads the stored fields.
            supply(info);
            // Repaints without rebinding, so the page and the current row stay where they were.
            dataGridView_PrivilegeResource.Refresh();
        }

        /// <summary>
        /// Deletes the current row's record after a Yes answer, then reloads the page.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow drv = this.dataGridView_PrivilegeResource.CurrentRow;
            if (drv == null)
                return;

            if (DialogResult.Yes != CrmMessageBox.Show("你确认要删除所选择的资源权限吗？", "删除确认", MessageBoxButtons.YesNo))
                return;
            int index = drv.Index;
            PrivilegeResourceInfo info = (PrivilegeResourceInfo)list[index];
            // The result goes only to the delete log; this method does not check it.
            int ret = db.delete(info.resource_id);
            LogUtils.deleteLog(ret, "资源权限", info.resource_id);
            dataGridView_PrivilegeResource.DataSource = null;
            // If the deletion emptied the last page, search() moves p back to the new last page.
            search();

        }

        /// <summary>
        /// Does nothing on the first page.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                dataGridView_PrivilegeResource.DataSource = null;
                search();
            }
        }


        /// <summary>
        /// Does nothing on the last page or when there are no pages.
        /// </summary>
        private void toolNext_Click(object sender, EventArgs e)
        {
            if (p < total_page - 1)
            {
                p++;
                dataGridView_PrivilegeResource.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Deletes every selected record after one confirmation; the indexes are all read before
        /// search() clears list.
        /// </summary>
        private void ToolBatDelete_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection drvcoll = this.dataGridView_PrivilegeResource.SelectedRows;
            if (drvcoll == null)
                return;
            if (drvcoll.Count == 0)
                return;
            if (DialogResult.Yes != CrmMessageBox.Show("你确认要删除所选择的资源权限吗？", "删除确认", MessageBoxButtons.YesNo))
                return;

            for (int i = 0; i < drvcoll.Count; i++)
            {

                DataGridViewRow drv = drvcoll[i];
                if (drv == null)
                    return;

                int index = drv.Index;
                PrivilegeResourceInfo info = (PrivilegeResourceInfo)list[index];
                int ret = db.delete(info.resource_id);
                LogUtils.deleteLog(ret, "资源权限", info.resource_id);

            }

            dataGridView_PrivilegeResource.DataSource = null;
            search();

        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_PrivilegeResource.DataSource = null;
            search();
        }

        /// <summary>
        /// Gathers the resource ids of all selected rows and opens the group privilege dialog for
        /// them, then refreshes the page.
        /// </summary>
        private void menuToolGroupPriv_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection drvcoll = this.dataGridView_PrivilegeResource.SelectedRows;
            if (drvcoll == null)
                return;
            if (drvcoll.Count == 0)
                return;
            List<int> list_resource = new List<int>();
            for (int i = 0; i < drvcoll.Count; i++)
            {
                DataGridViewRow drv = drvcoll[i];
                if (drv == null)
                    return;

                int index = drv.Index;
                PrivilegeResourceInfo info = (PrivilegeResourceInfo)list[index];
                list_resource.Add(info.resource_id);
            }

            if (list_resource.Count == 0)
                return;

            GroupPrivilegeModifyForm frmGPM = new GroupPrivilegeModifyForm(list_resource);
            frmGPM.Text = "修改部门权限";
            frmGPM.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Same as menuToolGroupPriv_Click, but opens the role privilege dialog.
        /// </summary>
        private void menuToolRolePriv_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection drvcoll = this.dataGridView_PrivilegeResource.SelectedRows;
            if (drvcoll == null)
                return;
            if (drvcoll.Count == 0)
                return;
            List<int> list_resource = new List<int>();
            for (int i = 0; i < drvcoll.Count; i++)
            {
                DataGridViewRow drv = drvcoll[i];
                if (drv == null)
                    return;

                int index = drv.Index;
                PrivilegeResourceInfo info = (PrivilegeResourceInfo)list[index];
                list_resource.Add(info.resource_id);
            }

            if (list_resource.Count == 0)
                return;

            RolePrivilegeModifyForm frmRPM = new RolePrivilegeModifyForm(list_resource);
            frmRPM.Text = "修改角色权限";
            frmRPM.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Same as menuToolGroupPriv_Click, but opens the per-user privilege dialog.
        /// </summary>
        private void menuToolUserPriv_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection drvcoll = this.dataGridView_PrivilegeResource.SelectedRows;
            if (drvcoll == null)
                return;
            if (drvcoll.Count == 0)
                return;
            List<int> list_resource = new List<int>();
            for (int i = 0; i < drvcoll.Count; i++)
            {
                DataGridViewRow drv = drvcoll[i];
                if (drv == null)
                    return;

                int index = drv.Index;
                PrivilegeResourceInfo info = (PrivilegeResourceInfo)list[index];
                list_resource.Add(info.resource_id);
            }

            if (list_resource.Count == 0)
                return;

            UserPrivilegeModifyForm frmRPM = new UserPrivilegeModifyForm(list_resource);
            frmRPM.Text = "修改个人权限";
            frmRPM.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Also handles the per-page box, so Enter there reloads with the new ps while keeping p,
        /// which search() clamps.
        /// </summary>
        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                toolRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// A right click on a cell makes its row current, so context-menu actions that read
        /// CurrentRow act on the row under the mouse.
        /// </summary>
        private void dataGridView_PrivilegeResource_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DataGridViewSelectedRowCollection drvcoll = this.dataGridView_PrivilegeResource.SelectedRows;
                // With several rows selected the selection is kept, so the batch and privilege
                // actions still cover all of them.
                if (drvcoll.Count > 1)
                {
                    return;
                }
                this.dataGridView_PrivilegeResource.CurrentCell = this.dataGridView_PrivilegeResource[e.ColumnIndex, e.RowIndex];
            }
        }

        /// <summary>
        /// Jumps to the last page; with one page or none there is nothing to move to.
        /// </summary>
        private void toolEnd_Click(object sender, EventArgs e)
        {
            if (total_page > 1)
            {
                p = total_page - 1;
                search();
            }
        }

        /// <summary>
        /// After a Yes answer, calls truncate on the group, user and role privilege tables, then
        /// reloads so the name columns show empty.
        /// </summary>
        private void linkLabelClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (DialogResult.Yes != CrmMessageBox.Show("你确认要清除所有权限设置吗？做这个操作之前请您最好备份一次全部数据库。", "删除确认", MessageBoxButtons.YesNo))
                return;
            SqlTools st = new SqlTools();
            st.truncate("GROUP_PRIVILEGE");
            st.truncate("USER_PRIVILEGE");
            st.truncate("ROLE_PRIVILEGE");
            this.toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Opens the wizard non-modally and does not refresh this list afterwards.
        /// </summary>
        private void linkLabelWazid_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SimplePrivilegeSettingForm form = new SimplePrivilegeSettingForm();
            form.Show();
        }

        /// <summary>
        /// Collects the selected resource ids for the batch parent dialog, then reloads the page.
        /// </summary>
        private void toolSetParent_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection drvcoll = this.dataGridView_PrivilegeResource.SelectedRows;
            if (drvcoll == null)
                return;
            if (drvcoll.Count == 0)
                return;
            List<int> list_resource = new List<int>();
            for (int i = 0; i < drvcoll.Count; i++)
            {
                DataGridViewRow drv = drvcoll[i];
                if (drv == null)
                    return;

                int index = drv.Index;
                PrivilegeResourceInfo info = list[index];
                list_resource.Add(info.resource_id);
            }

            if (list_resource.Count == 0)
                return;

            PrivilegeResourceBatSetForm form = new PrivilegeResourceBatSetForm(resource_list_map, list_resource);
            form.ShowDialog();
            toolRefresh_Click(null, null);
        }

        /// <summary>
        /// Alternates row colors: even rows 0, 2, 4 grey and odd rows AliceBlue; counts from list,
        /// which holds the rows just bound.
        /// </summary>
        private void dataGridView_PrivilegeResource_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // 改变行的背景色，每隔一行变更为一种颜色
            for (int i = 0; i < list.Count; i++)
            {
                if (i % 2 == 0)
                    dataGridView_PrivilegeResource.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
                else
                    dataGridView_PrivilegeResource.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            }
        }

        /// <summary>
        /// The page box is one-based: typing 3 sets p to 2. Text that does not convert leaves p
        /// unchanged and skips the search. Out-of-range input is clamped by search(), so 99 with 3
        /// pages shows page 3.
        /// </summary>
        private void toolStripTextBox_page_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    p = Convert.ToInt32(toolStripTextBox_page.Text) - 1;
                }
                catch (Exception)
                {
                    return;
                }
                search();
            }
        }

        /// <summary>
        /// Takes effect on the next search(). Text Tools.IsNumber rejects leaves ps unchanged; a
        /// failed conversion or a value of 0 or less resets it to 20; the designer's four-character
        /// limit keeps it at most 9999.
        /// </summary>
        private void toolStripTextBoxNumberPerPage_TextChanged(object sender, EventArgs e)
        {
            if (!Tools.IsNumber(toolStripTextBoxNumberPerPage.Text))
                return;
            try
            {
                ps = Convert.ToInt32(toolStripTextBoxNumberPerPage.Text);
            }
            catch (System.Exception)
            {
                ps = 20;
            }
            if (ps <= 0)
                ps = 20;
        }
    }
}
