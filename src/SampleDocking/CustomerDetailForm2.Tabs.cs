/*
 * Decides which action links, buttons, menu items and tabs a user may see on a customer detail
 * form, and fills the follow-up and customer service grids. check_privi uses one set of privilege
 * ids when the logged-in user owns the customer and another set otherwise. It then applies config
 * flags, the customer type, the selection count and the customer status, and these later steps can
 * only hide controls. It also sets the has_view_* flags that setCallData and setServiceData check
 * before loading anything, so it has to run before them. getGroupList turns the cached groups into
 * a parent-to-children map, and getChildGroupList walks that map recursively.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using Crownwood.DotNetMagic.Controls;

namespace SampleDocking {

    /// <summary>
    /// Privileges that decide whose follow-up records the customer card lists: every
    /// department's, or only the user's own department's (without either, only the user's own).
    /// </summary>
    public enum TALK_VIEW_PRIVI
    {
        /// <summary>
        /// Cast to int and passed to cache.hasPrivi in setCallData. ALL_GROUP is tested first, so a
        /// user holding both privileges gets the all-department view.
        /// </summary>
        ALL_GROUP = 2125,
        /// <summary>
        /// Only consulted when ALL_GROUP is absent; it scopes the follow-up query to RunContext's
        /// current group_id.
        /// </summary>
        ONLY_GROUP = 2126
    }

    public partial class CustomerDetailForm2 : Crownwood.DotNetMagic.Forms.DotNetMagicForm {

        /// <summary>
        /// Set to true only when privilege 2331 is held; check_privi never sets it back to false,
        /// so it keeps the field default or any earlier true.
        /// </summary>
        bool has_view_neay_30_days_tele;
        /// <summary>
        /// 检查权限
        /// </summary>
        private void check_privi() {

            // Ownership picks the privilege set: the first branch uses ids for the user's own
            // customers, the else branch uses a parallel set of ids for customers owned by someone
            // else. Both branches gate mostly the same controls.
            if (customer.current_user_id == RunContext.getInstance().user.user_id)
            {
                // Each paired if/else sets Visible explicitly both ways, so calling check_privi
                // again after privileges or the customer change brings the control back in line.
                if (!cache.hasPrivi(533))
                {
                    this.linkLabelAddNewTele.Visible = false;
                }
                else
                {
                    this.linkLabelAddNewTele.Visible = true;
                }

                if (!cache.hasPrivi(340))
                {
                    this.linkLabelDailNumber.Visible = false;
                }
                else
                {
                    this.linkLabelDailNumber.Visible = true;
                }

                if (!cache.hasPrivi(349))
                {
                    this.buttonCallBack.Visible = false;
                    // Without this privilege the callback text box is disabled as well as the
                    // button being hidden, so no callback text can be typed.
                    richTextBoxCallBackContent.Enabled = false;
                }
                else
                {
                    this.buttonCallBack.Visible = true;
                    richTextBoxCallBackContent.Enabled = true;
                }

                if (!cache.hasPrivi(534))
                {
                    this.linkLabelModifyAddress.Visible = false;
                }
                else
                {
                    this.linkLabelModifyAddress.Visible = true;
                }

                if (!cache.hasPrivi(542))
                {
                    this.linkLabelSendSms.Visible = false;
                }
                else
                {
                    this.linkLabelSendSms.Visible = true;
                }

                if (!cache.hasPrivi(1199))
                {
                    this.linkLabelChangeState.Visible = false;
                }
                else
                {
                    this.linkLabelChangeState.Visible = true;
                }

                if (!cache.hasPrivi(996))
                {
                    this.linkLabelModifyCustomerName.Visible = false;
                }
                else
                {
                    this.linkLabelModifyCustomerName.Visible = true;
                }

                if (!cache.hasPrivi(997))
                {
                    this.linkLabelModifyCity.Visible = false;
                }
                else
                {
                    this.linkLabelModifyCity.Visible = true;
                }

                if (!cache.hasPrivi(999))
                {
                    this.linkLabelModifySource.Visible = false;
                }
                else
                {
                    this.linkLabelModifySource.Visible = true;
                }

                if (!cache.hasPrivi(1087))
                {
                    this.linkLabelModifyProperty.Visible = false;
                }
                else
                {
                    this.linkLabelModifyProperty.Visible = true;
                }

                if (!cache.hasPrivi(774))
                {
                    this.ToolStripMenuDownloadWav.Visible = false;
                }
                else
                {
                    this.ToolStripMenuDownloadWav.Visible = true;
                }

                if (!cache.hasPrivi(772))
                {
                    this.DeleteToolStripMenuItem.Visible = false;
                }
                else
                {
                    this.DeleteToolStripMenuItem.Visible = true;
                }

                if (!cache.hasPrivi(776))
                {
                    this.ToolStripMenuItemPlayWav.Visible = false;
                }
                else
                {
                    this.ToolStripMenuItemPlayWav.Visible = true;
                }

                if (!cache.hasPrivi(773))
                {
                    this.ToolStripMenuItemDeleteWav.Visible = false;
                }
                else
                {
                    this.ToolStripMenuItemDeleteWav.Visible = true;
                }

                if (!cache.hasPrivi(775))
                {
                    this.ToolStripMenuItemDail.Visible = false;
                }
                else
                {
                    this.ToolStripMenuItemDail.Visible = true;
                }

                if (!cache.hasPrivi(801))
                {
                    this.linkLabelSetAlert.Visible = false;
                }
                else
                {
                    this.linkLabelSetAlert.Visible = true;
                }


                // Tab visibility works by removing or re-adding the TabPage object itself.
                // existTabPage guards both directions so a page is never added twice and Remove is
                // not called for a page that is absent.
                if (!cache.hasPrivi(1003))
                {
                    if (existTabPage("tabPageCallTelephone")) TabControl1.TabPages.Remove(tabPageCallTelephone);
                    // Records the decision for later loaders; the tab removal alone does not stop
                    // data loading, which is done by the flag.
                    has_view_calltelephone = false;
                }
                else
                {
                    // TabPages.Add appends at the end, so a page that was removed and re-added
                    // moves to the last tab position.
                    if (!existTabPage("tabPageCallTelephone")) TabControl1.TabPages.Add(tabPageCallTelephone);
                    has_view_calltelephone = true;
                }

                if (!cache.hasPrivi(1005))
                {
                    if (existTabPage("tabPageCallRecord")) TabControl1.TabPages.Remove(tabPageCallRecord);
                    // setCallData returns immediately when this flag is false, so no follow-up
                    // records are queried.
                    has_view_talkbalk = false;
                }
                else
                {
                    if (!existTabPage("tabPageCallRecord")) TabControl1.TabPages.Add(tabPageCallRecord);
                    has_view_talkbalk = true;
                }
                // In the owner branch the WeChat message tab is added whenever absent, with no
                // privilege check. The non-owner branch does not touch it.
                if(!existTabPage("tabPageWxMessage")) TabControl1.TabPages.Add(tabPageWxMessage); 

                if (!cache.hasPrivi(1181))
                {
                    this.linkLabelModifyNotes.Visible = false;
                }
                else
                {
                    this.linkLabelModifyNotes.Visible = true;
                }

                if (!cache.hasPrivi(1245))
                {
                    if (existTabPage("tabPageMobileSms")) TabControl1.TabPages.Remove(tabPageMobileSms);
                    has_view_sms = false;
                }
                else
                {
                    if (!existTabPage("tabPageMobileSms")) TabControl1.TabPages.Add(tabPageMobileSms);
                    has_view_sms = true;
                }

                if (!cache.hasPrivi(1286))
                {
                    if (existTabPage("tabPageCustomerService")) TabControl1.TabPages.Remove(tabPageCustomerService);
                    // setServiceData returns immediately when this flag is false.
                    has_view_service = false;
                }
                else
                {
                    if (!existTabPage("tabPageCustomerService")) TabControl1.TabPages.Add(tabPageCustomerService);
                    has_view_service = true;
                }

                if (!cache.hasPrivi(2100))
                {
                    this.buttonToShare.Visible = false;
                }
                else
                {
                    this.buttonToShare.Visible = true;
                }

                if (!cache.hasPrivi(1287))
                {
                    this.toolStripMenuItemNewService.Visible = false;
                }
                else
                {
                    this.toolStripMenuItemNewService.Visible = true;
                }

                if (!cache.hasPrivi(1182))
                {
                    this.linkLabelCopy.Visible = false;
                }
                else
                {
                    this.linkLabelCopy.Visible = true;
                }

                if (!cache.hasPrivi(1571))
                {
                    this.linkLabelModifyMSN.Visible = false;
                }
                else
                {
                    this.linkLabelModifyMSN.Visible = true;
                }

                if (!cache.hasPrivi(1572))
                {
                    this.linkLabelModifyQQ.Visible = false;
                }
                else
                {
                    this.linkLabelModifyQQ.Visible = true;
                }

                if (!cache.hasPrivi(998))
                {
                    this.linkLabelModifySex.Visible = false;
                }
                else
                {
                    this.linkLabelModifySex.Visible = true;
                }

                if (!cache.hasPrivi(1724))
                {
                    this.linkLabelModifyMoney.Visible = false;
                }
                else
                {
                    this.linkLabelModifyMoney.Visible = true;
                }
                if (!cache.hasPrivi(1726))
                {
                    this.linkLabelModifyPost.Visible = false;
                }
                else
                {
                    this.linkLabelModifyPost.Visible = true;
                }

                if (!cache.hasPrivi(1788))
                {
                    this.linkLabelModifyProduct.Visible = false;
                }
                else
                {
                    this.linkLabelModifyProduct.Visible = true;
                }

                // For the owner this link is always hidden; only the non-owner branch can show it,
                // through privilege 1289.
                this.linkLabelSendSmsTo.Visible = false;

               



                // From here on the checks only hide. When the privilege is held the control keeps
                // whatever visibility it already had, so a control hidden earlier is not shown
                // again by these checks.
                if (!cache.hasPrivi(2116))
                {
                    this.ToolStripMenuItemRecommend.Visible = false;
                }

                if (!cache.hasPrivi(2524))
                {
                    this.linkLabelMODIFY_HAS_JOIN.Visible = false;
                }

                if (!cache.hasPrivi(2525))
                {
                    this.linkLabelMODIFY_POSITION.Visible = false;
                }

                if (!cache.hasPrivi(2526))
                {
                    this.linkLabelMODIFY_JOINVERSION.Visible = false;
                }

                if (!cache.hasPrivi(2527))
                {
                    this.ModifyStockToolStripMenuItem.Visible = false;
                }

                if (!cache.hasPrivi(2528))
                {
                    this.linkLabelMODIFY_VIP_MONEY.Visible = false;
                }

                if (!cache.hasPrivi(2529))
                {
                    this.linkLabelMODIFY_VIP.Visible = false;
                }
                if (!cache.hasPrivi(2558))
                {
                    this.linkLabel_PlatForm.Visible = false;
                }

            }
            else
            {
                // Parallel privilege ids for customers owned by another user; the controls gated
                // match the owner branch except that sex is not gated here and linkLabelSendSmsTo
                // is gated by 1289.
                if (!cache.hasPrivi(1290))
                {
                    this.linkLabelAddNewTele.Visible = false;
                }
                else
                {
                    this.linkLabelAddNewTele.Visible = true;
                }

                if (!cache.hasPrivi(1197))
                {
                    this.linkLabelDailNumber.Visible = false;
                }
                else
                {
                    this.linkLabelDailNumber.Visible = true;
                }

                if (!cache.hasPrivi(1288))
                {
                    this.buttonCallBack.Visible = false;
                    richTextBoxCallBackContent.Enabled = false;
                }
                else
                {
                    this.buttonCallBack.Visible = true;
                    richTextBoxCallBackContent.Enabled = true;
                }

                if (!cache.hasPrivi(1312))
                {
                    this.linkLabelModifyAddress.Visible = false;
                }
                else
                {
                    this.linkLabelModifyAddress.Visible = true;
                }

                if (!cache.hasPrivi(1313))
                {
                    this.linkLabelSendSms.Visible = false;
                }
                else
                {
                    this.linkLabelSendSms.Visible = true;
                }

                if (!cache.hasPrivi(1315))
                {
                    this.linkLabelChangeState.Visible = false;
                }
                else
                {
                    this.linkLabelChangeState.Visible = true;
                }

                if (!cache.hasPrivi(1316))
                {
                    this.linkLabelModifyCustomerName.Visible = false;
                }
                else
                {
                    this.linkLabelModifyCustomerName.Visible = true;
                }

                if (!cache.hasPrivi(1317))
                {
                    this.linkLabelModifyCity.Visible = false;
                }
                else
                {
                    this.linkLabelModifyCity.Visible = true;
                }

                if (!cache.hasPrivi(1320))
                {
                    this.linkLabelModifySource.Visible = false;
                }
                else
                {
                    this.linkLabelModifySource.Visible = true;
                }

                if (!cache.hasPrivi(1319))
                {
                    this.linkLabelModifyProperty.Visible = false;
                }
                else
                {
                    this.linkLabelModifyProperty.Visible = true;
                }

                if (!cache.hasPrivi(1321))
                {
                    this.ToolStripMenuDownloadWav.Visible = false;
                }
                else
                {
                    this.ToolStripMenuDownloadWav.Visible = true;
                }

                if (!cache.hasPrivi(1322))
                {
                    this.DeleteToolStripMenuItem.Visible = false;
                }
                else
                {
                    this.DeleteToolStripMenuItem.Visible = true;
                }

                if (!cache.hasPrivi(1323))
                {
                    this.ToolStripMenuItemPlayWav.Visible = false;
                }
                else
                {
                    this.ToolStripMenuItemPlayWav.Visible = true;
                }

                if (!cache.hasPrivi(1324))
                {
                    this.ToolStripMenuItemDeleteWav.Visible = false;
                }
                else
                {
                    this.ToolStripMenuItemDeleteWav.Visible = true;
                }

                if (!cache.hasPrivi(1325))
                {
                    this.ToolStripMenuItemDail.Visible = false;
                }
                else
                {
                    this.ToolStripMenuItemDail.Visible = true;
                }

                if (!cache.hasPrivi(1294))
                {
                    this.linkLabelSetAlert.Visible = false;
                }
                else
                {
                    this.linkLabelSetAlert.Visible = true;
                }


                // Same tab add/remove pattern as the owner branch, using different privilege ids,
                // so the has_view_* flags depend on ownership.
                if (!cache.hasPrivi(1326))
                {
                    if (existTabPage("tabPageCallTelephone")) TabControl1.TabPages.Remove(tabPageCallTelephone);
                    has_view_calltelephone = false;
                }
                else
                {
                    if (!existTabPage("tabPageCallTelephone")) TabControl1.TabPages.Add(tabPageCallTelephone);
                    has_view_calltelephone = true;
                }

                if (!cache.hasPrivi(1327))
                {
                    if (existTabPage("tabPageCallRecord")) TabControl1.TabPages.Remove(tabPageCallRecord);
                    has_view_talkbalk = false;
                }
                else
                {
                    if (!existTabPage("tabPageCallRecord")) TabControl1.TabPages.Add(tabPageCallRecord);
                    has_view_talkbalk = true;
                }

                if (!cache.hasPrivi(1328))
                {
                    this.linkLabelModifyNotes.Visible = false;
                }
                else
                {
                    this.linkLabelModifyNotes.Visible = true;
                }

                if (!cache.hasPrivi(1329))
                {
                    if (existTabPage("tabPageMobileSms")) TabControl1.TabPages.Remove(tabPageMobileSms);
                    has_view_sms = false;
                }
                else
                {
                    if (!existTabPage("tabPageMobileSms")) TabControl1.TabPages.Add(tabPageMobileSms);
                    has_view_sms = true;
                }

                if (!cache.hasPrivi(1330))
                {
                    if (existTabPage("tabPageCustomerService")) TabControl1.TabPages.Remove(tabPageCustomerService);
                    has_view_service = false;
                }
                else
                {
                    if (!existTabPage("tabPageCustomerService")) TabControl1.TabPages.Add(tabPageCustomerService);
                    has_view_service = true;
                }

                if (!cache.hasPrivi(2101))
                {
                    this.buttonToShare.Visible = false;
                }
                else
                {
                    this.buttonToShare.Visible = true;
                }

                if (!cache.hasPrivi(1289))
                {
                    this.linkLabelSendSmsTo.Visible = false;
                }
                else
                {
                    this.linkLabelSendSmsTo.Visible = true;
                }

                if (!cache.hasPrivi(1226))
                {
                    this.linkLabelCopy.Visible = false;
                }
                else
                {
                    this.linkLabelCopy.Visible = true;
                }

                if (!cache.hasPrivi(1574))
                {
                    this.linkLabelModifyMSN.Visible = false;
                }
                else
                {
                    this.linkLabelModifyMSN.Visible = true;
                }

                if (!cache.hasPrivi(1575))
                {
                    this.linkLabelModifyQQ.Visible = false;
                }
                else
                {
                    this.linkLabelModifyQQ.Visible = true;
                }
               

                if (!cache.hasPrivi(1725))
                {
                    this.linkLabelModifyMoney.Visible = false;
                }
                else
                {
                    this.linkLabelModifyMoney.Visible = true;
                }

                if (!cache.hasPrivi(1738))
                {
                    this.linkLabelModifyPost.Visible = false;
                }
                else
                {
                    this.linkLabelModifyPost.Visible = true;
                }

                if (!cache.hasPrivi(1789))
                {
                    this.linkLabelModifyProduct.Visible = false;
                }
                else
                {
                    this.linkLabelModifyProduct.Visible = true;
                }

                if (!cache.hasPrivi(2117))
                {
                    // Like the owner branch, this and the following checks only hide and never set
                    // Visible to true.
                    this.ToolStripMenuItemRecommend.Visible = false;
                }

                if (!cache.hasPrivi(2530))
                {
                    this.linkLabelMODIFY_HAS_JOIN.Visible = false;
                }

                if (!cache.hasPrivi(2531))
                {
                    this.linkLabelMODIFY_POSITION.Visible = false;
                }

                if (!cache.hasPrivi(2532))
                {
                    this.linkLabelMODIFY_JOINVERSION.Visible = false;
                }

                if (!cache.hasPrivi(2533))
                {
                    this.ModifyStockToolStripMenuItem.Visible = false;
                }

                if (!cache.hasPrivi(2534))
                {
                    this.linkLabelMODIFY_VIP_MONEY.Visible = false;
                }

                if (!cache.hasPrivi(2535))
                {
                    this.linkLabelMODIFY_VIP.Visible = false;
                }
                if (!cache.hasPrivi(2559))
                {
                    this.linkLabel_PlatForm.Visible = false;
                }

            }
            // Everything below runs after either branch and can only narrow what the branch
            // allowed. For example, linkLabelSendSms stays hidden when the SMS module is off, even
            // if the user holds privilege 542 or 1313.
            if (!Config.HAS_MODEL_SMS)
            {
                this.linkLabelSendSms.Visible = false;
            }
            // These two links use the same privilege ids regardless of who owns the customer.
            if (!cache.hasPrivi(1401))
            {
                this.linkLabelModifyCustomer.Visible = false;
            }
            else
            {
                this.linkLabelModifyCustomer.Visible = true;
            }

            if (!cache.hasPrivi(1601))
            {
                this.linkLabelModifyHistory.Visible = false;
            }
            else
            {
                this.linkLabelModifyHistory.Visible = true;
            }

            // When the telephone module is disabled, dialing and every recording menu item are
            // hidden even if the privileges above granted them.
            if (!Config.HAS_MODEL_TELEPHONE)
            {
                this.linkLabelDailNumber.Visible = false;
                this.ToolStripMenuDownloadWav.Visible = false;
                this.DeleteToolStripMenuItem.Visible = false;
                this.ToolStripMenuItemPlayWav.Visible = false;
                this.ToolStripMenuItemDeleteWav.Visible = false;
                this.ToolStripMenuItemDail.Visible = false;
            }
            if (Config.DOT_USE_SEX)
            {
                this.linkLabelModifySex.Visible = false;
            }

            // The form's type field narrows the buttons further: type 1 hides share, type 2 hides
            // trash, and type 0 hides buttonToNormal.
            if (type == 1)
            {
                this.buttonToShare.Visible = false;
            }

            if (type == 2)
            {
                this.buttonToTrash.Visible = false;
            }

            // Share and trash are never offered for a customer owned by someone else, whatever
            // privilege 2100 or 2101 said.
            if (customer.current_user_id != RunContext.getInstance().user.user_id)
            {
                this.buttonToShare.Visible = false;
                this.buttonToTrash.Visible = false;
            }
            if (!cache.hasPrivi(2293))
            {
                this.buttonToNormal.Visible = false;
            }

            if (type==0)//重要客户，则隐藏转常规客户
            {
                this.buttonToNormal.Visible = false;
            }

            // With more than one id in id_list, the buttons that act on a single customer are
            // hidden.
            if (id_list.Count > 1)
            {
                this.buttonToNormal.Visible = false;
                this.buttonToShare.Visible = false;
            }

            // The status definition for the customer's current status is loaded into
            // customer_status. When that definition has disable_modify equal to 1 and the user
            // lacks privilege 2270, every field-edit link and the share button are hidden.
            CustomerStatusDefineInfo customer_status = new CustomerStatusDefineInfo();
            cache.getCustomerStatusDefine(customer.status, customer_status);
            if (!cache.hasPrivi(2270) && customer_status.disable_modify == 1)
            {
                linkLabelModifySex.Visible = false;
                linkLabelModifyCustomerName.Visible = false;
                linkLabelModifySource.Visible = false;
                linkLabelMODIFY_VIP.Visible = false;
                linkLabelChangeState.Visible = false;
                linkLabelModifyCity.Visible = false;
                linkLabelModifyMSN.Visible = false;
                linkLabelModifyProduct.Visible = false;
                linkLabelModifyProperty.Visible = false;
                linkLabelModifyQQ.Visible = false;
                linkLabelModifyPost.Visible = false;
                linkLabelModifyMoney.Visible = false;
                linkLabelModifyAddress.Visible = false;
                linkLabelModifyNotes.Visible = false;
                linkLabelModifyCustomer.Visible = false;
                buttonToShare.Visible = false;
            }

            // The mobile dial button is disabled rather than hidden when the run context's
            // user_cannel_id_two is negative.
            if (RunContext.getInstance().user_cannel_id_two < 0)
            {
                this.buttonMobileDail.Enabled = false;
            }
            if (cache.hasPrivi(2331))
            {
                has_view_neay_30_days_tele = true;
            }

            if (!cache.hasPrivi(2358))
            {
                this.buttonSendInvitation.Visible = false;
            }
            else
            {
                this.buttonSendInvitation.Visible = true;
            }

            if (!cache.hasPrivi(2391))
            {
                this.buttonApplyDirectBroadcast.Visible = false;
            }
            else
            {
                this.buttonApplyDirectBroadcast.Visible = true;
            }

            if (!cache.hasPrivi(2390))
            {
                this.buttonDirectBroadcast.Visible = false;
            }
            else
            {
                this.buttonDirectBroadcast.Visible = true;
            }


            // The invitation button (add the customer as a WeChat friend through a work phone)
            // follows privilege 2358 above.

        }

        /// <summary>
        /// 关闭指定名称TabPage
        /// </summary>
        private void closeTabPage(string name)
        {
            // Removes only the first page whose Name matches and returns at once, so the loop
            // index never runs on after RemoveAt shifts later pages down.
            for (int i = 0; i < TabControl1.TabPages.Count; i++)
            {
                if (TabControl1.TabPages[i].Name.Equals(name))
                {
                    TabControl1.TabPages.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// 判断是否存在指定名称的TabPage对象
        /// </summary>
        private bool existTabPage(string name)
        {
            // Matching is on the TabPage Name property with case-sensitive ordinal Equals, so
            // check_privi relies on each page's Name being exactly the string it passes.
            for (int i = 0; i < TabControl1.TabPages.Count; i++)
            {
                if (TabControl1.TabPages[i].Name.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 设定回访信息
        /// </summary>
        private void setCallData() {

            // check_privi must have run first; without has_view_talkbalk set, nothing is loaded
            // and the display is left as it was.
            if (!has_view_talkbalk)
            {
                return;
            }

            // Config picks one of two displays. The chat-style rich text box and the grid are
            // shown one at a time, never both.
            if (Config.IS_DISPAY_CHAT_CALL_RECORD)
            {
                richTextBoxContent.Visible = true;
                dataGridViewCustomerTalkback.Visible = false;
            }
            else
            {
                dataGridViewCustomerTalkback.Visible = true;
                richTextBoxContent.Visible = false;
            }


            CustomerTalkbackDB rec = new CustomerTalkbackDB();
            // talk_list is cleared and refilled in place, so whatever is bound to it sees only the
            // new results.
            talk_list.Clear();
            int count = 0;

            // This local shadows the form's cache field for the rest of the method; all privilege
            // and name lookups below go through CommonDataCache.getInstance().
            CommonDataCache cache = CommonDataCache.getInstance();
            if (cache.hasPrivi((int)TALK_VIEW_PRIVI.ALL_GROUP))
            {
                // Each scope first runs the matching count query and then passes that count, with
                // 0, to the search. The count query and the search must use the same filters, with
                // the three nulls in the same places.
                count = rec.searchByCustomerCount(customer_id, null, null, null);
                rec.searchByCustomer(customer_id,
                   null,
                   null,
                   null,
                   talk_list, count, 0);
            }
            else if (cache.hasPrivi((int)TALK_VIEW_PRIVI.ONLY_GROUP))
            {
                // The department scope uses the department in RunContext, not the customer's
                // department, so records are filtered by who wrote them.
                count = rec.searchByCustomerAndGroupCount(customer_id, RunContext.getInstance().group.group_id, null, null, null);
                rec.searchByCustomerAndGroup(customer_id,
                   RunContext.getInstance().group.group_id,
                   null,
                   null,
                   null,
                   talk_list, count, 0);
            }
            else
            {
                // Without either TALK_VIEW_PRIVI privilege, only records written by the logged-in
                // user are returned.
                count = rec.searchByCustomerAndUserCount(customer_id, RunContext.getInstance().user.user_id, null, null, null);
                rec.searchByCustomerAndUser(customer_id,
                  RunContext.getInstance().user.user_id,
                  null,
                  null,
                  null,
                  talk_list, count, 0);
            }


            // user_name and group_name are filled in from the cache by id, so they reflect cached
            // names at load time rather than stored text.
            foreach (CustomerTalkbackInfo info in talk_list)
            {
                info.user_name = cache.getUserRealName(info.user_id);
                info.group_name = cache.getGroupName(info.group_id);
            }
            // Both displays are cleared before the empty check, so a customer with no records
            // shows an empty view instead of stale content from a previous load.
            richTextBoxContent.Text = "";
            this.dataGridViewCustomerTalkback.DataSource = null;
            if (talk_list.Count == 0) return;

            if (Config.IS_DISPAY_CHAT_CALL_RECORD)
            {
                richTextBoxContent.Text = "";
                foreach (CustomerTalkbackInfo info in talk_list)
                {
                    // Each record adds a header line of user name, two spaces and date, followed
                    // by the content and a blank line.
                    String s = info.user_name + "  " + info.talkback_date + "\n";
                    this.richTextBoxContent.AppendText(s);
                    // getPoss is called right after AppendText, so it yields the start and length
                    // of the text just appended. For example, if the box holds 40 characters after
                    // a 12-character header is appended, the selection is start 28, length 12, and
                    // that header is set in green 10-point 宋体.
                    int[] poss = getPoss(s);
                    richTextBoxContent.Select(poss[0], poss[1]);
                    richTextBoxContent.SelectionFont = new Font("宋体", 10, FontStyle.Regular);
                    richTextBoxContent.SelectionColor = Color.Green;

                    s = info.talk_content + "\n\n";
                    this.richTextBoxContent.AppendText(s);
                    // The content is selected in the same way, but no font or color is set on this
                    // selection.
                    poss = getPoss(s);
                    richTextBoxContent.Select(poss[0], poss[1]);
                }
            }
            else
            {
                // Column lookups by name must match the property names of CustomerTalkbackInfo.
                // The DataGridView column indexer returns null for a missing name, so a renamed
                // property makes these lines throw.
                this.dataGridViewCustomerTalkback.DataSource = talk_list;
                this.dataGridViewCustomerTalkback.Columns["talk_id"].Visible = false;
                this.dataGridViewCustomerTalkback.Columns["group_id"].Visible = false;
                this.dataGridViewCustomerTalkback.Columns["user_id"].Visible = false;
                this.dataGridViewCustomerTalkback.Columns["customer_id"].HeaderText = "customer_id";
                dataGridViewCustomerTalkback.Columns["customer_id"].Visible = false;
                this.dataGridViewCustomerTalkback.Columns["customer_name"].HeaderText = "客户名";
                dataGridViewCustomerTalkback.Columns["customer_name"].Visible = false;
                this.dataGridViewCustomerTalkback.Columns["talk_content"].HeaderText = "回访内容简述";
                this.dataGridViewCustomerTalkback.Columns["talk_content"].ReadOnly = true;
                // FillWeight values are relative: content 50, date 20, department 15 and user 15,
                // so content takes half the width when the columns fill the grid.
                this.dataGridViewCustomerTalkback.Columns["talk_content"].FillWeight = 50;
                this.dataGridViewCustomerTalkback.Columns["talkback_date"].HeaderText = "回访时间";
                this.dataGridViewCustomerTalkback.Columns["talkback_date"].ReadOnly = true;
                this.dataGridViewCustomerTalkback.Columns["talkback_date"].FillWeight = 20;
                this.dataGridViewCustomerTalkback.Columns["group_name"].HeaderText = "部门";
                this.dataGridViewCustomerTalkback.Columns["group_name"].FillWeight = 15;
                this.dataGridViewCustomerTalkback.Columns["user_name"].HeaderText = "用户";
                this.dataGridViewCustomerTalkback.Columns["user_name"].FillWeight = 15;
                this.dataGridViewCustomerTalkback.Columns["user_id"].Visible = false;
                this.dataGridViewCustomerTalkback.Columns["contact_number"].HeaderText = "contact_number";
                this.dataGridViewCustomerTalkback.Columns["contact_number"].Visible = false;
                this.dataGridViewCustomerTalkback.Refresh();
            }
        }

        /// <summary>
        /// 设定客户服务信息
        /// </summary>
        private void setServiceData()
        {
            // Gated by the flag that check_privi sets from privilege 1286 or 1330, depending on
            // ownership.
            if (!has_view_service)
            {
                return;
            }

            CustomerServiceDB rec = new CustomerServiceDB();

            service_list.Clear();
            // Every service record for the customer is loaded, with no department or user scoping
            // as in setCallData.
            rec.getAllRecord(customer_id, service_list);
            foreach (CustomerServiceInfo info in service_list)
            {
                info.user_name = cache.getUserRealName(info.user_id);
                info.group_name = cache.getGroupName(info.group_id);
            }

            // The grid is unbound before the empty check, so an empty result leaves an empty grid
            // rather than the previous customer's rows.
            this.dataGridViewCustomerService.DataSource = null;
            if (service_list.Count == 0) return;
            // The column setup below needs the binding to exist, because the columns are generated
            // from CustomerServiceInfo properties when DataSource is set.
            this.dataGridViewCustomerService.DataSource = service_list;
            {
                this.dataGridViewCustomerService.Columns["customer_id"].Visible = false;
                this.dataGridViewCustomerService.Columns["service_id"].Visible = false;
                this.dataGridViewCustomerService.Columns["pdate"].Visible = false;
                this.dataGridViewCustomerService.Columns["group_id"].Visible = false;
                this.dataGridViewCustomerService.Columns["user_id"].Visible = false;
                this.dataGridViewCustomerService.Columns["is_process"].Visible = false;
                this.dataGridViewCustomerService.Columns["process_result"].Visible = false;
                this.dataGridViewCustomerService.Columns["process_date"].Visible = false;

                // index increments after each use, so the five visible columns get display
                // positions 0 to 4: title, service time, content, department, employee. Fill
                // weights 18, 20, 32, 10 and 10 add up to 90.
                int index = 0;

                dataGridViewCustomerService.Columns["title"].HeaderText = "标题";
                dataGridViewCustomerService.Columns["title"].FillWeight = 18;
                dataGridViewCustomerService.Columns["title"].DisplayIndex = index++;
                dataGridViewCustomerService.Columns["line_date"].HeaderText = "服务时间";
                dataGridViewCustomerService.Columns["line_date"].FillWeight = 20;
                dataGridViewCustomerService.Columns["line_date"].DisplayIndex = index++;
                dataGridViewCustomerService.Columns["content"].HeaderText = "详细内容";
                dataGridViewCustomerService.Columns["content"].FillWeight = 32;
                dataGridViewCustomerService.Columns["content"].DisplayIndex = index++;
                dataGridViewCustomerService.Columns["group_name"].HeaderText = "部门";
                dataGridViewCustomerService.Columns["group_name"].FillWeight = 10;
                dataGridViewCustomerService.Columns["group_name"].DisplayIndex = index++;
                dataGridViewCustomerService.Columns["user_name"].HeaderText = "员工";
                dataGridViewCustomerService.Columns["user_name"].FillWeight = 10;
                dataGridViewCustomerService.Columns["user_name"].DisplayIndex = index++;
            }
        }

        /// <summary>
        /// 计算出指定字符串的起止下标
        /// </summary>
        private int[] getPoss(String str)
        {
            // A null string is treated as empty, giving [TextLength, 0], a zero-length selection
            // at the end of the text.
            if (str == null) str = "";
            // Start is TextLength minus the string's length, which is correct only when str is
            // exactly the last text appended to richTextBoxContent.
            return new int[] {
				richTextBoxContent.TextLength - str.Length,
				str.Length
			};
        }

        /// <summary>
        /// 获得树状组结构列表
        /// </summary>
        public void getGroupList()
        {
            // Copies valid_group_list first, so the loop iterates over a snapshot and not over the
            // cache's own list.
            List<UserGroupInfo> temps = new List<UserGroupInfo>();
            temps.AddRange(cache.valid_group_list);

            // Groups are bucketed by parent_id into map, keeping their order within each parent.
            // For groups A(parent 0), B(parent 1), C(parent 1), map becomes {0:[A], 1:[B, C]}.
            foreach (UserGroupInfo info in temps)
            {
                // When the parent already has a list, the group is appended to it and the list is
                // stored back under the same key. map is not cleared here, so each call adds to
                // whatever the map already holds.
                if (map.ContainsKey(info.parent_id))
                {
                    List<UserGroupInfo> list = (List<UserGroupInfo>)map[info.parent_id];
                    list.Add(info);
                    map.Remove(info.parent_id);
                    map.Add(info.parent_id, list);
                }
                else
                {
                    List<UserGroupInfo> newlist = new List<UserGroupInfo>();
                    newlist.Add(info);
                    map.Add(info.parent_id, newlist);
                }
            }
        }

        /// <summary>
        /// Needs map from getGroupList. It appends every descendant id of group_id depth-first
        /// without adding group_id itself, and leaves list unchanged when the group has no
        /// children. For example, with map {1:[2, 3], 2:[4]}, a call for 1 appends 2, 4, 3.
        /// </summary>
        public void getChildGroupList(int group_id, List<int> list)
        {
            if (!map.ContainsKey(group_id))
            {
                return;
            }
            //增加其子部门到总列表中
            List<UserGroupInfo> tem_child_group_list = (List<UserGroupInfo>)map[group_id];
            foreach (UserGroupInfo info in tem_child_group_list)
            {
                // Each child is added before its own children are visited, so a child always comes
                // before its descendants in the list.
                list.Add(info.group_id);
                getChildGroupList(info.group_id, list);
            }
        }
    }
}
