/*
 * A dialog that writes one mobile text message, either to a customer loaded by id or to a number
 * that is passed in or typed. The message is checked, its number is rewritten by kind, and it is
 * stored through MobileSendSmsDB, split into 70-character rows when longer. If stop-word checking
 * is on, a matched word marks the stored message and can trigger an internal alert that is pushed
 * over the shared RunContext socket. read, the change-number link and the send button share
 * telephone_list and select_phone_index. Every constructor calls InitializeComponent before
 * anything that touches controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Data;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;
using com.solvetec.crm.net;

namespace SampleDocking
{
	/// <summary>
	/// The customer constructors give the send path the customer's numbers as stored. The telephone
	/// and parameterless constructors leave customer_id at 0, so the text box decides the number.
	/// </summary>
	public class MobileSendSmsModifyForm : DotNetMagicForm
	{
		/// <summary>
		/// This stays 0 unless a customer constructor ran. The send button treats 0 as "no
		/// customer" and reads the number straight from the text box.
		/// </summary>
		private int customer_id;

		/// <summary>
		/// CustomerDB.get fills this in place inside read. Its trimmed numbers are the source of
		/// telephone_list.
		/// </summary>
		CustomerInfo customer = new CustomerInfo ();
		/// <summary>
		/// This holds the unmasked numbers that passed the kind check, in main, second, third
		/// order. It is empty unless read found at least one.
		/// </summary>
		List<string> telephone_list = new List<string> ();

		private int type;
		/// <summary>
		/// This indexes telephone_list and is shared by read, the change-number link and the send
		/// button. It has meaning only while the list is non-empty.
		/// </summary>
		private int select_phone_index;

		private System.ComponentModel.IContainer components;
		private Label labelcontent;
		private Label labelorg_telephone;
		private TextBox MobileSendSmsTextBox_org_telephone;
		private Label labelcustomer_id;
		private Button MobileSendSmsButton_Enter;
		private Button MobileSendSmsButton_Cancel;
		private RichTextBox MobileSendSmsTextBox_content;
		private LinkLabel linkLabelChangeNumber;
		private TextBox labelCustomerName;
		private Label label1;
		private Label labelCount;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem CMcancle;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem CMcut;
        private ToolStripMenuItem CMcopy;
        private ToolStripMenuItem CMpaste;
        private ToolStripMenuItem CMdel;
        private ToolStripMenuItem CMselectall;
        private LinkLabel linkLabelSelectCommonSms;

        /// <summary>
        /// This one instance serves both the privilege check in checkPriv and the filter-word check
        /// before sending.
        /// </summary>
        CommonDataCache cache = CommonDataCache.getInstance();

		/// <summary>
		/// This opens an empty dialog: no customer, and an editable number box.
		/// </summary>
		public MobileSendSmsModifyForm()
		{
			InitializeComponent();
            checkPriv();
		}

        /// <summary>
        /// InitializeComponent must come first, because checkPriv and read both write to controls
        /// that it creates.
        /// </summary>
        public MobileSendSmsModifyForm(int customer_id)
		{
			this.customer_id = customer_id;
			InitializeComponent();
            checkPriv();
			read(customer_id);
		}
		/// <summary>
		/// This does the same as the customer-id constructor, and also stores type.
		/// </summary>
		public MobileSendSmsModifyForm(int customer_id,int type)
		{
			this.type=type;
			this.customer_id = customer_id;
			InitializeComponent();
            checkPriv();
			read(customer_id);
		}
		
		/// <summary>
		/// The number is only prefilled. The box stays editable and customer_id stays 0, so
		/// whatever the box holds at send time is what gets used.
		/// </summary>
		public MobileSendSmsModifyForm(string telephone)
		{
			InitializeComponent();
            checkPriv();
			MobileSendSmsTextBox_org_telephone.Text = telephone;
		}

        /// <summary>
        /// Every constructor calls this, and only after InitializeComponent, because it sets
        /// ReadOnly on the content box.
        /// </summary>
        private void checkPriv()
        {
            // With the limit switched on, users without privilege 1959 cannot type content. They
            // can still fill it from a common message.
            if (Config.LIMIT_USER_SEND_MOBILE_SMS && !cache.hasPrivi(1959)) {
                MobileSendSmsTextBox_content.ReadOnly = true;
            }
        }

        /// <summary>
        /// Example: main number valid, second invalid, third valid. The list then holds two
        /// entries, the change-number link appears, and the box shows the main number, masked or
        /// not, as read-only.
        /// </summary>
        private void read(int customer_id)
		{
			CustomerDB obj = new CustomerDB ();
			obj.get (customer_id,customer);

			labelcustomer_id.Visible=true;
			labelCustomerName.Visible=true;
			labelCustomerName.Text=customer.customer_name;

			// Only numbers whose kind is not Bad are offered, in the order main, second, third. If
			// none pass, the phone box stays empty and editable.
			customer.telephone = customer.telephone.Trim ();
			customer.second_tele = customer.second_tele.Trim ();
			customer.third_tele = customer.third_tele.Trim ();
			if (Tools.getTelephoneKind (customer.telephone) != TelephoneKind.INVALID) {
				telephone_list.Add (customer.telephone);
			}
			if (Tools.getTelephoneKind (customer.second_tele) != TelephoneKind.INVALID) {
				telephone_list.Add (customer.second_tele);
			}
			if (Tools.getTelephoneKind (customer.third_tele) != TelephoneKind.INVALID) {
				telephone_list.Add (customer.third_tele);
			}

			// Returning here skips the ReadOnly line below. The box stays editable, and the link
			// stays hidden because it starts invisible.
			if(telephone_list.Count==0){
				return;
			}

			// The link is shown only when there is more than one number to cycle through.
			if(telephone_list.Count>1){
				linkLabelChangeNumber.Visible=true;
			}

			select_phone_index = 0;
			if (telephone_list.Count > 0) {
                // Users without the view privilege see the masked number. The unmasked value stays
                // in telephone_list.
                if (!RunContext.getInstance().has_view_telephone_priv) {
                    MobileSendSmsTextBox_org_telephone.Text = Tools.encodeTel(telephone_list[select_phone_index]);
                } else {
				    MobileSendSmsTextBox_org_telephone.Text = telephone_list[select_phone_index];
                }
			}
			// Locking the box keeps the shown number in step with select_phone_index, which is
			// what the send button actually uses.
			MobileSendSmsTextBox_org_telephone.ReadOnly=true;

			this.Refresh ();
		}

		/// <summary>
		/// Each failed check shows a message and returns before anything is stored, leaving the
		/// dialog open. The order is: number format filter, number empty, content empty, filter
		/// words, number kind. Only after all of them pass are rows stored, the log written and
		/// stop words checked, and then the form closes.
		/// </summary>
		private void MobileSendSmsButton_Enter_Click(object sender, EventArgs e)
		{
			MobileSendSmsDB obj = new MobileSendSmsDB ();
			MobileSendSmsInfo info = new MobileSendSmsInfo ();

			info.user_id = RunContext.getInstance ().user.user_id;
			info.content = MobileSendSmsTextBox_content.Text;

			// The filters run on the full text before any splitting happens, so one rejection
			// blocks every part.
			if (!Config.MOBILE_SMS_ALLOW_TELEPHONE && Tools.hasTelephone (info.content)) {
				CrmMessageBox.Show ("手机短信内容中不允许输入电话号码！", "提醒窗口", MessageBoxButtons.OK);
                MobileSendSmsTextBox_content.Focus();
				return;
			}

			// For a loaded customer, the real number is taken from telephone_list, because the
			// text box may show the masked form from encodeTel. The box is used only when none of
			// the customer's numbers passed the format check.
			if (customer_id > 0) {
				if (telephone_list.Count > 0) {
					info.org_telephone = telephone_list [select_phone_index];
				} else {
					info.org_telephone = MobileSendSmsTextBox_org_telephone.Text;
				}
				info.customer_id = customer_id;
			} else {
				info.org_telephone = MobileSendSmsTextBox_org_telephone.Text;
			}

			// This check runs before the content check. When both are empty, only the number
			// message appears.
			if (Function.isNull (info.org_telephone)) {
				CrmMessageBox.Show ("手机/电话号码不能空", "提醒窗口", MessageBoxButtons.OK);
				return;
			}

			if (Function.isNull (info.content)) {
				CrmMessageBox.Show ("短信内容不能空", "提醒窗口", MessageBoxButtons.OK);
				return;
			}

            // has_filter_word writes into this builder, and its text is quoted in the refusal
            // message.
            System.Text.StringBuilder shortage = new System.Text.StringBuilder();
            if (cache.has_filter_word(info.content, shortage))
            {
                CrmMessageBox.Show("短信内容中含有'" + shortage.ToString() + "'不能发送", "提醒窗口", MessageBoxButtons.OK);
                return;
            }

			// For a loaded customer this is the unmasked list entry, so a masked display never
			// reaches the kind check.
			TelephoneKind kind = Tools.getTelephoneKind (info.org_telephone);
            
			// Any kind outside these four is refused before info.telephone is ever set.
			if (kind != TelephoneKind.LOCAL_MOBILE && kind != TelephoneKind.OUTSIDE_MOBILE && kind != TelephoneKind.LOCAL_TELEPHONE && kind != TelephoneKind.OUTSIDE_TELEPHONE) {
				CrmMessageBox.Show ("手机/电话号码格式不正确，只允许数字，不要写分机号", "提醒窗口", MessageBoxButtons.OK);
				return;
			}

			// Each kind rewrites the typed number into the form that is stored in info.telephone.
			// Short drops the first character. Local gets "106" plus the configured area code in
			// front. Remote gets "106" in front. org_telephone keeps what the user typed.
			switch (kind) {
			case TelephoneKind.LOCAL_MOBILE:
				info.telephone = info.org_telephone;
				break;
			case TelephoneKind.OUTSIDE_MOBILE:
				info.telephone = info.org_telephone.Substring (1);
				break;
			case TelephoneKind.LOCAL_TELEPHONE:
				info.telephone = "106" + Config.LOCAL_TELEPHONE_AREA + info.org_telephone;
				break;
			case TelephoneKind.OUTSIDE_TELEPHONE:
				info.telephone = "106" + info.org_telephone;
				break;
			}

			// The serial is fetched once, before any add call. getSmsIdByBillSn later relies on it
			// to find what was stored.
			info.bill_sn = obj.getBillSN ();
			// When authorisation is required and the user lacks it, the rows are stored with
			// is_auth 0 and send_status 2. Otherwise only is_auth is set.
			if (Config.MOBILE_SMS_NEED_AUTH && !RunContext.getInstance().can_send_mobile_sms) {
				info.is_auth = 0;
				info.send_status = 2;
			} else {
				info.is_auth = 1;
			}
			// The group comes from the run context, like the user id above.
			info.group_id = RunContext.getInstance ().group.group_id;

			// The limit counts UTF-16 characters, not bytes. The 70 matches the note shown under
			// the text box, so change both together.
			if (MobileSendSmsTextBox_content.Text.Length > 70) {
				
				// Worked example: 150 characters give three stored rows, 0–69, 70–139 and 140–149.
				// A 140-character text also gives two rows: when i reaches 70, i equals Length-70,
				// so the last part is taken with Substring(i). The same info object is reused, so
				// every row shares one bill_sn and differs only in content.
				for (int i = 0; i < MobileSendSmsTextBox_content.Text.Length; i = i + 70) {
					if (i < MobileSendSmsTextBox_content.Text.Length - 70) {
						info.content = MobileSendSmsTextBox_content.Text.Substring (i, 70);
					} else {
						info.content = MobileSendSmsTextBox_content.Text.Substring (i);
					}
					obj.add (info);
				}
			} else {
				// A text of 70 characters or fewer is stored as a single row. Empty text was
				// already refused above.
				obj.add (info);
			}
			// This runs after every part is added. It looks the message up by the bill_sn they all
			// share, so that setHasStopWord below can mark it.
			info.sms_id = obj.getSmsIdByBillSn (info.bill_sn);

			// The log records the converted number in info.telephone, not what the user typed.
			LogUtils.addLog (0, RunContext.getInstance().user.real_name + "发短信到" + info.telephone);

			// The rows are already stored at this point. A stop-word match therefore marks the
			// message and may raise an alert, but it does not stop the message.
			if (Config.IS_CHECK_MOBILE_SEND_SMS_HAS_STOP_WORD) {
				StopWordDB temp_stop_word_obj = new StopWordDB ();
				List<StopWordInfo> temp_all_stop_word = new List<StopWordInfo>();
				// getAllRecord fills the list that is passed in. has_back_word then checks against
				// that list.
				temp_stop_word_obj.getAllRecord (1, temp_all_stop_word);
				// has_back_word fills this on a match. Its filt_process_method and alert_text then
				// choose and word the alert.
				StopWordInfo temp_stop_word_info = new StopWordInfo ();
				// The check runs against the whole typed text, not the last 70-character part left
				// in info.content. A monitored word that is split across two parts is still found.
				if (temp_stop_word_obj.has_back_word (MobileSendSmsTextBox_content.Text, temp_all_stop_word, temp_stop_word_info)) {
					// The mark uses the sms_id looked up by the shared bill_sn. If
					// filt_process_method is neither 1 nor 2, this mark is the only effect.
					obj.setHasStopWord (info.sms_id, true);
					
					// Method 1 sends the alert to the configured supervisor user. Method 2 sends
					// it back to the sending user. Both fill in #USER#, #TELEPHONE# and #CONTENT#.
					if (temp_stop_word_info.filt_process_method == 1) {
						SmsDB sms_db = new SmsDB ();
						SmsInfo sms_info = new SmsInfo ();
						sms_info.from_user_id = 1;
						sms_info.to_user_id = Config.SEND_STOP_WORD_ALERT_SMS_TO_USER_ID;
						sms_info.content = temp_stop_word_info.alert_text
                                .Replace("#USER#", RunContext.getInstance().user.real_name)
                                .Replace("#TELEPHONE#", info.org_telephone)
                                .Replace("#CONTENT#", MobileSendSmsTextBox_content.Text);
						sms_info.bill_sn = sms_db.getBillSN ();
						sms_db.add (sms_info);
						// The alert is pushed over the socket only after its row can be found
						// again by bill_sn.
						int id_no = sms_db.getId (sms_info.bill_sn);
						if (id_no > 0) {
							send_sms (sms_info);
						}
					}else if (temp_stop_word_info.filt_process_method == 2) {
						SmsDB sms_db = new SmsDB ();
						SmsInfo sms_info = new SmsInfo ();
						sms_info.from_user_id = 1;
						sms_info.to_user_id = RunContext.getInstance().user.user_id;
						sms_info.content = temp_stop_word_info.alert_text
                                .Replace("#USER#", RunContext.getInstance().user.real_name)
                                .Replace("#TELEPHONE#", MobileSendSmsTextBox_org_telephone.Text)
                                .Replace("#CONTENT#", MobileSendSmsTextBox_content.Text);
						sms_info.bill_sn = sms_db.getBillSN ();
						sms_db.add (sms_info);
						int id_no = sms_db.getId (sms_info.bill_sn);
						if (id_no > 0) {
							send_sms (sms_info);
						}
					}
				}
			}

			// This is reached once every check has passed, whether or not an alert was sent.
			Close ();
		}

        /// <summary>
        /// This packs an SMS_EVENT head and body and writes both to the run context's socket. Any
        /// exception leads to reconnect and is not rethrown, so the caller carries on and the form
        /// still closes.
        /// </summary>
        private void send_sms(SmsInfo info)
		{
			EventHead head = new EventHead();
			head.command_id = CrmEvent.SMS_EVENT;
			head.version_id = 3;
			head.need_response = 0;
            // body_size counts the two user ids as 8 bytes, then one 4-byte length prefix per
            // UTF-8 string. head.body_size adds 4 more for the leading body_size field itself.
            // Example: empty file name and attach with a 10-byte bill_sn give 8+4+0+4+0+4+10 = 30,
            // so head.body_size is 34.
            int body_size = 8 + 4 + System.Text.Encoding.UTF8.GetBytes(info.org_file_name).Length + 4 + System.Text.Encoding.UTF8.GetBytes(info.attach).Length + 4 + System.Text.Encoding.UTF8.GetBytes(info.bill_sn).Length;
			head.body_size = (uint)body_size + 4;
			// The buffer is sized by head.body_size, which already includes the 4 bytes of the
			// leading size field.
			MessageBlock body = new MessageBlock(head.body_size);
			// The order of these writes must match the order of the terms in body_size above. The
			// size is sent first, then from, to, file name, attach and bill_sn.
			body.add(body_size);
			body.add(info.from_user_id);
			body.add(info.to_user_id);
			body.addUtf8(info.org_file_name);
			body.addUtf8(info.attach);
			body.addUtf8(info.bill_sn);

            // The socket is the single connection held by RunContext. It is not opened or closed
            // here.
            Socket client = RunContext.getInstance().client;
			try {
				// The head is always sent as 20 bytes. The body is sent using the size declared in
				// the head.
				NetTools.send(client, head.toBytes(), 20);
				NetTools.send(client, body.toBytes(), (int)head.body_size);
			} catch (System.Exception) {
				RunContext.getInstance().reconnect();
			}
		}

		/// <summary>
		/// InitializeComponent also sets this button as CancelButton, so pressing Esc closes the
		/// dialog the same way.
		/// </summary>
		private void MobileSendSmsButton_Cancel_Click(object sender, EventArgs e)
		{
			Close ();
		}

		/// <summary>
		/// The link is visible only when there are at least two numbers. With three, clicks move
		/// the index 0, 1, 2, 0. Masking follows the same rule as read.
		/// </summary>
		private void linkLabelChangeNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// This cycles through the valid numbers and wraps back to the first one after the
			// last.
			if(select_phone_index<telephone_list.Count-1){
				select_phone_index++;
			}else{
				select_phone_index=0;
			}

            if (!RunContext.getInstance().has_view_telephone_priv) {
                MobileSendSmsTextBox_org_telephone.Text = Tools.encodeTel(telephone_list[select_phone_index]);
            } else {
                MobileSendSmsTextBox_org_telephone.Text = telephone_list[select_phone_index];
            }
		}

		private void buttonTest_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < 40; i++) {
				MobileSendSmsButton_Enter_Click(null,null);
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < 1000; i++) {
				MobileSendSmsButton_Enter_Click (null, null);
			}
		}

		/// <summary>
		/// The count is Text.Length, the same UTF-16 count the 70 split uses. At the 300 MaxLength,
		/// the split gives five rows: four of 70 characters and one of 20 starting at 280.
		/// </summary>
		private void MobileSendSmsTextBox_content_TextChanged(object sender, EventArgs e)
		{
			labelCount.Text = MobileSendSmsTextBox_content.Text.Length.ToString ();
		}

        /// <summary>
        /// The menu state is recomputed on every opening. The Enabled checks in the click handlers
        /// therefore see the state from when the menu was shown.
        /// </summary>
        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            if (MobileSendSmsTextBox_content.SelectedText.Length > 0)
            {
                CMcopy.Enabled = true;
                CMcut.Enabled = true;
                CMdel.Enabled = true;
            }
            else
            {
                CMcopy.Enabled = false;
                CMcut.Enabled = false;
                CMdel.Enabled = false;
            }
            if (MobileSendSmsTextBox_content.CanUndo == true)
            {
                CMcancle.Enabled = true;
            }
            else
            {
                CMcancle.Enabled = false;
            }
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                CMpaste.Enabled = true;
            }
            else
            {
                CMpaste.Enabled = false;
            }
            if (MobileSendSmsTextBox_content.Text != "")
            {
                CMselectall.Enabled = true;
            }
            else
            {
                CMselectall.Enabled = false;
            }
        }

        private void CMcancle_Click(object sender, EventArgs e)
        {
            if (CMcancle.Enabled)
            {
                // ClearUndo after Undo means the next undo cannot bring back the text that was
                // just undone.
                MobileSendSmsTextBox_content.Undo();
                MobileSendSmsTextBox_content.ClearUndo();
            }
        }

        private void CMcut_Click(object sender, EventArgs e)
        {
            if (CMcut.Enabled)
            {
                MobileSendSmsTextBox_content.Cut();
            }
        }

        private void CMcopy_Click(object sender, EventArgs e)
        {
            if (CMcopy.Enabled)
            {
                MobileSendSmsTextBox_content.Copy();
            }
        }

        private void CMpaste_Click(object sender, EventArgs e)
        {
            if (CMpaste.Enabled)
            {
                MobileSendSmsTextBox_content.Paste();
            }
        }

        /// <summary>
        /// Delete clears the selection by assigning an empty string. Unlike Cut, it leaves the
        /// clipboard as it was.
        /// </summary>
        private void CMdel_Click(object sender, EventArgs e)
        {
            if (CMdel.Enabled)
            {
                MobileSendSmsTextBox_content.SelectedText = "";
            }
        }

        private void CMselectall_Click(object sender, EventArgs e)
        {
            MobileSendSmsTextBox_content.SelectAll();
        }

        /// <summary>
        /// The dialog is modal, so the code below runs after it closes. Assigning Text replaces the
        /// whole content rather than inserting at the caret, and an empty selection leaves the
        /// content unchanged.
        /// </summary>
        private void linkLabelSelectCommonSms_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommonSmsSelectForm form = new CommonSmsSelectForm();
            form.ShowDialog();
            if (form.select_sms.Length > 0)
            {
                UserInfoInfo user = RunContext.getInstance().user;
                // The placeholders are filled from the sending user. #TELEPHONE# is filled from
                // the context's telephone_one, not from the recipient.
                MobileSendSmsTextBox_content.Text = form.select_sms
                    .Replace("#USER_NAME#",user.user_name)
                    .Replace("#REAL_NAME#", user.real_name)
                    .Replace("#MOBILE#", user.telephone)
                    .Replace("#TELEPHONE#", RunContext.getInstance().telephone_one);
            }
        }

        #region Windows 窗体设计器生成的代码
		
		/// <summary>
		/// The context menu was created with this.components, so disposing the container also
		/// disposes the menu.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// The content box is capped at 300 characters. The customer label, name box and
		/// change-number link start hidden until read shows them. The content box gets the edit
		/// context menu.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof(MobileSendSmsModifyForm));
			this.labelcontent = new System.Windows.Forms.Label ();
			this.labelorg_telephone = new System.Windows.Forms.Label ();
			this.MobileSendSmsTextBox_org_telephone = new System.Windows.Forms.TextBox ();
			this.labelcustomer_id = new System.Windows.Forms.Label ();
			this.MobileSendSmsButton_Enter = new System.Windows.Forms.Button ();
			this.MobileSendSmsButton_Cancel = new System.Windows.Forms.Button ();
			this.MobileSendSmsTextBox_content = new System.Windows.Forms.RichTextBox ();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.CMcancle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.CMcut = new System.Windows.Forms.ToolStripMenuItem();
            this.CMcopy = new System.Windows.Forms.ToolStripMenuItem();
            this.CMpaste = new System.Windows.Forms.ToolStripMenuItem();
            this.CMdel = new System.Windows.Forms.ToolStripMenuItem();
            this.CMselectall = new System.Windows.Forms.ToolStripMenuItem();
			this.linkLabelChangeNumber = new System.Windows.Forms.LinkLabel ();
			this.labelCustomerName = new System.Windows.Forms.TextBox ();
			this.label1 = new System.Windows.Forms.Label ();
			this.labelCount = new System.Windows.Forms.Label ();
            this.linkLabelSelectCommonSms = new System.Windows.Forms.LinkLabel();
            this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout ();
			// 
			// labelcontent
			// 
			this.labelcontent.AutoSize = true;
			this.labelcontent.Location = new System.Drawing.Point (17, 51);
			this.labelcontent.Name = "labelcontent";
			this.labelcontent.Size = new System.Drawing.Size (65, 12);
			this.labelcontent.TabIndex = 0;
			this.labelcontent.Text = "短信内容：";
			// 
			// labelorg_telephone
			// 
			this.labelorg_telephone.AutoSize = true;
			this.labelorg_telephone.Location = new System.Drawing.Point (17, 22);
			this.labelorg_telephone.Name = "labelorg_telephone";
			this.labelorg_telephone.Size = new System.Drawing.Size (65, 12);
			this.labelorg_telephone.TabIndex = 0;
			this.labelorg_telephone.Text = "接收号码：";
			// 
			// MobileSendSmsTextBox_org_telephone
			// 
			this.MobileSendSmsTextBox_org_telephone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MobileSendSmsTextBox_org_telephone.Location = new System.Drawing.Point (83, 18);
			this.MobileSendSmsTextBox_org_telephone.Name = "MobileSendSmsTextBox_org_telephone";
			this.MobileSendSmsTextBox_org_telephone.Size = new System.Drawing.Size (122, 21);
			this.MobileSendSmsTextBox_org_telephone.TabIndex = 1;
			// 
			// labelcustomer_id
			// 
			this.labelcustomer_id.AutoSize = true;
			this.labelcustomer_id.Location = new System.Drawing.Point (282, 22);
			this.labelcustomer_id.Name = "labelcustomer_id";
			this.labelcustomer_id.Size = new System.Drawing.Size (41, 12);
			this.labelcustomer_id.TabIndex = 0;
			this.labelcustomer_id.Text = "客户：";
			this.labelcustomer_id.Visible = false;
			// 
			// MobileSendSmsButton_Enter
			// 
			this.MobileSendSmsButton_Enter.BackColor = System.Drawing.Color.FromArgb (42, 86, 155);
			this.MobileSendSmsButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.MobileSendSmsButton_Enter.ForeColor = System.Drawing.Color.White;
			this.MobileSendSmsButton_Enter.Location = new System.Drawing.Point (80, 210);
			this.MobileSendSmsButton_Enter.Name = "MobileSendSmsButton_Enter";
			this.MobileSendSmsButton_Enter.Size = new System.Drawing.Size (75, 23);
			this.MobileSendSmsButton_Enter.TabIndex = 4;
			this.MobileSendSmsButton_Enter.Text = "发送";
			this.MobileSendSmsButton_Enter.UseVisualStyleBackColor = false;
			this.MobileSendSmsButton_Enter.Click += new System.EventHandler (this.MobileSendSmsButton_Enter_Click);
			// 
			// MobileSendSmsButton_Cancel
			// 
			this.MobileSendSmsButton_Cancel.BackColor = System.Drawing.Color.FromArgb (42, 86, 155);
			this.MobileSendSmsButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.MobileSendSmsButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.MobileSendSmsButton_Cancel.ForeColor = System.Drawing.Color.White;
			this.MobileSendSmsButton_Cancel.Location = new System.Drawing.Point (190, 210);
			this.MobileSendSmsButton_Cancel.Name = "MobileSendSmsButton_Cancel";
			this.MobileSendSmsButton_Cancel.Size = new System.Drawing.Size (75, 23);
			this.MobileSendSmsButton_Cancel.TabIndex = 5;
			this.MobileSendSmsButton_Cancel.Text = "取消";
			this.MobileSendSmsButton_Cancel.UseVisualStyleBackColor = false;
			this.MobileSendSmsButton_Cancel.Click += new System.EventHandler (this.MobileSendSmsButton_Cancel_Click);
			// 
			// MobileSendSmsTextBox_content
			// 
            this.MobileSendSmsTextBox_content.ContextMenuStrip = this.contextMenuStrip1;
			this.MobileSendSmsTextBox_content.Location = new System.Drawing.Point (83, 49);
			this.MobileSendSmsTextBox_content.MaxLength = 300;
			this.MobileSendSmsTextBox_content.Name = "MobileSendSmsTextBox_content";
			this.MobileSendSmsTextBox_content.Size = new System.Drawing.Size (359, 133);
			this.MobileSendSmsTextBox_content.TabIndex = 3;
			this.MobileSendSmsTextBox_content.Text = "";
			this.MobileSendSmsTextBox_content.TextChanged += new System.EventHandler (this.MobileSendSmsTextBox_content_TextChanged);
			// 
			// contextMenuStrip1
			// 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CMcancle,
            this.toolStripMenuItem1,
            this.CMcut,
            this.CMcopy,
            this.CMpaste,
            this.CMdel,
            this.CMselectall});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(118, 142);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
			// 
			// CMcancle
			// 
            this.CMcancle.Name = "CMcancle";
            this.CMcancle.Size = new System.Drawing.Size(117, 22);
            this.CMcancle.Text = "撤消(&U)";
            this.CMcancle.Click += new System.EventHandler(this.CMcancle_Click);
			// 
			// toolStripMenuItem1
			// 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(114, 6);
			// 
			// CMcut
			// 
            this.CMcut.Name = "CMcut";
            this.CMcut.Size = new System.Drawing.Size(117, 22);
            this.CMcut.Text = "剪切(&T)";
            this.CMcut.Click += new System.EventHandler(this.CMcut_Click);
			// 
			// CMcopy
			// 
            this.CMcopy.Name = "CMcopy";
            this.CMcopy.Size = new System.Drawing.Size(117, 22);
            this.CMcopy.Text = "复制(&C)";
            this.CMcopy.Click += new System.EventHandler(this.CMcopy_Click);
			// 
			// CMpaste
			// 
            this.CMpaste.Name = "CMpaste";
            this.CMpaste.Size = new System.Drawing.Size(117, 22);
            this.CMpaste.Text = "粘贴(&V)";
            this.CMpaste.Click += new System.EventHandler(this.CMpaste_Click);
			// 
			// CMdel
			// 
            this.CMdel.Name = "CMdel";
            this.CMdel.Size = new System.Drawing.Size(117, 22);
            this.CMdel.Text = "删除(&D)";
            this.CMdel.Click += new System.EventHandler(this.CMdel_Click);
			// 
			// CMselectall
			// 
            this.CMselectall.Name = "CMselectall";
            this.CMselectall.Size = new System.Drawing.Size(117, 22);
            this.CMselectall.Text = "全选(&A)";
            this.CMselectall.Click += new System.EventHandler(this.CMselectall_Click);
			// 
			// linkLabelChangeNumber
			// 
			this.linkLabelChangeNumber.AutoSize = true;
			this.linkLabelChangeNumber.Location = new System.Drawing.Point (212, 22);
			this.linkLabelChangeNumber.Name = "linkLabelChangeNumber";
			this.linkLabelChangeNumber.Size = new System.Drawing.Size (53, 12);
			this.linkLabelChangeNumber.TabIndex = 2;
			this.linkLabelChangeNumber.TabStop = true;
			this.linkLabelChangeNumber.Text = "切换号码";
			this.linkLabelChangeNumber.Visible = false;
			this.linkLabelChangeNumber.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler (this.linkLabelChangeNumber_LinkClicked);
			// 
			// labelCustomerName
			// 
			this.labelCustomerName.BackColor = System.Drawing.Color.FromArgb (239, 239, 242);
			this.labelCustomerName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.labelCustomerName.Location = new System.Drawing.Point (326, 21);
			this.labelCustomerName.Name = "labelCustomerName";
			this.labelCustomerName.ReadOnly = true;
			this.labelCustomerName.Size = new System.Drawing.Size (104, 14);
			this.labelCustomerName.TabIndex = 44;
			this.labelCustomerName.Text = "地址";
			this.labelCustomerName.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point (81, 190);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (341, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "注：长度超过70个字时，会自动拆分成多条短信。已输入字数：";
			// 
			// labelCount
			// 
			this.labelCount.AutoSize = true;
			this.labelCount.Location = new System.Drawing.Point (422, 190);
			this.labelCount.Name = "labelCount";
			this.labelCount.Size = new System.Drawing.Size (11, 12);
			this.labelCount.TabIndex = 45;
			this.labelCount.Text = "0";
			// 
			// linkLabelSelectCommonSms
			// 
            this.linkLabelSelectCommonSms.AutoSize = true;
            this.linkLabelSelectCommonSms.Location = new System.Drawing.Point(297, 215);
            this.linkLabelSelectCommonSms.Name = "linkLabelSelectCommonSms";
            this.linkLabelSelectCommonSms.Size = new System.Drawing.Size(89, 12);
            this.linkLabelSelectCommonSms.TabIndex = 2;
            this.linkLabelSelectCommonSms.TabStop = true;
            this.linkLabelSelectCommonSms.Text = "选择常用短信语";
            this.linkLabelSelectCommonSms.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelectCommonSms_LinkClicked);
			//
			// MobileSendSmsModifyForm
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb (239, 239, 242);
			this.CancelButton = this.MobileSendSmsButton_Cancel;
			this.ClientSize = new System.Drawing.Size (463, 240);
			this.Controls.Add (this.MobileSendSmsTextBox_org_telephone);
			this.Controls.Add (this.labelCount);
			this.Controls.Add (this.labelCustomerName);
			this.Controls.Add (this.linkLabelChangeNumber);
			this.Controls.Add (this.linkLabelSelectCommonSms);
			this.Controls.Add (this.MobileSendSmsTextBox_content);
			this.Controls.Add (this.MobileSendSmsButton_Cancel);
			this.Controls.Add (this.MobileSendSmsButton_Enter);
			this.Controls.Add (this.labelcontent);
			this.Controls.Add (this.labelorg_telephone);
			this.Controls.Add (this.label1);
			this.Controls.Add (this.labelcustomer_id);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MobileSendSmsModifyForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Blue;
			this.Text = "发送手机短信";
            this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
		#endregion
	}
}
