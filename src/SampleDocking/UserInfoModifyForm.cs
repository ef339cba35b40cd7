/*
 * Shows a modal dialog for adding or editing one user account. The constructor taking an id runs
 * in a fixed order: it builds the controls, locks fields the current user may not change, and
 * loads all groups into a map from parent to children. It then flattens that tree into an indented
 * group list, binds the group, role and level combo boxes, and loads the record into the controls.
 * The OK handler checks the input in a set order, then either adds a new record (id 0) or updates
 * the stored one, writes a log entry and closes. Two link labels open picker dialogs that fill the
 * read-only department-limit and alert-user boxes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Crownwood.DotNetMagic.Docking;
using System.Collections.Generic;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
namespace SampleDocking
{
	public class UserInfoModifyForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
	{
		
		/// <summary>
		/// Decides the mode: 0 means the OK handler adds a record, any other value means it updates
		/// the record with this id.
		/// </summary>
		private int user_id;
		private System.ComponentModel.IContainer components;
		
		
		
		
		private System.Windows.Forms.TextBox UserInfoTextBox_user_name;
		
		
		
		
		private System.Windows.Forms.Label labeluser_name;
		
		
		private System.Windows.Forms.Label label1;
		
		
		private System.Windows.Forms.Label labelreg_date;
		private System.Windows.Forms.Label labelgroup_id;
		
		private System.Windows.Forms.Label labelrole_id;
		
		private System.Windows.Forms.TextBox UserInfoTextBox_ip;
		private System.Windows.Forms.Label labelip;
		private System.Windows.Forms.TextBox UserInfoTextBox_telephone;
		
		private System.Windows.Forms.Label labeltelephone;
		private System.Windows.Forms.TextBox UserInfoTextBox_qq;
		private System.Windows.Forms.Label labelqq;
		private System.Windows.Forms.TextBox UserInfoTextBox_email;
		private System.Windows.Forms.Label labelemail;
		
		private System.Windows.Forms.Button UserInfoButton_Enter;
		
		private System.Windows.Forms.Button UserInfoButton_Cancel;
		
		
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker UserInfoTextBox_reg_date;
		private System.Windows.Forms.ComboBox UserInfoTextBox_group_id;
		private System.Windows.Forms.ComboBox UserInfoTextBox_role_id;
		private System.Windows.Forms.TextBox UserInfoTextBox_real_name;
		private System.Windows.Forms.Label labelreal_name;
		private System.Windows.Forms.Label labelLoginServer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxStatus;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxCustomerSourceId;
		private System.Windows.Forms.TextBox textBoxCustomerStatusLimit;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.LinkLabel linkLabelSelecteGroup;
		private System.Windows.Forms.TextBox textBoxGroupIdLimit;
        /// <summary>
        /// Flattened, indented copy of the group tree bound to the department combo box, led by a
        /// placeholder with group_id 0; setCombox only appends to it, so it is filled once per form
        /// through the constructors.
        /// </summary>
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();
        // <父ID,所有子节点>
		public Hashtable map = new Hashtable();
		private UserGroupDB groupDB = new UserGroupDB();
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private ComboBox comboBoxLevel;
		private Label label13;
		private Label label14;
		private TextBox textBoxPublicWxUser;
		private TextBox textBoxPublicWxPass;
		private Label label15;
		private CheckBox checkBoxUsePrivateWeixin;
		private Label label3;
		private TextBox textBoxAlter;
		private LinkLabel linkLabelSelectAlter;
		private ToolTip toolTip1;
		/// <summary>
		/// Record loaded by read; the department-limit picker also writes its result into
		/// group_id_limit here, while the OK handler builds its own local record instead of using
		/// this one.
		/// </summary>
		private UserInfoInfo info = new UserInfoInfo();
		public UserInfoModifyForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This constructor skips check_privilege and read, so every control stays enabled,
			// nothing is loaded and user_id stays 0, making OK add a new user.
			getGroupList();
			setCombox();
			
		}
		
		//备注:控制权限
		private void check_privilege()
		{
			CommonDataCache cache = CommonDataCache.getInstance();
			// Without privilege 1141 the login name, IP, role, department, date, status, level and
			// both customer limits are disabled, and both picker links are hidden, so those values
			// can only be the loaded ones.
			if(!cache.hasPrivi(1141)) //是否允许改变角色，部门，状态
			{
				UserInfoTextBox_user_name.Enabled = false;
				UserInfoTextBox_ip.Enabled = false;
				UserInfoTextBox_role_id.Enabled = false;
				UserInfoTextBox_group_id.Enabled = false;
				UserInfoTextBox_reg_date.Enabled = false;
				checkBoxStatus.Enabled = false;
				comboBoxLevel.Enabled = false;
				linkLabelSelecteGroup.Visible = false;
				linkLabelSelectAlter.Visible = false; //查看转写消息设置的权限
				textBoxCustomerStatusLimit.Enabled = false;
				textBoxCustomerSourceId.Enabled = false;
			} 
			// Privilege 1244 is checked on its own, so a user can lack it and still have 1141.
			if (!cache.hasPrivi(1244)) {  //是否允许改、查看姓名
				UserInfoTextBox_real_name.Enabled = false;
			}
		}
		// 获取群组列表(工号组权限)
		public void getGroupList()
		{
			// 在groupDB中，获取所有的群组信息
			map.Clear();
			// Each group is filed under its parent_id, keeping the order getAllRecord returns, so
			// the children of a node are later listed in that order.
			List<UserGroupInfo> list = new List<UserGroupInfo>() ;
		    groupDB.getAllRecord(list);
	        foreach(UserGroupInfo groupInfo in list)
			{
				if(map.ContainsKey(groupInfo.parent_id))
				{
                   List<UserGroupInfo> tmp_list = (List<UserGroupInfo> )map[groupInfo.parent_id];
				   tmp_list.Add(groupInfo);
				   // The list was already extended in place, so removing and re-adding the key
				   // stores the same list reference again.
				   map.Remove(groupInfo.parent_id);
				   map.Add(groupInfo.parent_id,tmp_list);
				}
				else
				{
			    	List<UserGroupInfo> tmp_list = new List<UserGroupInfo>();
				    tmp_list.Add(groupInfo);
				    map.Add(groupInfo.parent_id,tmp_list);
				}
			}
		}
		
		// 把所有子节点加入列表中
		private void add_combobox_item(UserGroupInfo info ,int level_id)
		{
			// Indent is level_id spaces plus '∟' for any non-root node; for example level 2 with
			// group name Sales gives "  ∟Sales", while a root keeps its bare name.
			string prefix_name = "";
			if(level_id != 0)
			{
				for(int i=0;i<level_id;i++)
				{
					prefix_name += " ";
				}
				// 添加符号'∟'
				prefix_name += "∟";
			}
            // A copy is added so the prefixed display name does not alter the group objects still
            // held in map.
            UserGroupInfo groupInfo = new UserGroupInfo();
			groupInfo.group_id = info.group_id;
			groupInfo.is_stat_score = info.is_stat_score;
			groupInfo.only_first_deal = info.only_first_deal;
			groupInfo.order_kind_id = info.order_kind_id;
			groupInfo.order_kind_name = info.order_kind_name;
			groupInfo.parent_id = info.parent_id;
			groupInfo.group_name = prefix_name + info.group_name;
			group_list.Add(groupInfo);
			// A group with no map entry has no children, which ends the recursion.
			if(!map.ContainsKey(info.group_id))
				return;
            List<UserGroupInfo> tmp_list = (List<UserGroupInfo>)map[info.group_id ];
			foreach(UserGroupInfo tmp_info in tmp_list)
			{
				// Depth-first recursion places each child directly under its parent in group_list,
				// one level deeper in indent.
				add_combobox_item(tmp_info,level_id+1);
			}
		}
		
		//将部门列表和角色列表加入到对应的comboBox中
		//使用两个表:user_role和user_group
		private void setCombox()
		{
            // Placeholder with group_id 0 goes first, so a user with no department shows "-选择部门-"
            // when read sets SelectedValue to 0.
            UserGroupInfo info = new UserGroupInfo();
			info.group_id = 0;
			info.group_name = "-选择部门-";
			group_list.Add(info);
			// 如果有根节点，那么遍历每个节点和子节点，并加入到列表group_list中
			if(map != null && map.Count > 0)
			{
                // Roots are the groups whose parent_id is 0; when the map is non-empty it must
                // hold key 0, since a Hashtable gives null for a missing key and the foreach would
                // then throw.
                List<UserGroupInfo> tmp_list = (List<UserGroupInfo>)map[0];
				int level_id = 0;
				foreach(UserGroupInfo tmp_info in tmp_list)
				{
					add_combobox_item(tmp_info, level_id);
				}
			}
			UserInfoTextBox_group_id.DataSource = group_list;
			UserInfoTextBox_group_id.DisplayMember = "group_name";
			UserInfoTextBox_group_id.ValueMember = "group_id";

		    UserRoleDB roleDB = new UserRoleDB();
		    List<UserRoleInfo> role_list = new List<UserRoleInfo>() ;
		    roleDB.getAllRecord(role_list);

			UserInfoTextBox_role_id.DataSource = role_list;
			UserInfoTextBox_role_id.DisplayMember = "role_name";
			UserInfoTextBox_role_id.ValueMember = "role_id";
			
			List<UserLevelInfo> levels = new List<UserLevelInfo>() ;
		    UserLevelDB levelDB = new UserLevelDB();
			
			// The level placeholder with id 0 is put into the list before the records are loaded
			// into that same list.
			UserLevelInfo level = new UserLevelInfo();
			level.level_id = 0;
			level.level_name = "-员工等级-";
			levels.Add(level);
			
		    levelDB.getAllRecord(levels);
			comboBoxLevel.DataSource = levels;
			comboBoxLevel.DisplayMember = "level_name";
			comboBoxLevel.ValueMember = "level_id";
		}
		
		//构造函数
		public UserInfoModifyForm(int user_id)
		{
			this.user_id = user_id;
			// Order matters: controls must exist before check_privilege changes them, and the
			// combo boxes must be bound before read sets SelectedValue, or the selections would
			// find no items.
			InitializeComponent();
			check_privilege();
			getGroupList();
			setCombox();

			read(user_id);
		}
		
		//user_id=0新增,user_id>0修改
		private void read(int user_id)
		{
            UserInfoDB UserInfoDB = new UserInfoDB();
			//part1:显示信息
		    UserInfoDB.get(user_id,info);
			UserInfoTextBox_user_name.Text = info.user_name.ToString();
			UserInfoTextBox_real_name.Text = info.real_name.ToString();
			UserInfoTextBox_email.Text = info.email.ToString();
			UserInfoTextBox_qq.Text = info.qq.ToString();
			UserInfoTextBox_telephone.Text = info.telephone.ToString();
			UserInfoTextBox_ip.Text = info.ip.ToString();
			// SelectedValue is matched against the bound ValueMember, so the stored role, group
			// and level ids pick the matching entries.
			UserInfoTextBox_role_id.SelectedValue = info.role_id;
			UserInfoTextBox_group_id.SelectedValue = info.group_id;
			UserInfoTextBox_reg_date.Text = info.reg_date.ToString();
			checkBoxStatus.Checked = (info.status == 1);
			textBoxCustomerSourceId.Text = info.customer_source_limit;
			textBoxCustomerStatusLimit.Text = info.customer_status_limit;
			textBoxGroupIdLimit.Text = info.group_id_limit;
			comboBoxLevel.SelectedValue = info.level;
			textBoxPublicWxUser.Text = info.public_weixin_user;
			textBoxPublicWxPass.Text = info.public_weixin_password;
			checkBoxUsePrivateWeixin.Checked = (info.use_private_weixin == 1);
			
			// An id of 0 or less shows an empty box, and the OK handler turns an empty box back
			// into 0, so "no alert user" survives a round trip.
			if(info.alter_user_id > 0)
			{
			    textBoxAlter.Text = info.alter_user_id.ToString();
			}
			else
			{
				textBoxAlter.Text = "";
			}
			this.Refresh();
		}
		
		private void UserInfoButton_Enter_Click(object sender, System.EventArgs e)
		{
			// Checks run in order and the first failure shows a message and returns, leaving the
			// dialog open with nothing saved.
			if(!(Tools.IsEnglishAnDigit(UserInfoTextBox_user_name.Text)))
			{
				CrmMessageBox.Show("登陆名/工号只能是数字和英文!","提醒窗口",MessageBoxButtons.OK);
				return;
			}
			if(UserInfoTextBox_real_name.Text.Equals(""))
			{
				CrmMessageBox.Show("真实姓名不能为空!","提醒窗口",MessageBoxButtons.OK);
				UserInfoTextBox_real_name.Focus();
				return;
			}
			
			// Email, telephone and IP are optional: each is checked only when the box is not
			// empty.
			if(!UserInfoTextBox_email.Text.Equals("") && !CheckFormat.IsEmail(UserInfoTextBox_email.Text))
			{
				CrmMessageBox.Show("邮箱格式不正确!","提醒窗口",MessageBoxButtons.OK);
				return;
			}
			
			if (!UserInfoTextBox_telephone.Text.Equals("") && Tools.getTelephoneKind(UserInfoTextBox_telephone.Text) == TelephoneKind.INVALID)
			{
				CrmMessageBox.Show("电话/手机号码不合法!","提醒窗口",MessageBoxButtons.OK);
				UserInfoTextBox_telephone.Focus();
				return;
			}
			if(!UserInfoTextBox_ip.Text.Equals("") && !CheckFormat.IsIp(UserInfoTextBox_ip.Text))
			{
				CrmMessageBox.Show("IP格式不正确!","提醒窗口",MessageBoxButtons.OK);
				return;
			}
            UserInfoDB UserInfoDB = new UserInfoDB();
			// The user_id is passed along with the login name to the duplicate check, so the same
			// name entered for a new user is refused.
			if(UserInfoDB.exist(UserInfoTextBox_user_name.Text,user_id))
			{
				CrmMessageBox.Show("已存在相同的工号'" + UserInfoTextBox_user_name.Text + "'","提醒窗口");
				return;
			}
            // Local record that hides the field of the same name; in the add path it starts blank
            // and is filled only from the controls.
            UserInfoInfo info = new UserInfoInfo();
			//增加														
			if(user_id == 0)
			{
				info.user_name = UserInfoTextBox_user_name.Text;
				info.real_name = UserInfoTextBox_real_name.Text;
				info.email = UserInfoTextBox_email.Text;
				info.qq = UserInfoTextBox_qq.Text;
				info.telephone = UserInfoTextBox_telephone.Text;
				info.ip = UserInfoTextBox_ip.Text;
				info.role_id = Convert.ToInt32(UserInfoTextBox_role_id.SelectedValue);
				info.group_id = Convert.ToInt32(UserInfoTextBox_group_id.SelectedValue);			
				info.reg_date = UserInfoTextBox_reg_date.Value.ToString("yyyy-MM-dd");
				info.status = checkBoxStatus.Checked?1:0;
				info.customer_status_limit = textBoxCustomerStatusLimit.Text;
				info.customer_source_limit = textBoxCustomerSourceId.Text;
				info.group_id_limit = textBoxGroupIdLimit.Text;
				// A level value that will not convert is ignored, leaving level as the new record
				// holds it.
				try 
				{
					info.level = Convert.ToInt32(comboBoxLevel.SelectedValue);
				} catch (Exception) {}
				info.public_weixin_user = textBoxPublicWxUser.Text;
				info.public_weixin_password = textBoxPublicWxPass.Text;
				info.use_private_weixin = checkBoxUsePrivateWeixin.Checked?1:0;
				if(textBoxAlter.Text.Trim().Equals(""))
				{
				    info.alter_user_id = 0;
				}
				else
				{
				    // An alert-user id that fails to parse falls back to 0, the same as an empty
				    // box.
				    int alter_user_id = 0;
					try 
					{
				        alter_user_id = Convert.ToInt32(textBoxAlter.Text);
					} catch (Exception) {}
                    info.alter_user_id = alter_user_id;
				}
				
				int id = UserInfoDB.add(info);
				LogUtils.addLog(id,"增加工号:"+info.user_name);
			}		
			//修改
			else
			{
				// The edit path reloads the stored record first, so its columns that have no
				// control on this form keep their stored values through update.
				UserInfoDB.get(user_id,info);
				info.user_name = UserInfoTextBox_user_name.Text;
				info.real_name = UserInfoTextBox_real_name.Text;
				info.customer_status_limit = textBoxCustomerStatusLimit.Text;
				info.email = UserInfoTextBox_email.Text;
				info.qq = UserInfoTextBox_qq.Text;
				info.telephone = UserInfoTextBox_telephone.Text;
				info.ip = UserInfoTextBox_ip.Text;
				info.role_id = Convert.ToInt32(UserInfoTextBox_role_id.SelectedValue);
				info.group_id = Convert.ToInt32(UserInfoTextBox_group_id.SelectedValue);			
				info.reg_date = UserInfoTextBox_reg_date.Value.ToString("yyyy-MM-dd");
				info.status = checkBoxStatus.Checked?1:0;
				info.customer_source_limit = textBoxCustomerSourceId.Text;
				info.group_id_limit = textBoxGroupIdLimit.Text;
				try 
				{
					info.level = Convert.ToInt32(comboBoxLevel.SelectedValue);
				} catch (Exception) {}
				info.public_weixin_user = textBoxPublicWxUser.Text;
				info.public_weixin_password = textBoxPublicWxPass.Text;
				info.use_private_weixin = checkBoxUsePrivateWeixin.Checked?1:0;
				if(textBoxAlter.Text.Trim().Equals(""))
				{
				    info.alter_user_id = 0;
				}
				else
				{
				    int alter_user_id = 0;
					try 
					{
				        alter_user_id = Convert.ToInt32(textBoxAlter.Text);
					} catch (Exception) {}
                    info.alter_user_id = alter_user_id;
				}
				
				int id = UserInfoDB.update(user_id,info);
				com.solvetec.crm.dao.UserWeixinDB db = new com.solvetec.crm.dao.UserWeixinDB();
				// After the update, the WeChat records of this user are moved to the department
				// just saved.
				db.updateGroupByUser(info.user_id, info.group_id);
				LogUtils.updateLog(id,"修改工号:"+info.user_name,user_id);
			}
			// Reached only after a successful add or update; every validation failure has already
			// returned.
			this.Close();
		}
		
		/// <summary>
		/// The designer also gives this button DialogResult.Cancel.
		/// </summary>
		private void UserInfoButton_Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The picker is seeded with the current limit, and its selected_group_id is copied back
		/// however the dialog closes, into both the field and the read-only box.
		/// </summary>
		private void linkLabelSelecteGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
		    UserGroupSelectForm selectForm = new UserGroupSelectForm(info.group_id_limit);
		    selectForm.ShowDialog();
			info.group_id_limit = selectForm.selected_group_id;
			textBoxGroupIdLimit.Text = info.group_id_limit;
		}
		
		/// <summary>
		/// Only an OK result changes the box; since it is read-only, this picker and read are the
		/// only ways its value is set.
		/// </summary>
		private void linkLabelSelectAlter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
		    SelectUserForm form = new SelectUserForm();
		    form.Text = "选择转账消息提醒工号";
		    if(form.ShowDialog() == DialogResult.OK)
		    {
		    	textBoxAlter.Text = form.getUserId().ToString();
		    }
		}
		
		/// <summary>
	    /// Clean up any resources being used.
	    /// </summary>
	    protected override void Dispose( bool disposing )
	    {
		  // Releases the designer container, which owns the tooltip, only on an explicit dispose,
		  // then lets the base form release the rest.
		  if( disposing )
		  {
		      if (components != null) 
			  {
			    components.Dispose();
		      }
		  }
		  base.Dispose( disposing );
	    }
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserInfoModifyForm));
			this.UserInfoTextBox_user_name = new System.Windows.Forms.TextBox();
			this.labeluser_name = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelreg_date = new System.Windows.Forms.Label();
			this.labelgroup_id = new System.Windows.Forms.Label();
			this.labelrole_id = new System.Windows.Forms.Label();
			this.UserInfoTextBox_ip = new System.Windows.Forms.TextBox();
			this.labelip = new System.Windows.Forms.Label();
			this.UserInfoTextBox_telephone = new System.Windows.Forms.TextBox();
			this.labeltelephone = new System.Windows.Forms.Label();
			this.UserInfoTextBox_qq = new System.Windows.Forms.TextBox();
			this.labelqq = new System.Windows.Forms.Label();
			this.UserInfoTextBox_email = new System.Windows.Forms.TextBox();
			this.labelemail = new System.Windows.Forms.Label();
			this.UserInfoButton_Enter = new System.Windows.Forms.Button();
			this.UserInfoButton_Cancel = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.UserInfoTextBox_reg_date = new System.Windows.Forms.DateTimePicker();
			this.UserInfoTextBox_group_id = new System.Windows.Forms.ComboBox();
			this.UserInfoTextBox_role_id = new System.Windows.Forms.ComboBox();
			this.UserInfoTextBox_real_name = new System.Windows.Forms.TextBox();
			this.labelreal_name = new System.Windows.Forms.Label();
			this.labelLoginServer = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxStatus = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxCustomerSourceId = new System.Windows.Forms.TextBox();
			this.textBoxCustomerStatusLimit = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.linkLabelSelecteGroup = new System.Windows.Forms.LinkLabel();
			this.textBoxGroupIdLimit = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.comboBoxLevel = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxPublicWxUser = new System.Windows.Forms.TextBox();
			this.textBoxPublicWxPass = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.checkBoxUsePrivateWeixin = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxAlter = new System.Windows.Forms.TextBox();
			this.linkLabelSelectAlter = new System.Windows.Forms.LinkLabel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// UserInfoTextBox_user_name
			// 
			this.UserInfoTextBox_user_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.UserInfoTextBox_user_name.Location = new System.Drawing.Point(111, 24);
			this.UserInfoTextBox_user_name.MaxLength = 50;
			this.UserInfoTextBox_user_name.Name = "UserInfoTextBox_user_name";
			this.UserInfoTextBox_user_name.Size = new System.Drawing.Size(146, 21);
			this.UserInfoTextBox_user_name.TabIndex = 1;
			// 
			// labeluser_name
			// 
			this.labeluser_name.AutoSize = true;
			this.labeluser_name.Location = new System.Drawing.Point(24, 28);
			this.labeluser_name.Name = "labeluser_name";
			this.labeluser_name.Size = new System.Drawing.Size(83, 12);
			this.labeluser_name.TabIndex = 0;
			this.labeluser_name.Text = "登陆名/工号：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(263, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(155, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "*数字和英文，不区分大小写";
			// 
			// labelreg_date
			// 
			this.labelreg_date.AutoSize = true;
			this.labelreg_date.Location = new System.Drawing.Point(42, 266);
			this.labelreg_date.Name = "labelreg_date";
			this.labelreg_date.Size = new System.Drawing.Size(65, 12);
			this.labelreg_date.TabIndex = 0;
			this.labelreg_date.Text = "入职时间：";
			// 
			// labelgroup_id
			// 
			this.labelgroup_id.AutoSize = true;
			this.labelgroup_id.Location = new System.Drawing.Point(66, 237);
			this.labelgroup_id.Name = "labelgroup_id";
			this.labelgroup_id.Size = new System.Drawing.Size(41, 12);
			this.labelgroup_id.TabIndex = 0;
			this.labelgroup_id.Text = "等级：";
			// 
			// labelrole_id
			// 
			this.labelrole_id.AutoSize = true;
			this.labelrole_id.Location = new System.Drawing.Point(12, 208);
			this.labelrole_id.Name = "labelrole_id";
			this.labelrole_id.Size = new System.Drawing.Size(95, 12);
			this.labelrole_id.TabIndex = 0;
			this.labelrole_id.Text = "角色/行政职务：";
			// 
			// UserInfoTextBox_ip
			// 
			this.UserInfoTextBox_ip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.UserInfoTextBox_ip.Location = new System.Drawing.Point(111, 174);
			this.UserInfoTextBox_ip.MaxLength = 50;
			this.UserInfoTextBox_ip.Name = "UserInfoTextBox_ip";
			this.UserInfoTextBox_ip.Size = new System.Drawing.Size(146, 21);
			this.UserInfoTextBox_ip.TabIndex = 6;
			// 
			// labelip
			// 
			this.labelip.AutoSize = true;
			this.labelip.Location = new System.Drawing.Point(30, 178);
			this.labelip.Name = "labelip";
			this.labelip.Size = new System.Drawing.Size(77, 12);
			this.labelip.TabIndex = 0;
			this.labelip.Text = "限制登陆IP：";
			// 
			// UserInfoTextBox_telephone
			// 
			this.UserInfoTextBox_telephone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.UserInfoTextBox_telephone.Location = new System.Drawing.Point(111, 144);
			this.UserInfoTextBox_telephone.MaxLength = 50;
			this.UserInfoTextBox_telephone.Name = "UserInfoTextBox_telephone";
			this.UserInfoTextBox_telephone.Size = new System.Drawing.Size(146, 21);
			this.UserInfoTextBox_telephone.TabIndex = 5;
			// 
			// labeltelephone
			// 
			this.labeltelephone.AutoSize = true;
			this.labeltelephone.Location = new System.Drawing.Point(24, 148);
			this.labeltelephone.Name = "labeltelephone";
			this.labeltelephone.Size = new System.Drawing.Size(83, 12);
			this.labeltelephone.TabIndex = 0;
			this.labeltelephone.Text = "小灵通/手机：";
			// 
			// UserInfoTextBox_qq
			// 
			this.UserInfoTextBox_qq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.UserInfoTextBox_qq.Location = new System.Drawing.Point(111, 114);
			this.UserInfoTextBox_qq.MaxLength = 50;
			this.UserInfoTextBox_qq.Name = "UserInfoTextBox_qq";
			this.UserInfoTextBox_qq.Size = new System.Drawing.Size(146, 21);
			this.UserInfoTextBox_qq.TabIndex = 4;
			// 
			// labelqq
			// 
			this.labelqq.AutoSize = true;
			this.labelqq.Location = new System.Drawing.Point(18, 118);
			this.labelqq.Name = "labelqq";
			this.labelqq.Size = new System.Drawing.Size(89, 12);
			this.labelqq.TabIndex = 0;
			this.labelqq.Text = "QQ或办公电话：";
			// 
			// UserInfoTextBox_email
			// 
			this.UserInfoTextBox_email.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.UserInfoTextBox_email.Location = new System.Drawing.Point(111, 84);
			this.UserInfoTextBox_email.MaxLength = 50;
			this.UserInfoTextBox_email.Name = "UserInfoTextBox_email";
			this.UserInfoTextBox_email.Size = new System.Drawing.Size(228, 21);
			this.UserInfoTextBox_email.TabIndex = 3;
			// 
			// labelemail
			// 
			this.labelemail.AutoSize = true;
			this.labelemail.Location = new System.Drawing.Point(60, 88);
			this.labelemail.Name = "labelemail";
			this.labelemail.Size = new System.Drawing.Size(47, 12);
			this.labelemail.TabIndex = 0;
			this.labelemail.Text = "EMAIL：";
			// 
			// UserInfoButton_Enter
			// 
			this.UserInfoButton_Enter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(86)), ((System.Byte)(155)));
			this.UserInfoButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.UserInfoButton_Enter.ForeColor = System.Drawing.Color.White;
			this.UserInfoButton_Enter.Location = new System.Drawing.Point(111, 440);
			this.UserInfoButton_Enter.Name = "UserInfoButton_Enter";
			this.UserInfoButton_Enter.Size = new System.Drawing.Size(75, 23);
			this.UserInfoButton_Enter.TabIndex = 22;
			this.UserInfoButton_Enter.Text = "确定";
			this.UserInfoButton_Enter.UseVisualStyleBackColor = false;
			this.UserInfoButton_Enter.Click += new System.EventHandler(this.UserInfoButton_Enter_Click);
			// 
			// UserInfoButton_Cancel
			// 
			this.UserInfoButton_Cancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(86)), ((System.Byte)(155)));
			this.UserInfoButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.UserInfoButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.UserInfoButton_Cancel.ForeColor = System.Drawing.Color.White;
			this.UserInfoButton_Cancel.Location = new System.Drawing.Point(216, 440);
			this.UserInfoButton_Cancel.Name = "UserInfoButton_Cancel";
			this.UserInfoButton_Cancel.Size = new System.Drawing.Size(75, 23);
			this.UserInfoButton_Cancel.TabIndex = 23;
			this.UserInfoButton_Cancel.Text = "取消";
			this.UserInfoButton_Cancel.UseVisualStyleBackColor = false;
			this.UserInfoButton_Cancel.Click += new System.EventHandler(this.UserInfoButton_Cancel_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(263, 118);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(29, 12);
			this.label6.TabIndex = 19;
			this.label6.Text = "数字";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(263, 148);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(149, 12);
			this.label8.TabIndex = 21;
			this.label8.Text = "不在线时，可以收接收短信";
			// 
			// UserInfoTextBox_reg_date
			// 
			this.UserInfoTextBox_reg_date.Location = new System.Drawing.Point(111, 262);
			this.UserInfoTextBox_reg_date.Name = "UserInfoTextBox_reg_date";
			this.UserInfoTextBox_reg_date.Size = new System.Drawing.Size(146, 21);
			this.UserInfoTextBox_reg_date.TabIndex = 10;
			// 
			// UserInfoTextBox_group_id
			// 
			this.UserInfoTextBox_group_id.FormattingEnabled = true;
			this.UserInfoTextBox_group_id.Location = new System.Drawing.Point(296, 205);
			this.UserInfoTextBox_group_id.Name = "UserInfoTextBox_group_id";
			this.UserInfoTextBox_group_id.Size = new System.Drawing.Size(146, 20);
			this.UserInfoTextBox_group_id.TabIndex = 8;
			this.toolTip1.SetToolTip(this.UserInfoTextBox_group_id, "如果此项不能修改的话，请设置1141权限");
			// 
			// UserInfoTextBox_role_id
			// 
			this.UserInfoTextBox_role_id.FormattingEnabled = true;
			this.UserInfoTextBox_role_id.Location = new System.Drawing.Point(111, 204);
			this.UserInfoTextBox_role_id.Name = "UserInfoTextBox_role_id";
			this.UserInfoTextBox_role_id.Size = new System.Drawing.Size(146, 20);
			this.UserInfoTextBox_role_id.TabIndex = 7;
			this.toolTip1.SetToolTip(this.UserInfoTextBox_role_id, "如果此项不能修改的话，请设置1141权限");
			// 
			// UserInfoTextBox_real_name
			// 
			this.UserInfoTextBox_real_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.UserInfoTextBox_real_name.Location = new System.Drawing.Point(111, 54);
			this.UserInfoTextBox_real_name.MaxLength = 50;
			this.UserInfoTextBox_real_name.Name = "UserInfoTextBox_real_name";
			this.UserInfoTextBox_real_name.Size = new System.Drawing.Size(146, 21);
			this.UserInfoTextBox_real_name.TabIndex = 2;
			this.toolTip1.SetToolTip(this.UserInfoTextBox_real_name, "如果此项不能修改请设置1244权限");
			// 
			// labelreal_name
			// 
			this.labelreal_name.AutoSize = true;
			this.labelreal_name.Location = new System.Drawing.Point(42, 58);
			this.labelreal_name.Name = "labelreal_name";
			this.labelreal_name.Size = new System.Drawing.Size(65, 12);
			this.labelreal_name.TabIndex = 0;
			this.labelreal_name.Text = "真实姓名：";
			// 
			// labelLoginServer
			// 
			this.labelLoginServer.AutoSize = true;
			this.labelLoginServer.Location = new System.Drawing.Point(30, 296);
			this.labelLoginServer.Name = "labelLoginServer";
			this.labelLoginServer.Size = new System.Drawing.Size(77, 12);
			this.labelLoginServer.TabIndex = 0;
			this.labelLoginServer.Text = "客户来源ID：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(263, 178);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(89, 12);
			this.label2.TabIndex = 21;
			this.label2.Text = "不指明时不限制";
			// 
			// checkBoxStatus
			// 
			this.checkBoxStatus.AutoSize = true;
			this.checkBoxStatus.Checked = true;
			this.checkBoxStatus.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxStatus.Location = new System.Drawing.Point(262, 264);
			this.checkBoxStatus.Name = "checkBoxStatus";
			this.checkBoxStatus.Size = new System.Drawing.Size(48, 16);
			this.checkBoxStatus.TabIndex = 11;
			this.checkBoxStatus.Text = "正常";
			this.checkBoxStatus.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(203, 296);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(239, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "只能列哪些来源的订单和客户,多个逗号分隔";
			// 
			// textBoxCustomerSourceId
			// 
			this.textBoxCustomerSourceId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCustomerSourceId.Location = new System.Drawing.Point(111, 292);
			this.textBoxCustomerSourceId.MaxLength = 50;
			this.textBoxCustomerSourceId.Name = "textBoxCustomerSourceId";
			this.textBoxCustomerSourceId.Size = new System.Drawing.Size(90, 21);
			this.textBoxCustomerSourceId.TabIndex = 13;
			// 
			// textBoxCustomerStatusLimit
			// 
			this.textBoxCustomerStatusLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCustomerStatusLimit.Location = new System.Drawing.Point(111, 320);
			this.textBoxCustomerStatusLimit.MaxLength = 50;
			this.textBoxCustomerStatusLimit.Name = "textBoxCustomerStatusLimit";
			this.textBoxCustomerStatusLimit.Size = new System.Drawing.Size(90, 21);
			this.textBoxCustomerStatusLimit.TabIndex = 14;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 324);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(101, 12);
			this.label7.TabIndex = 0;
			this.label7.Text = "可看客户状态ID：";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(203, 324);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(251, 12);
			this.label9.TabIndex = 0;
			this.label9.Text = "可看所有客户中哪些状态的客户,多个逗号分隔";
			// 
			// linkLabelSelecteGroup
			// 
			this.linkLabelSelecteGroup.AutoSize = true;
			this.linkLabelSelecteGroup.Location = new System.Drawing.Point(203, 354);
			this.linkLabelSelecteGroup.Name = "linkLabelSelecteGroup";
			this.linkLabelSelecteGroup.Size = new System.Drawing.Size(53, 12);
			this.linkLabelSelecteGroup.TabIndex = 16;
			this.linkLabelSelecteGroup.TabStop = true;
			this.linkLabelSelecteGroup.Text = "选择部门";
			this.linkLabelSelecteGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelecteGroup_LinkClicked);
			// 
			// textBoxGroupIdLimit
			// 
			this.textBoxGroupIdLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxGroupIdLimit.Location = new System.Drawing.Point(111, 348);
			this.textBoxGroupIdLimit.MaxLength = 50;
			this.textBoxGroupIdLimit.Name = "textBoxGroupIdLimit";
			this.textBoxGroupIdLimit.ReadOnly = true;
			this.textBoxGroupIdLimit.Size = new System.Drawing.Size(90, 21);
			this.textBoxGroupIdLimit.TabIndex = 15;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(282, 354);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(125, 12);
			this.label10.TabIndex = 24;
			this.label10.Text = "只能列哪些部门的客户";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(42, 352);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(65, 12);
			this.label11.TabIndex = 25;
			this.label11.Text = "部门限制：";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(263, 208);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(41, 12);
			this.label12.TabIndex = 0;
			this.label12.Text = "部门：";
			// 
			// comboBoxLevel
			// 
			this.comboBoxLevel.FormattingEnabled = true;
			this.comboBoxLevel.Location = new System.Drawing.Point(110, 233);
			this.comboBoxLevel.Name = "comboBoxLevel";
			this.comboBoxLevel.Size = new System.Drawing.Size(146, 20);
			this.comboBoxLevel.TabIndex = 9;
			this.toolTip1.SetToolTip(this.comboBoxLevel, "如果此项不能修改的话，请设置1141权限");
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(263, 237);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(173, 12);
			this.label13.TabIndex = 0;
			this.label13.Text = "不同的等级在分配客户时有区别";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(6, 380);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(101, 12);
			this.label14.TabIndex = 25;
			this.label14.Text = "微信客服登陆名：";
			// 
			// textBoxPublicWxUser
			// 
			this.textBoxPublicWxUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxPublicWxUser.Location = new System.Drawing.Point(111, 376);
			this.textBoxPublicWxUser.MaxLength = 50;
			this.textBoxPublicWxUser.Name = "textBoxPublicWxUser";
			this.textBoxPublicWxUser.Size = new System.Drawing.Size(90, 21);
			this.textBoxPublicWxUser.TabIndex = 17;
			// 
			// textBoxPublicWxPass
			// 
			this.textBoxPublicWxPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxPublicWxPass.Location = new System.Drawing.Point(310, 376);
			this.textBoxPublicWxPass.MaxLength = 50;
			this.textBoxPublicWxPass.Name = "textBoxPublicWxPass";
			this.textBoxPublicWxPass.Size = new System.Drawing.Size(102, 21);
			this.textBoxPublicWxPass.TabIndex = 18;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(215, 380);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(89, 12);
			this.label15.TabIndex = 25;
			this.label15.Text = "微信客服密码：";
			// 
			// checkBoxUsePrivateWeixin
			// 
			this.checkBoxUsePrivateWeixin.AutoSize = true;
			this.checkBoxUsePrivateWeixin.Checked = true;
			this.checkBoxUsePrivateWeixin.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUsePrivateWeixin.Location = new System.Drawing.Point(263, 408);
			this.checkBoxUsePrivateWeixin.Name = "checkBoxUsePrivateWeixin";
			this.checkBoxUsePrivateWeixin.Size = new System.Drawing.Size(96, 16);
			this.checkBoxUsePrivateWeixin.TabIndex = 21;
			this.checkBoxUsePrivateWeixin.Text = "使用个人微信";
			this.checkBoxUsePrivateWeixin.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 410);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 12);
			this.label3.TabIndex = 26;
			this.label3.Text = "转账消息提醒：";
			// 
			// textBoxAlter
			// 
			this.textBoxAlter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxAlter.Location = new System.Drawing.Point(111, 406);
			this.textBoxAlter.Name = "textBoxAlter";
			this.textBoxAlter.ReadOnly = true;
			this.textBoxAlter.Size = new System.Drawing.Size(90, 21);
			this.textBoxAlter.TabIndex = 19;
			// 
			// linkLabelSelectAlter
			// 
			this.linkLabelSelectAlter.AutoSize = true;
			this.linkLabelSelectAlter.Location = new System.Drawing.Point(203, 410);
			this.linkLabelSelectAlter.Name = "linkLabelSelectAlter";
			this.linkLabelSelectAlter.Size = new System.Drawing.Size(53, 12);
			this.linkLabelSelectAlter.TabIndex = 20;
			this.linkLabelSelectAlter.TabStop = true;
			this.linkLabelSelectAlter.Text = "选择工号";
			this.linkLabelSelectAlter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelectAlter_LinkClicked);
			// 
			// UserInfoModifyForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(242)));
			this.ClientSize = new System.Drawing.Size(476, 470);
			this.Controls.Add(this.linkLabelSelectAlter);
			this.Controls.Add(this.textBoxAlter);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxPublicWxPass);
			this.Controls.Add(this.UserInfoTextBox_group_id);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.linkLabelSelecteGroup);
			this.Controls.Add(this.textBoxGroupIdLimit);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.checkBoxUsePrivateWeixin);
			this.Controls.Add(this.checkBoxStatus);
			this.Controls.Add(this.comboBoxLevel);
			this.Controls.Add(this.UserInfoTextBox_role_id);
			this.Controls.Add(this.UserInfoTextBox_reg_date);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.UserInfoButton_Cancel);
			this.Controls.Add(this.UserInfoButton_Enter);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labeluser_name);
			this.Controls.Add(this.UserInfoTextBox_user_name);
			this.Controls.Add(this.labelreal_name);
			this.Controls.Add(this.UserInfoTextBox_real_name);
			this.Controls.Add(this.labelemail);
			this.Controls.Add(this.textBoxPublicWxUser);
			this.Controls.Add(this.textBoxCustomerStatusLimit);
			this.Controls.Add(this.textBoxCustomerSourceId);
			this.Controls.Add(this.UserInfoTextBox_email);
			this.Controls.Add(this.labelqq);
			this.Controls.Add(this.UserInfoTextBox_qq);
			this.Controls.Add(this.labeltelephone);
			this.Controls.Add(this.UserInfoTextBox_telephone);
			this.Controls.Add(this.labelip);
			this.Controls.Add(this.UserInfoTextBox_ip);
			this.Controls.Add(this.labelrole_id);
			this.Controls.Add(this.labelgroup_id);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.labelLoginServer);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.labelreg_date);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserInfoModifyForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE;
			this.Text = "登陆用户";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}		
}
