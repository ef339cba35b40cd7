/*
 * Builds the customer list screen's search: it reads every filter control on the form, turns each
 * into a query value with a fallback default, and asks db for one page of matching customers. A
 * numeric keyword that names an existing customer skips the filter query and loads only that
 * record. Otherwise, when checkBoxStat is checked, db.searchCount first gives the total, which
 * sets the page count and clamps the shared page index p before db.search fills the shared list
 * with page p of ps rows. A totals row is appended and the list is bound to dataGridView_Customer,
 * whose columns are then labelled, sized, ordered and, for most of them, shown only when
 * cache.hasPrivi allows. searchButton_Click resets p before searching, and toolNew_Click refreshes
 * the list once the new-customer dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    public partial class CustomerListForm : Form
    {
        ///<summary>
        /// 搜索
        /// </summary>
        public void search()
        {
            // The list field is what the grid is bound to at the end. It is created on first use
            // and emptied on later calls, so rows from an earlier search never mix with the new
            // page.
            if (list == null)
            {
                list = new List<CustomerInfo>();
            }
            else
            {
                list.Clear();
            }
            string s_keyword = searchBox.Text;

            // An empty string stands for "no keyword", so the Length and IsNumber checks further
            // down can run without a null test.
            if (s_keyword == null)
            {
                s_keyword = "";
            }

            string telephone = "";

            // The telephone box may hold the number in its encrypted form; it is decrypted first
            // so both the count query and the page query get the plain number.
            if (Tools.isEncryptTelephone(textBoxTelephone.Text))
            {
                telephone = Tools.decryptTelephone(textBoxTelephone.Text);
            }
            else
            {
                telephone = textBoxTelephone.Text;
            }
            int property_id = 0;

            try
            {
                // Convert.ToInt32 on a null SelectedValue returns 0 rather than throwing, so the
                // default here is kept only when the value cannot be converted and an exception is
                // swallowed.
                property_id = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
            }
            catch (Exception)
            {
            }

            int child_property_id = 0;

            try
            {
                child_property_id = Convert.ToInt32(comboBoxChildProperty.SelectedValue);
            }
            catch (Exception)
            {
            }

            // -1 means no bound on that side of the money range, so either end can be left open.
            int begin_money = -1;
            int end_money = -1;

            // Both bounds share one try. If begin parses but end overflows Int32, begin keeps its
            // value and end stays -1; if begin overflows, end is never read and both stay -1.
            try
            {
                if (Tools.IsNumber(textBoxBeginMoney.Text))
                {
                    begin_money = Convert.ToInt32(textBoxBeginMoney.Text);
                }
                if (Tools.IsNumber(textBoxEndMoney.Text))
                {
                    end_money = Convert.ToInt32(textBoxEndMoney.Text);
                }
            }
            catch
            {
            }

            int group_id = 0;
            try
            {
                group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
            }
            catch (Exception)
            {
            }
            // The -1 default survives only when conversion throws. A null SelectedValue turns into
            // 0, so an empty user box sends 0, not -1, to the queries.
            int alloc_user_id = -1;
            try
            {
                alloc_user_id = Convert.ToInt32(comboBoxUserId.SelectedValue);
            }
            catch
            {
            }

            int status_id = -1;
            try
            {
                status_id = Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch
            {
            }

            int customer_source_id = -1;
            try
            {
                customer_source_id = Convert.ToInt32(comboBoxCustomerSource.SelectedValue);
            }
            catch
            {
            }


            // Dates go to the queries as zero-padded year-month-day strings; null is left only if
            // reading or formatting the picker value fails.
            string begin_date = null;
            try
            {
                begin_date = dateTimeBegin.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }
            string end_date = null;
            try
            {
                end_date = dateTimeEnd.Value.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
            }
            int vip_id = -1;

            try
            {
                vip_id = System.Convert.ToInt32(comboBoxVIP.SelectedValue);
            }
            catch (System.Exception)
            {
            }

            // The customer-type and join-version selections come from helper methods and are
            // passed unchanged to both the count and the page query.
            int select_customer_type = getComboboxTypeSelect();

            int join_version_s = getSelectJoinVersion();

            String product = this.textBoxProduct.Text;

            // Choosing a group searches that group plus the children getChildGroupList adds to the
            // same list; with no group chosen (0 or less) the search covers every group in
            // mCanSelectGroupIdList.
            List<int> group_id_lst = new List<int>();
            if (group_id > 0)
            {
                group_id_lst.Add(group_id);
                getChildGroupList(group_id, group_id_lst);
            }
            else
            {
                group_id_lst.AddRange(mCanSelectGroupIdList);
                
            }

            int platform_id = 0;
            try
            {
                platform_id = Convert.ToInt32(comboBoxPlatformId.SelectedValue);
            }
            catch (Exception)
            {
            }

            int no_contact_days = 0;
            try
            {
                // Empty or non-numeric text throws FormatException here and leaves 0, so a blank
                // box means no limit on days without contact.
                no_contact_days = Convert.ToInt32(textBoxNoContactDays.Text);
            }
            catch (Exception)
            {
            }

            int act_type_id = -1;
            try
            {
                act_type_id = Convert.ToInt32(comboBoxCustomerTalkback.SelectedValue);
            }
            catch (Exception)
            {
            }

            // search_id holds a customer number typed as the keyword, isNum marks that it exists,
            // and isGetSearchIdRes later doubles as the total matching count used for paging.
            int search_id = 0;
            bool isNum = false;
            int isGetSearchIdRes = 0;

            int province_id = -1;
            try
            {
                province_id = Convert.ToInt32(comboBoxProvince.SelectedValue);
            }
            catch
            {
            }

            int city_id = -1;
            try
            {
                city_id = Convert.ToInt32(comboBoxCity.SelectedValue);
            }
            catch
            {
            }

            int key = -1;
            try
            {
                // Unlike Convert.ToInt32, a null SelectedValue makes ToString throw, which is
                // caught, so key stays -1 when nothing is selected.
                key = int.Parse(comboBox_key.SelectedValue.ToString());
            }
            catch (Exception)
            {

            }

            // The exact-number path is tried only when no key is selected or key is 5. For keyword
            // 1024, search_id becomes 1024 and, if db.exist confirms it, isNum is set and the
            // count becomes 1.
            if (key == -1 || key == 5)
            {
                if (s_keyword.Length > 0 && Tools.IsNumber(s_keyword))
                {
                    try
                    {
                        // If the numeric keyword is too long for Int32 the conversion throws,
                        // search_id stays 0, and db.exist is asked about 0 instead.
                        search_id = Convert.ToInt32(s_keyword);
                    }
                    catch (Exception)
                    {

                    }
                    isGetSearchIdRes = (db.exist(search_id) ? 1 : 0);
                    if (isGetSearchIdRes == 1)
                    {
                        isNum = true;
                    }
                }
            }

            int child_source_id = 0;

            try
            {
                child_source_id = Convert.ToInt32(comboBoxChildSource.SelectedValue);
            }
            catch (Exception)
            {

            }

            int user_level_id = 0;

            try
            {
                user_level_id = Convert.ToInt32(comboBoxUserLevel.SelectedValue);
            }
            catch (Exception)
            {

            }

            List<int> stock_list = new List<int>();
            if (!textBox_stock.Text.Trim().Equals(""))
            {
                // getStockLst resolves the typed stock text into ids added to stock_list; blank
                // text skips this and leaves the list empty, which the queries receive as no stock
                // filter.
                cache.getStockLst(textBox_stock.Text, stock_list);
                // A stock filter that resolves to no stocks would otherwise reach the query with
                // an empty list. Returning here shows an empty result instead, and the grid is
                // unbound first so it shows no rows.
                if (stock_list.Count == 0)
                {
                    dataGridView_Customer.DataSource = null;

                    // Without statistics only a page label is shown, so the count label is hidden;
                    // with statistics the labels read zero customers on page one of one.
                    if (!checkBoxStat.Checked)
                    {
                        toolTotalCount.Visible = false;
                        toolTotalPage.Text = "第" + (1) + "页";
                        toolStripTextBox_page.Text = "" + (1);
                        return;
                    }

                    toolTotalCount.Visible = true;
                    toolTotalCount.Text = "共:" + (0) + "客户";
                    toolTotalPage.Text = "" + (1) + "/" + (1) + "页";
                    toolStripTextBox_page.Text = "" + (1);

                    return;
                }
            }

            String s_weixin_ids = "";

            try
            {
                s_weixin_ids = getSelectWeixin();
            }
            catch (Exception)
            {

            }

            int type = 1;
            try
            {
                // Search type 1 is used when nothing valid is selected in comboBoxSearchType.
                type = int.Parse(comboBoxSearchType.SelectedValue.ToString());
            }
            catch (Exception)
            {
            }

            if (!isNum && checkBoxStat.Checked)//不是按客户编号精确查询,计算总页码和总数   
            {
                isGetSearchIdRes = db.searchCount(key, s_keyword, telephone, property_id, begin_money, end_money,
              group_id_lst, alloc_user_id, begin_date, end_date,
              status_id, customer_source_id, 0, product, platform_id,
              no_contact_days, act_type_id, province_id, city_id, type,
              child_property_id, child_source_id, user_level_id,
              vip_id, stock_list, select_customer_type, s_weixin_ids, join_version_s);
            }
            // Pages are the ceiling of count over ps: 45 customers at ps 20 give 2 full pages plus
            // 1 for the remaining 5, so 3. With statistics off and no exact match the count stays
            // 0 and total_page is 0.
            total_page = isGetSearchIdRes / ps;
            if (isGetSearchIdRes % ps > 0)
            {
                total_page += 1;
            }

            // A page left at -1 by an empty result, or typed as 0, starts again at the first.
            if (p < 0)
            {
                p = 0;
            }
            // The upper clamp runs only when a total is known. With a total of 0 this sets p to
            // -1, which the lower clamp resets on the next call.
            if (checkBoxStat.Checked)
            {
                if (p > total_page - 1)
                {
                    p = total_page - 1;
                }
            }

            // Without statistics the toolbar shows just the current page number and leaves the
            // page box and the total untouched; with statistics it shows the total and "page of
            // pages".
            if (!(checkBoxStat.Checked))
            {
                toolTotalCount.Visible = false;
                toolTotalPage.Text = "第" + (p + 1) + "页";
            }
            else
            {
                toolTotalCount.Visible = true;
                toolTotalCount.Text = "共:" + isGetSearchIdRes + "客户";
                toolTotalPage.Text = "" + (p + 1) + "/" + total_page + "页";

                toolStripTextBox_page.Text = "" + (p + 1);
            }

            // The grid is unbound before the list is refilled and bound again below, so the new
            // contents are read as a fresh data source rather than as the same object set a second
            // time.
            dataGridView_Customer.DataSource = null;

            // With statistics on and no matching customers the method stops here, leaving the grid
            // empty; with statistics off the page query still runs even though the count is 0.
            if (isNum || checkBoxStat.Checked)
            {
                if (isGetSearchIdRes == 0)
                {
                    return;
                }
            }


            // The same value of 0 is passed here to db.search as searchCount receives in that
            // position, so the page and the total use the same condition.
            int is_weixin_agree = 0;
            {
                int o = 1;
                try
                {
                    // Sort rule 1 is the fallback when the sort box has no usable value.
                    o = Convert.ToInt32(comboBoxSortRule.SelectedValue);
                }
                catch (Exception)
                {

                }

                if (isNum)
                {
                    // The exact-number path fills one new CustomerInfo through db.get and makes it
                    // the only row, which matches the count of 1 set earlier.
                    CustomerInfo info = new CustomerInfo();
                    db.get(search_id, info);
                    list.Add(info);
                }
                else
                {
                    // db.search takes the same filters as searchCount, plus the sort rule, and
                    // appends page p of ps rows into list; p is the index clamped above, counted
                    // from zero.
                    db.search(key, s_keyword, telephone, property_id, begin_money, end_money,
                        group_id_lst, alloc_user_id, begin_date, end_date,
                        status_id, customer_source_id, is_weixin_agree, product, platform_id,
                        no_contact_days, act_type_id, o, province_id, city_id, type, child_property_id
                        , child_source_id, user_level_id, vip_id, stock_list, select_customer_type, s_weixin_ids,
                        join_version_s, list, ps, p);
                }
            }

            //合计
            CustomerInfo total_customer = new CustomerInfo();
            // supply is called on each fetched row before its money fields are added, and the
            // totals cover only the rows of the current page, not every matching customer.
            foreach (CustomerInfo info in list)
            {
                supply(info);
                total_customer.total_deal_money += info.total_deal_money;
                total_customer.vip_money += info.vip_money;
            }

            // The summary row is labelled and its date strings are set empty so it shows no dates
            // beside the summed money values.
            total_customer.customer_name = "合计";
            total_customer.alloc_date = "";
            total_customer.agree_weixin_time = "";
            total_customer.reg_date = "";
            total_customer.agree_weixin_time = "";
            total_customer.vip_exten_date = "";
            total_customer.vip_start_date = "";
            total_customer.vip_over_date = "";

            total_customer.join_version_time = "";

            // The totals row is added last, so it is always the bottom row of the grid and list
            // holds one more item than db returned.
            list.Add(total_customer);

            {
                // index is raised only when a column is shown, so the visible columns get
                // consecutive DisplayIndex values in the order this code handles them.
                int index = 0;

                // Binding the List of CustomerInfo generates one column per public property, and
                // every Columns lookup below uses those property names; a name that no longer
                // exists returns null and the next property access throws.
                dataGridView_Customer.DataSource = list;


                // These columns are hidden for every user, whatever privileges they hold.
                dataGridView_Customer.Columns["child_source_id"].Visible = false;
                dataGridView_Customer.Columns["is_weixin"].Visible = false;
                dataGridView_Customer.Columns["is_weixin_agree"].Visible = false;
                dataGridView_Customer.Columns["is_apply_direct_broadcast"].Visible = false;
                dataGridView_Customer.Columns["share_to_user"].Visible = false;
                dataGridView_Customer.Columns["check_user_id"].Visible = false;
                dataGridView_Customer.Columns["check_time"].Visible = false;


                dataGridView_Customer.Columns["customer_id"].HeaderText = "编号";
                dataGridView_Customer.Columns["customer_id"].Width = 60;
                dataGridView_Customer.Columns["customer_id"].DisplayIndex = index++;

                dataGridView_Customer.Columns["customer_name"].HeaderText = "姓名";
                dataGridView_Customer.Columns["customer_name"].Width = 60;
                dataGridView_Customer.Columns["customer_name"].DisplayIndex = index++;

                // From here on most columns follow one pattern: when cache.hasPrivi grants the
                // column's code it gets a header, width and the next display position, otherwise
                // it is hidden.
                if (cache.hasPrivi(2573))
                {
                    dataGridView_Customer.Columns["nick_name"].HeaderText = "微信昵称";
                    dataGridView_Customer.Columns["nick_name"].Width = 100;
                    dataGridView_Customer.Columns["nick_name"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["nick_name"].Visible = false;
                }

                if (cache.hasPrivi(2574))
                {
                    dataGridView_Customer.Columns["remark_name"].HeaderText = "微信备注";
                    dataGridView_Customer.Columns["remark_name"].Width = 100;
                    dataGridView_Customer.Columns["remark_name"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["remark_name"].Visible = false;
                }

                // The telephone column and the address column further down are gated by the same
                // privilege code, so they are shown or hidden together.
                if (cache.hasPrivi(2582))
                {
                    dataGridView_Customer.Columns["telephone"].HeaderText = "联系电话";
                    dataGridView_Customer.Columns["telephone"].Width = 90;
                    dataGridView_Customer.Columns["telephone"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["telephone"].Visible = false;
                }

                dataGridView_Customer.Columns["alias"].Visible = false;

                if (cache.hasPrivi(2143))
                {
                    dataGridView_Customer.Columns["weixin"].HeaderText = "微信号";
                    dataGridView_Customer.Columns["weixin"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["weixin"].Width = 75;
                }
                else
                {
                    dataGridView_Customer.Columns["weixin"].Visible = false;
                }
                // Customer category is placed without any privilege check, so every user sees it.
                dataGridView_Customer.Columns["customer_property"].HeaderText = "客户分类";
                dataGridView_Customer.Columns["customer_property"].DisplayIndex = index++;
                dataGridView_Customer.Columns["customer_property"].Width = 90;

                if (cache.hasPrivi(2570))
                {
                    dataGridView_Customer.Columns["platform_id_str"].HeaderText = "平台";
                    dataGridView_Customer.Columns["platform_id_str"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["platform_id_str"].Width = 68;
                }
                else
                {
                    dataGridView_Customer.Columns["platform_id_str"].Visible = false;
                }

                if (cache.hasPrivi(2575))
                {
                    dataGridView_Customer.Columns["real_account"].HeaderText = "实户帐号";
                    dataGridView_Customer.Columns["real_account"].Width = 80;
                    dataGridView_Customer.Columns["real_account"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["real_account"].Visible = false;
                }

                // This check is inverted compared with the ones around it, but it gives the same
                // result: hidden without the privilege, labelled and placed with it.
                if (!cache.hasPrivi(1371)) //客户来源
                {
                    dataGridView_Customer.Columns["source_name"].Visible = false;
                }
                else
                {
                    dataGridView_Customer.Columns["source_name"].HeaderText = "客户来源";
                    dataGridView_Customer.Columns["source_name"].Width = 105;
                    dataGridView_Customer.Columns["source_name"].DisplayIndex = index++;

                }


                // The notes column is switched by a configuration flag, not by a user privilege.
                if (Config.CUSTOMER_LIST_IS_DISPLAY_NOTES)
                {
                    dataGridView_Customer.Columns["content"].HeaderText = "备注";
                    dataGridView_Customer.Columns["content"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["content"].Width = 120;
                }
                else
                {
                    dataGridView_Customer.Columns["content"].Visible = false;
                }

                if (cache.hasPrivi(2576))
                {
                    dataGridView_Customer.Columns["total_deal_money"].HeaderText = "资金量";
                    dataGridView_Customer.Columns["total_deal_money"].Width = 90;
                    dataGridView_Customer.Columns["total_deal_money"].DisplayIndex = index++;
                    // The N0 format shows numeric amounts with group separators and no decimal
                    // places, and right alignment lines the digits up.
                    dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Format = "N0";
                    dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else
                {
                    dataGridView_Customer.Columns["total_deal_money"].Visible = false;
                }

                if (cache.hasPrivi(2579))
                {
                    dataGridView_Customer.Columns["owner_weixin_nickname"].HeaderText = "归属微信昵称";
                    dataGridView_Customer.Columns["owner_weixin_nickname"].Width = 100;
                    dataGridView_Customer.Columns["owner_weixin_nickname"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["owner_weixin_nickname"].Visible = false;
                }

                // Both owner WeChat columns check the same privilege code, so they always appear
                // or vanish as a pair.
                if (cache.hasPrivi(2579))
                {
                    dataGridView_Customer.Columns["owner_weixin_number"].HeaderText = "归属微信号";
                    dataGridView_Customer.Columns["owner_weixin_number"].Width = 100;
                    dataGridView_Customer.Columns["owner_weixin_number"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["owner_weixin_number"].Visible = false;
                }

                if (cache.hasPrivi(2204))
                {
                    dataGridView_Customer.Columns["alloc_user"].HeaderText = "归属人";
                    dataGridView_Customer.Columns["alloc_user"].Width = 90;
                    dataGridView_Customer.Columns["alloc_user"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["alloc_user"].Visible = false;
                }

                if (cache.hasPrivi(1470))
                {
                    dataGridView_Customer.Columns["status_name"].HeaderText = "状态";
                    dataGridView_Customer.Columns["status_name"].Width = 95;
                    dataGridView_Customer.Columns["status_name"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["status_name"].Visible = false;
                }

                // Creator and creation date are placed with no privilege check, so they always
                // take the next two display positions.
                dataGridView_Customer.Columns["first_user_name"].Width = 70;
                dataGridView_Customer.Columns["first_user_name"].DisplayIndex = index++;
                dataGridView_Customer.Columns["first_user_name"].HeaderText = "创建人";

                dataGridView_Customer.Columns["reg_date"].HeaderText = "创建日期";
                dataGridView_Customer.Columns["reg_date"].Width = 80;
                dataGridView_Customer.Columns["reg_date"].DisplayIndex = index++;


                if (cache.hasPrivi(2584)) //目前盈亏
                {
                    dataGridView_Customer.Columns["is_loss"].Width = 70;
                    dataGridView_Customer.Columns["is_loss"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["is_loss"].HeaderText = "目前盈亏";
                }
                else
                {
                    dataGridView_Customer.Columns["is_loss"].Visible = false;
                }

                if (cache.hasPrivi(2585))
                {
                    dataGridView_Customer.Columns["stock_age"].HeaderText = "股龄";
                    dataGridView_Customer.Columns["stock_age"].Width = 60;
                    dataGridView_Customer.Columns["stock_age"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["stock_age"].Visible = false;
                }

                if (cache.hasPrivi(2586))
                {
                    dataGridView_Customer.Columns["age"].HeaderText = "年龄";
                    dataGridView_Customer.Columns["age"].Width = 60;
                    dataGridView_Customer.Columns["age"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["age"].Visible = false;
                }

                if (!cache.hasPrivi(1376)) //未跟进天数
                {
                    dataGridView_Customer.Columns["no_contact_days"].Visible = false;

                }
                else
                {
                    dataGridView_Customer.Columns["no_contact_days"].HeaderText = "未跟进天数";
                    dataGridView_Customer.Columns["no_contact_days"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["no_contact_days"].Width = 78;
                }

                if (!cache.hasPrivi(1374)) //首次跟进
                {
                    dataGridView_Customer.Columns["first_contact_date"].Visible = false;
                }
                else
                {
                    dataGridView_Customer.Columns["first_contact_date"].HeaderText = "首次跟进";
                    dataGridView_Customer.Columns["first_contact_date"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["first_contact_date"].Width = 80;
                }

                if (!cache.hasPrivi(1372)) //最后跟进
                {
                    dataGridView_Customer.Columns["last_contact_date"].Visible = false;
                }
                else
                {
                    dataGridView_Customer.Columns["last_contact_date"].HeaderText = "最后跟进";
                    dataGridView_Customer.Columns["last_contact_date"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["last_contact_date"].Width = 80;
                }


                if (!cache.hasPrivi(1375))
                {
                    dataGridView_Customer.Columns["contact_count"].Visible = false;
                }
                else
                {
                    dataGridView_Customer.Columns["contact_count"].HeaderText = "跟进次数";
                    dataGridView_Customer.Columns["contact_count"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["contact_count"].Width = 68;
                }


                if (!cache.hasPrivi(2582)) //地址
                {
                    dataGridView_Customer.Columns["addr"].Visible = false;
                }
                else
                {
                    // With the address privilege, has_priv_view_addr decides the detail: without
                    // it the column gets the narrow 40-pixel province header, with it the
                    // 105-pixel full address header.
                    if (!has_priv_view_addr)
                    {
                        dataGridView_Customer.Columns["addr"].HeaderText = "省份";
                        dataGridView_Customer.Columns["addr"].DisplayIndex = index++;
                        dataGridView_Customer.Columns["addr"].Width = 40;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["addr"].HeaderText = "地址";
                        dataGridView_Customer.Columns["addr"].DisplayIndex = index++;
                        dataGridView_Customer.Columns["addr"].Width = 105;
                    }
                }



                if (cache.hasPrivi(2561))
                {
                    dataGridView_Customer.Columns["positions"].HeaderText = "仓位情况";
                    dataGridView_Customer.Columns["positions"].Width = 80;
                    dataGridView_Customer.Columns["positions"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["positions"].Visible = false;
                }

                if (cache.hasPrivi(2577))
                {
                    dataGridView_Customer.Columns["has_join_name"].HeaderText = "合作历史";
                    dataGridView_Customer.Columns["has_join_name"].Width = 65;
                    dataGridView_Customer.Columns["has_join_name"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["has_join_name"].Visible = false;
                }

                if (cache.hasPrivi(2564))
                {
                    dataGridView_Customer.Columns["join_version_name"].HeaderText = "合作版本";
                    dataGridView_Customer.Columns["join_version_name"].Width = 80;
                    dataGridView_Customer.Columns["join_version_name"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["join_version_name"].Visible = false;
                }

                if (cache.hasPrivi(2565))
                {
                    dataGridView_Customer.Columns["join_version_time"].HeaderText = "合作时间";
                    dataGridView_Customer.Columns["join_version_time"].Width = 80;
                    dataGridView_Customer.Columns["join_version_time"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["join_version_time"].Visible = false;
                }

                if (cache.hasPrivi(2562))
                {
                    dataGridView_Customer.Columns["vip_name"].HeaderText = "合作用户";
                    dataGridView_Customer.Columns["vip_name"].Width = 80;
                    dataGridView_Customer.Columns["vip_name"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_name"].Visible = false;
                }

                if (cache.hasPrivi(2563))
                {
                    dataGridView_Customer.Columns["vip_money"].HeaderText = "服务费";
                    dataGridView_Customer.Columns["vip_money"].Width = 80;
                    dataGridView_Customer.Columns["vip_money"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_money"].Visible = false;
                }

                if (cache.hasPrivi(2566))
                {
                    dataGridView_Customer.Columns["vip_start_date"].HeaderText = "合作用户开始时间";
                    dataGridView_Customer.Columns["vip_start_date"].Width = 150;
                    dataGridView_Customer.Columns["vip_start_date"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_start_date"].Visible = false;
                }

                if (cache.hasPrivi(2567))
                {
                    dataGridView_Customer.Columns["vip_over_date"].HeaderText = "合作用户结束时间";
                    dataGridView_Customer.Columns["vip_over_date"].Width = 150;
                    dataGridView_Customer.Columns["vip_over_date"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_over_date"].Visible = false;
                }
                if (cache.hasPrivi(2568))
                {
                    dataGridView_Customer.Columns["vip_exten_date"].HeaderText = "合作用户延长时间";
                    dataGridView_Customer.Columns["vip_exten_date"].Width = 150;
                    dataGridView_Customer.Columns["vip_exten_date"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_exten_date"].Visible = false;
                }

                // Stock name stays hidden for every user even though a stock filter can be
                // applied.
                dataGridView_Customer.Columns["stock_name"].Visible = false;

                if (cache.hasPrivi(2144))
                {
                    dataGridView_Customer.Columns["qq"].HeaderText = "QQ号";
                    dataGridView_Customer.Columns["qq"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["qq"].Width = 75;
                }
                else
                {
                    dataGridView_Customer.Columns["qq"].Visible = false;
                }

                // Email is hidden for every user.
                dataGridView_Customer.Columns["email"].Visible = false;

                if (cache.hasPrivi(2581))
                {
                    dataGridView_Customer.Columns["is_weixin_s"].HeaderText = "是否有微信";
                    dataGridView_Customer.Columns["is_weixin_s"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["is_weixin_s"].Width = 75;
                }
                else
                {
                    dataGridView_Customer.Columns["is_weixin_s"].Visible = false;
                }

                if (cache.hasPrivi(2578))
                {
                    dataGridView_Customer.Columns["rcontact_type_name"].HeaderText = "微信类型";
                    dataGridView_Customer.Columns["rcontact_type_name"].DisplayIndex = index++;
                    dataGridView_Customer.Columns["rcontact_type_name"].Width = 65;
                }
                else
                {
                    dataGridView_Customer.Columns["rcontact_type_name"].Visible = false;
                }


                // These WeChat consent and deal columns are hidden for every user, whatever
                // privileges they hold.
                dataGridView_Customer.Columns["is_weixin_agree_s"].Visible = false;
                dataGridView_Customer.Columns["agree_weixin_time"].Visible = false;
                dataGridView_Customer.Columns["deal_times"].Visible = false;
                dataGridView_Customer.Columns["ad_tel_id"].Visible = false;
                dataGridView_Customer.Columns["ad_tel_name"].Visible = false;

                if (cache.hasPrivi(2583))
                {
                    dataGridView_Customer.Columns["alloc_date"].HeaderText = "分配时间";
                    dataGridView_Customer.Columns["alloc_date"].Width = 110;
                    dataGridView_Customer.Columns["alloc_date"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["alloc_date"].Visible = false;
                }

                if (cache.hasPrivi(2471))
                {
                    dataGridView_Customer.Columns["last_modify_property_date"].HeaderText = "分类修改";
                    dataGridView_Customer.Columns["last_modify_property_date"].Width = 80;
                    dataGridView_Customer.Columns["last_modify_property_date"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["last_modify_property_date"].Visible = false;
                }

                if (cache.hasPrivi(2560))
                {
                    dataGridView_Customer.Columns["apply_direct_broadcast_date"].HeaderText = "直播室开通";
                    dataGridView_Customer.Columns["apply_direct_broadcast_date"].Width = 80;
                    dataGridView_Customer.Columns["apply_direct_broadcast_date"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["apply_direct_broadcast_date"].Visible = false;
                }

                // The remaining ids, secondary contacts, bank, finance and WeChat internals are
                // hidden for every user, leaving only the columns handled above visible.
                dataGridView_Customer.Columns["has_join"].Visible = false;
                dataGridView_Customer.Columns["join_version_id"].Visible = false;
                dataGridView_Customer.Columns["own_stock"].Visible = false;
                dataGridView_Customer.Columns["vip_id"].Visible = false;
                dataGridView_Customer.Columns["status"].Visible = false;
                dataGridView_Customer.Columns["fax"].Visible = false;
                dataGridView_Customer.Columns["uc"].Visible = false;
                dataGridView_Customer.Columns["second_tele"].Visible = false;
                dataGridView_Customer.Columns["third_tele"].Visible = false;
                dataGridView_Customer.Columns["property_id"].Visible = false;
                dataGridView_Customer.Columns["first_user_id"].Visible = false;
                dataGridView_Customer.Columns["current_user_id"].Visible = false;
                dataGridView_Customer.Columns["sex"].Visible = false;
                dataGridView_Customer.Columns["province_id"].Visible = false;
                dataGridView_Customer.Columns["city_id"].Visible = false;
                dataGridView_Customer.Columns["group_id"].Visible = false;
                dataGridView_Customer.Columns["source_id"].Visible = false;
                dataGridView_Customer.Columns["user_name"].Visible = false;
                dataGridView_Customer.Columns["real_name"].Visible = false;
                dataGridView_Customer.Columns["sexs"].Visible = false;
                dataGridView_Customer.Columns["bank_name"].Visible = false;
                dataGridView_Customer.Columns["bank_account"].Visible = false;
                dataGridView_Customer.Columns["id_card"].Visible = false;
                dataGridView_Customer.Columns["bank_name"].Visible = false;
                dataGridView_Customer.Columns["bank_account"].Visible = false;
                dataGridView_Customer.Columns["first_deal_date"].Visible = false;
                dataGridView_Customer.Columns["last_deal_date"].Visible = false;
                dataGridView_Customer.Columns["last_contact_text"].Visible = false;
                dataGridView_Customer.Columns["area_id"].Visible = false;
                dataGridView_Customer.Columns["next_contact_date"].Visible = false;
                dataGridView_Customer.Columns["finance_open_date"].Visible = false;
                dataGridView_Customer.Columns["finance_close_date"].Visible = false;
                dataGridView_Customer.Columns["simulation_account"].Visible = false;
                dataGridView_Customer.Columns["finance_remain_money"].Visible = false;
                dataGridView_Customer.Columns["platform_id"].Visible = false;
                dataGridView_Customer.Columns["is_group"].Visible = false;
                dataGridView_Customer.Columns["owner_uin"].Visible = false;
                dataGridView_Customer.Columns["rcontact_type"].Visible = false;

                // The signature column is handled last, so when it is shown it always takes the
                // final display position.
                if (cache.hasPrivi(2569))
                {
                    dataGridView_Customer.Columns["signature"].HeaderText = "微信签名";
                    dataGridView_Customer.Columns["signature"].Width = 80;
                    dataGridView_Customer.Columns["signature"].DisplayIndex = index++;
                }
                else
                {
                    dataGridView_Customer.Columns["signature"].Visible = false;
                }


                // Conditions are cleared only when the result fits on exactly one page. An exact
                // customer number search has a count of 1, so it clears them whenever the flag is
                // on, while a search with statistics off has total_page 0 and never does.
                if (total_page == 1 && Config.AFTER_CUSTOMER_SEARCH_CLEAR_CONDITION)
                {
                    textBoxTelephone.Text = "";
                    searchBox.Text = "";
                }

                // Refresh repaints the form at once so the new grid contents and toolbar labels
                // show together.
                this.Refresh();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // Unbinding first keeps the grid from showing the old rows while the new search runs.
            dataGridView_Customer.DataSource = null;
            // A new search always starts from the first page; search itself only clamps p, so
            // without this reset a new filter would open on whatever page was last viewed.
            p = 0;
            search();
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            (new CustomerModifyForm() { Text = "新建客户" }).ShowDialog();
            // ShowDialog blocks until the new-customer form closes, so the list is refreshed only
            // after the new customer can have been saved; nulls are passed as sender and event
            // args.
            toolRefresh_Click(null, null);
        }
    }
}
