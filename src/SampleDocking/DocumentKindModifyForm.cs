/*
 * Edits a two-level hierarchy of document categories stored through DocumentKindDB, shown in a
 * tree under a synthetic root node whose Tag is 0. Clicking a tree node loads that category into
 * the name box, the parent combo box and the hidden labelKindId label, and Modify and Delete then
 * read that label as their target id. Add needs no selection: it stores the typed name under the
 * chosen parent. Every successful add, modify or delete calls ReloadTree and then InitCombox, so
 * both views show the stored data again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using System.Data.Sql;
using com.solvetec.crm.util;



namespace SampleDocking
{
    public class DocumentKindModifyForm : DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button DocumentButton_Cancel;
        private TreeControl treeControl1;
        private Label label1;
        private TextBox textBoxKindName;
        private Label label2;
        private Button buttonSave;
        private Button buttonDelete;
        private ComboBox comboBoxDocKind;
        private Button buttonModify;
        /// <summary>
        /// Hidden label holding the id of the category last loaded by a tree click; it starts at
        /// "0", which Modify and Delete treat as nothing chosen, and clicking the root leaves it
        /// unchanged.
        /// </summary>
        private Label labelKindId;


        public DocumentKindModifyForm()
        {
            InitializeComponent();

            // Both calls must follow InitializeComponent, which creates treeControl1 and
            // comboBoxDocKind.
            InitTreee();

            InitCombox();
        }

        private void InitTreee()
        {
            ReloadTree();

            //设置tree属性
            treeControl1.AutoEdit = false;
            treeControl1.HotBackColor = Color.SkyBlue;
            // The handler is attached here and not in ReloadTree, so reloading the tree after each
            // change does not attach it again.
            treeControl1.Click += new EventHandler(tc_Click);

        }

        private void ReloadTree()
        {               
            // Clearing first lets ReloadTree run after every change without duplicating nodes.
            treeControl1.Nodes.Clear();
            DocumentKindDB kdb = new DocumentKindDB();
            List<DocumentKindInfo> infoList = new List<DocumentKindInfo>();

           // The root is not a stored record; its Tag of 0 is what makes tc_Click disable Modify
           // and Delete.
           DocumentKindInfo info = new DocumentKindInfo();
            info.kind_id = 0;
            info.kind_name = "顶级分类";

            Node node1 = new Node(info.kind_name);
            node1.Tag = info.kind_id;
            treeControl1.Nodes.Add(node1);

            // Top-level categories are those with parent 0, and each one costs one more query for
            // its children, so n top-level categories take n + 1 queries; deeper levels are not
            // fetched.
            kdb.getAllRecord(0, infoList);
            foreach (DocumentKindInfo el in infoList)
            {
                List<DocumentKindInfo> subInfoList = new List<DocumentKindInfo>();
                kdb.getAllRecord(el.kind_id, subInfoList);

                Node node = new Node(el.kind_name);
                // Tag keeps the id as an int; tc_Click and buttonDelete_Click convert it back with
                // Convert.ToInt32.
                node.Tag = el.kind_id;
                               if (subInfoList.Count > 0)
                {
                    foreach (DocumentKindInfo el2 in subInfoList)
                    {
                        Node node2 = new Node(el2.kind_name);
                        node2.Tag = el2.kind_id;

                        node.Nodes.Add(node2);
                       
                    }
                }

                node1.Nodes.Add(node);
            }

            treeControl1.ExpandAll();
            
        }

        /// <summary>
        /// The parent list offers "no parent" (id 0) plus only the top-level categories. A category
        /// can therefore only be placed at the first or second level, which keeps the tree at two
        /// levels. It is reloaded with the tree after each add, rename or delete.
        /// </summary>
        private void InitCombox()
        {
            DocumentKindDB kdb = new DocumentKindDB();
            List<DocumentKindInfo> infoList = new List<DocumentKindInfo>();

            DocumentKindInfo destinfo = new DocumentKindInfo();
            destinfo.kind_id = 0;
            destinfo.kind_name = "-无上级分类-";
            infoList.Add(destinfo);

            kdb.getAllRecord(0, infoList);

            // With ValueMember set to kind_id, tc_Click can select a parent just by assigning its
            // parent_id to SelectedValue.
            comboBoxDocKind.DataSource = infoList;
            comboBoxDocKind.ValueMember = "kind_id";
            comboBoxDocKind.DisplayMember = "kind_name";
        }

        private void tc_Click(object sender, EventArgs e)
        {
            TreeControl newMenu = (TreeControl)sender;
            Node tnSelectedNode = newMenu.SelectedNode;
          

            if (tnSelectedNode == null)
            {
                return;
            }

            int kind_id = 0;
            try
            {
                // If the Tag cannot be converted, kind_id stays 0 and the node is handled like the
                // root.
                kind_id = Convert.ToInt32(tnSelectedNode.Tag);
            }
            catch (Exception ex)
            {

            }

            // For the root, the hidden label and the edit fields keep their previous values; only
            // the two buttons change.
            if (kind_id == 0)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                return;
            }
            else
            {
                buttonModify.Enabled = true;
                buttonDelete.Enabled = true;
            }
        
            DocumentKindDB kdb= new DocumentKindDB();
            DocumentKindInfo info = new DocumentKindInfo();
            // The record is read into info, whose name and parent then fill the edit controls.
            kdb.get(kind_id, info);

            labelKindId.Text = kind_id.ToString();
            textBoxKindName.Text = info.kind_name;
            comboBoxDocKind.SelectedValue = info.parent_id;


        }


        private void DocumentButton_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Adds a new category from the name box and the chosen parent; labelKindId is not read, so
        /// the selected tree node plays no part.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            DocumentKindDB kdb = new DocumentKindDB();
            DocumentKindInfo info = new DocumentKindInfo();

            info.kind_name = textBoxKindName.Text;

            if (info.kind_name.Equals(""))
            {
                CrmMessageBox.Show("分类名称不能为空！", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            try
            {
                // A null SelectedValue converts to 0, which stores the category at the top level.
                info.parent_id = Convert.ToInt32(comboBoxDocKind.SelectedValue);
            }
            catch (Exception ex)
            {
            }

            kdb.add(info);

            ReloadTree();
            InitCombox();


        }

        /// <summary>
        /// Deletes the category whose id is in the hidden label; it does nothing unless that is
        /// also the selected node, whose children are checked.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DocumentKindDB kdb = new DocumentKindDB();

            int kind_id = 0;
            try
            {
                kind_id = Convert.ToInt32(labelKindId.Text);
            }
            catch (Exception ex)
            {
            }
            // 0 means no category has been loaded by a click.
            if (kind_id == 0)
            {
                return;
            }

            Node tnSelectedNode = treeControl1.SelectedNode;

            if (tnSelectedNode == null || Convert.ToInt32(tnSelectedNode.Tag) != kind_id)
            {
                return;
            }

            if (tnSelectedNode.Nodes.Count > 0)
            {
                CrmMessageBox.Show("该分类下还有子分类，不能删除！", "提醒窗口", MessageBoxButtons.OK);
                return;
            }

            if (CrmMessageBox.Show("你确认要删除当前的分类吗？", "删除确认", MessageBoxButtons.YesNo)
                != DialogResult.Yes)
            {
                return;
            }
            // The store is changed only after the confirmation returns Yes; the reloads then
            // remove the node and any matching parent entry.
            kdb.delete(kind_id);
            ReloadTree();
            InitCombox();
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            DocumentKindDB kdb = new DocumentKindDB();
            DocumentKindInfo info = new DocumentKindInfo();

            info.kind_name = textBoxKindName.Text;
            try
            {
                // The list offers only top categories; the category itself, or another one for a
                // category with children, is refused below.
                info.parent_id = Convert.ToInt32(comboBoxDocKind.SelectedValue);
            }
            catch (Exception ex)
            {

            }

            // The name is checked after the parent is read but before any store access, so an
            // empty name leaves the record untouched.
            if (info.kind_name.Equals(""))
            {
                CrmMessageBox.Show("分类名称不能为空！", "提醒窗口", MessageBoxButtons.OK);
                return;
            }

            int kind_id = 0;
            try
            {
                kind_id = Convert.ToInt32(labelKindId.Text);
            }
            catch (Exception ex)
            {
            }
            if (kind_id == 0)
            {
                return;
            }

            // Its children would drop to a third level, which the tree never loads.
            List<DocumentKindInfo> childList = new List<DocumentKindInfo>();
            kdb.getAllRecord(kind_id, childList);
            // Example: moving category 5 under parent 5 is refused; moving 5, which has children,
            // under 3 is refused; moving 5 with children to parent 0 is allowed.
            if (info.parent_id == kind_id || (info.parent_id != 0 && childList.Count > 0))
            {
                CrmMessageBox.Show("上级分类不能是自己，有下级分类的分类也不能移到别的分类下", "提醒窗口", MessageBoxButtons.OK);
                return;
            }

            // update writes the name and parent for kind_id; labelKindId keeps that id, so a
            // second Modify targets the same record.
            kdb.update(kind_id, info);

            ReloadTree();
            InitCombox();



        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the disposing path and only when the designer created
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentKindModifyForm));
            this.DocumentButton_Cancel = new System.Windows.Forms.Button();
            this.treeControl1 = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxKindName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.comboBoxDocKind = new System.Windows.Forms.ComboBox();
            this.buttonModify = new System.Windows.Forms.Button();
            this.labelKindId = new System.Windows.Forms.Label();
            this.SuspendLayout();
           
           
            // 
            // DocumentButton_Cancel
            // 
            this.DocumentButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42,86,155);
            this.DocumentButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DocumentButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DocumentButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.DocumentButton_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DocumentButton_Cancel.Location = new System.Drawing.Point(353, 282);
            this.DocumentButton_Cancel.Name = "DocumentButton_Cancel";
            this.DocumentButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.DocumentButton_Cancel.TabIndex = 8;
            this.DocumentButton_Cancel.Text = "关闭";
            this.DocumentButton_Cancel.UseVisualStyleBackColor = false;
            this.DocumentButton_Cancel.Click += new System.EventHandler(this.DocumentButton_Cancel_Click);
         
            // 
            // treeControl1
            // 
            this.treeControl1.AllowDrop = true;
            this.treeControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeControl1.FocusNode = null;
            this.treeControl1.HotBackColor = System.Drawing.Color.Empty;
            this.treeControl1.HotForeColor = System.Drawing.Color.Empty;
            this.treeControl1.Location = new System.Drawing.Point(24, 23);
            this.treeControl1.Name = "treeControl1";
            this.treeControl1.SelectedNode = null;
            this.treeControl1.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.treeControl1.Size = new System.Drawing.Size(196, 282);
            this.treeControl1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(241, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "分类名称：";
            // 
            // textBoxKindName
            // 
            this.textBoxKindName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxKindName.Location = new System.Drawing.Point(308, 23);
            this.textBoxKindName.Name = "textBoxKindName";
            this.textBoxKindName.Size = new System.Drawing.Size(120, 21);
            this.textBoxKindName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(241, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "上级分类：";
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.FromArgb(42,86,155);
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSave.ForeColor = System.Drawing.Color.White;
            this.buttonSave.Location = new System.Drawing.Point(308, 91);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(54, 23);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "增加";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.Color.FromArgb(42,86,155);
            this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonDelete.ForeColor = System.Drawing.Color.White;
            this.buttonDelete.Location = new System.Drawing.Point(374, 91);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(54, 23);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "删除";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // comboBoxDocKind
            // 
            this.comboBoxDocKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDocKind.FormattingEnabled = true;
            this.comboBoxDocKind.Location = new System.Drawing.Point(308, 55);
            this.comboBoxDocKind.Name = "comboBoxDocKind";
            this.comboBoxDocKind.Size = new System.Drawing.Size(120, 20);
            this.comboBoxDocKind.TabIndex = 3;
            // 
            // buttonModify
            // 
            this.buttonModify.BackColor = System.Drawing.Color.FromArgb(42,86,155);
            this.buttonModify.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonModify.ForeColor = System.Drawing.Color.White;
            this.buttonModify.Location = new System.Drawing.Point(243, 91);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(54, 23);
            this.buttonModify.TabIndex = 4;
            this.buttonModify.Text = "修改";
            this.buttonModify.UseVisualStyleBackColor = false;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // labelKindId
            // 
            this.labelKindId.AutoSize = true;
            this.labelKindId.Location = new System.Drawing.Point(264, 161);
            this.labelKindId.Name = "labelKindId";
            this.labelKindId.Size = new System.Drawing.Size(11, 12);
            this.labelKindId.TabIndex = 14;
            this.labelKindId.Text = "0";
            this.labelKindId.Visible = false;
            // 
            // DocumentKindModifyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239,239,242);
            this.CancelButton = this.DocumentButton_Cancel;
            this.ClientSize = new System.Drawing.Size(457, 330);
            this.Controls.Add(this.labelKindId);
            this.Controls.Add(this.comboBoxDocKind);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxKindName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeControl1);
            this.Controls.Add(this.DocumentButton_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentKindModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = VisualStyle.IDE2005;
            this.Text = "文档分类设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



     



      
    }
}
