/*
 * Runs the current user's customer search and shows the results one page at a time in
 * dataGridView_Customer. search() reads the filter values from the form's controls and asks db for
 * a match count. From that count it works out total_page and clamps page p. It then loads one page
 * of ps rows into the shared list, appends a summary row, binds the list to the grid, and shows,
 * labels and orders each column according to cache.hasPrivi and Config flags. The paging, refresh,
 * new-customer and reallocate handlers all go back through search(), while the modify, detail and
 * talkback handlers index into list by grid row, so a grid row number must always equal a list
 * position.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using com.solvetec.crm.util;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;

namespace SampleDocking
{
	public partial class CustomerMePersonListForm : Form
	{
        /// <summary>
        /// Builds the filter set from the controls. It then either loads one customer by id (the
        /// direct path) or runs a count query and a paged fetch of page p with size ps into list.
        /// Last, it rebuilds the grid columns. Callers set p first and usually unbind the grid
        /// before calling.
        /// </summary>
        public void search()
        {

            // The same list object is reused and cleared, not replaced. This keeps the handlers
            // below, which read list by row index, pointed at whatever search() last filled, and
            // stops old rows and the previous summary row from carrying over.
            if (list == null)
            {
                list = new List<CustomerInfo>();
            }
            else
            {
                list.Clear();
            }


            String searchStr = "";
            // When Tools.isEncryptTelephone accepts the box text, the value returned by
            // Tools.decryptTelephone is searched instead. Otherwise the raw text is used, and an
            // empty box gives an empty searchStr.
            if (Tools.isEncryptTelephone(searchBox.Text))
            {
                searchStr = Tools.decryptTelephone(searchBox.Text);
            }
            else
            {
                searchStr = searchBox.Text;
            }

            String date_begin = null;
            // In simple mode the date bounds are never read, so date_begin and date_end reach the
            // count and fetch calls as null. In full mode both dates are formatted as yyyy-MM-dd,
            // for example 2 March gives a string like 2023-03-02.
            if (!simple_method)
            {
                try
                {
                    DateTime begdt = dateTimeBegin.Value;

                    date_begin = begdt.ToString("yyyy-MM-dd");
                }
                catch (Exception)
                {

                }
            }
            String date_end = null;
            if (!simple_method)
            {
                try
                {
                    DateTime dt = dateTimeEnd.Value;

                    date_end = dt.ToString("yyyy-MM-dd");
                }
                catch (Exception)
                {

                }
            }

            // In simple mode the category comes from current_kind_id rather than the combo box. In
            // full mode a failed conversion leaves 0.
            int property_id = 0;
            if (!simple_method)
            {
                try
                {
                    property_id = Convert.ToInt32(comboBoxPropertyId.SelectedValue);
                }
                catch (Exception)
                {

                }
            }
            else
            {
                property_id = current_kind_id;
            }
            int sub_property_id = 0;
            if (!simple_method)
            {
                try
                {
                    sub_property_id = Convert.ToInt32(comboBoxChildProperty.SelectedValue);
                }
                catch (Exception)
                {

                }
            }

            // The -1 default only survives when the conversion throws. Convert.ToInt32 turns a
            // null SelectedValue into 0, so an unselected combo box sends 0, not -1.
            int source_id = -1;
            if (!simple_method)
            {
                try
                {
                    source_id = Convert.ToInt32(this.comboBoxCustomerSource.SelectedValue);
                }
                catch
                {

                }
            }

            int province_id = -1;

            if (!simple_method)
            {
                try
                {
                    province_id = Convert.ToInt32(this.comboBoxProvince.SelectedValue);
                }
                catch
                {
                }
            }
            int city_id = -1;

            if (!simple_method)
            {
                try
                {
                    city_id = Convert.ToInt32(this.comboBoxCity.SelectedValue);
                }
                catch
                {
                }
            }

            // Product text is sent only in full mode. Simple mode sends an empty string.
            String product = "";
            if (!simple_method)
            {
                product = textBoxProduct.Text;
            }

            // From here on the filters are read in both simple and full mode.
            int status = -1;
            try
            {
                status = Convert.ToInt32(comboBoxStatus.SelectedValue);
            }
            catch (Exception)
            {

            }

            int not_contact_days = 0;
            try
            {
                // Empty or non-numeric text makes Convert.ToInt32 throw FormatException, which is
                // caught, so the days filter falls back to 0. For example, "abc" gives 0 and "15"
                // gives 15.
                not_contact_days = Convert.ToInt32(textBoxNoContactDays.Text);
            }
            catch (Exception)
            {

            }
            int talkback = -1;
            try
            {
                talkback = Convert.ToInt32(this.comboBoxCustomerTalkback.SelectedValue);
            }
            catch (Exception)
            {
            }
            int platform_id = 0;
            try
            {
                platform_id = Convert.ToInt32(this.comboBoxPlatformId.SelectedValue);
            }
            catch (Exception)
            {
            }
            int sub_source_id = 0;
            try
            {
                sub_source_id = Convert.ToInt32(this.comboBoxChildSource.SelectedValue);
            }
            catch (Exception)
            {
            }
            int is_vip = -1;
            try
            {
                is_vip = Convert.ToInt32(this.comboBoxVIP.SelectedValue);
            }
            catch (Exception)
            {
            }

            // Unlike the Convert calls above, this goes through ToString(). A null SelectedValue
            // therefore throws NullReferenceException, which is caught, leaving -1.
            int seachWay2 = -1;
            try
            {
                seachWay2 = int.Parse(comboBox_key.SelectedValue.ToString());

            }
            catch (Exception)
            {

            }

            // family_id comes from getComboboxTypeSelect and is passed to both the count and fetch
            // calls unchanged.
            int family_id = getComboboxTypeSelect();

            int countMy = 0;

            // This is the direct-id shortcut. It applies when the key mode is -1 or 5 and the
            // search text is all digits, and only a count of exactly 1 from
            // db.searchMyGroupCountById turns it on. For example, text "1024" with count 1 gives
            // trySearch true and countMy 1, and only that customer is loaded. With count 0,
            // countMy is overwritten later by the full filtered count.
            bool trySearch = false;
            int customerId = 0;
            if (seachWay2 == -1 || seachWay2 == 5)
            {
                if (searchStr.Length > 0 && Tools.IsNumber(searchStr))
                {
                    try
                    {
                        // A digit string too large for int throws OverflowException here. It is
                        // caught, customerId stays 0, and the group lookup below runs with 0.
                        customerId = Convert.ToInt32(searchStr);
                    }
                    catch (Exception)
                    {

                    }
                    countMy = db.searchMyGroupCountById(null, RunContext.getInstance().user.user_id, customerId);
                    if (countMy == 1)
                    {
                        trySearch = true;
                    }

                }

            }


            // The search type defaults to 1 when the combo box has no value or its text does not
            // parse.
            int seachType = 1;
            try
            {
                seachType = int.Parse(comboBoxSearchType.SelectedValue.ToString());

            }
            catch (Exception)
            {

            }
            int searchStartStockAge = -1;
            int searchEndStockAge = -1;

            try
            {
                // The range is sent only when both boxes have text. If either box is empty, both
                // bounds stay -1. Non-numeric text throws, is caught, and leaves the remaining
                // bounds unchanged.
                if (textBoxBeginMoney.Text != "" && textBoxEndMoney.Text != "")
                {
                    searchStartStockAge = int.Parse(textBoxBeginMoney.Text);
                    searchEndStockAge = int.Parse(textBoxEndMoney.Text);
                }
            }
            catch (Exception)
            {

            }
           
            // The count query takes the same filters as the fetch at the searchMyCustomer call,
            // without sortRule, the privilege flag, ps and p. If the two argument lists get out of
            // step, the page label and the rows shown will describe different result sets.
            if (!trySearch)
            {
                countMy = db.searchMyCucsomterCount(RunContext.getInstance().user.user_id, province_id
                , city_id, seachWay2, searchStr, property_id, date_begin, date_end, source_id, product, platform_id, status, not_contact_days, talkback, seachType, sub_property_id, sub_source_id, is_vip, family_id, searchStartStockAge, searchEndStockAge);
            }





            // This is ceiling division. For example, countMy 45 with ps 20 gives 45/20 = 2, and
            // the remainder 5 adds one, so there are 3 pages. ps must be above zero, since 0 would
            // throw DivideByZeroException here.
            total_page = countMy / ps;

            if ((countMy % ps) > 0)
            {
                total_page += 1;
            }

            // A page left at -1 by an empty result, or typed as 0, starts again at the first.
            if (p < 0)
            {
                p = 0;
            }
            // Clamps a page past the end. For example, p 5 with total_page 3 becomes 2. With no
            // results total_page is 0, Math.Max(-1, 0) gives 0, and the label reads 1/0.
            if ((p) > (total_page - 1))
            {
                p = Math.Max(total_page - 1, 0);
            }
            // The labels are written before the empty-result return, so a search with no matches
            // still shows a count of 0.
            this.toolTotalCount.Text = "共:" + countMy + "个客户";
            this.toolTotalPage.Text = (p + 1) + "/" + total_page + "页";

            this.toolStripTextBox_page.Text = ("" + (p + 1));


            // The grid is unbound before list is refilled or the method returns, so an empty
            // result leaves a blank grid rather than stale rows.
            dataGridView_Customer.DataSource = null;

            // No matches means no fetch and no summary row. list stays empty, so the row-indexed
            // handlers find no current row to act on.
            if (countMy == 0)
            {
                return;
            }


            // The sort order only affects the page fetch, so it is read after the count. It
            // defaults to 1 when the combo box has no value or its value does not convert.
            int sortRule = 1;
            try
            {
                sortRule = Convert.ToInt32(this.comboBoxSortRule.SelectedValue);
            }
            catch (Exception)
            {
            }
            // The direct path loads one record by id into a fresh object with db.get. It ignores
            // every other filter, the sort order, ps and p.
            if (trySearch)
            {
                CustomerInfo c = new CustomerInfo();
                db.get(customerId, c);
                list.Add(c);
            }
            else
            {
                // Fills list with at most ps rows for page p. The cache.hasPrivi(2519) result
                // passed here uses the same code that later decides whether share_to_user is
                // shown.
                db.searchMyCustomer(RunContext.getInstance().user.user_id, province_id, city_id, seachWay2, searchStr, property_id, date_begin, date_end, source_id, product, platform_id, status, not_contact_days, talkback, sortRule, cache.hasPrivi(2519), seachType, sub_property_id, sub_source_id, is_vip, family_id, searchStartStockAge, searchEndStockAge, list, ps, p);
            }


            // The summary row adds up two money fields across the page. For example, rows with
            // total_deal_money 1000 and 2500 give 3500. Each row first passes through supply, so
            // the sums use the values after supply has run on it.
            CustomerInfo total = new CustomerInfo();
            foreach (CustomerInfo c in list)
            {
                this.supply(c);
                total.total_deal_money += c.total_deal_money;
                total.vip_money += c.vip_money;
            }
            // The summary row is appended last, so it is always the final grid row. The handlers
            // that index list by row can land on it when the user selects that row.
            total.customer_name = "合计";
            // These date strings are set to empty so the summary row shows blank cells in those
            // columns.
            total.alloc_date = "";
            total.reg_date = "";
            total.agree_weixin_time = "";
            total.vip_exten_date = "";
            total.vip_start_date = "";
            total.vip_over_date = "";
            total.join_version_time = "";
            list.Add(total);


            // Each column that is shown takes the next display slot, and hidden columns take none.
            // The order of the blocks below is therefore the left-to-right column order, and
            // moving a block moves its column.
            int displayIndex = 0;
            {

                // Binding generates one column per public property of CustomerInfo. Looking up a
                // column by a name that is not there returns null, so renaming or removing a
                // property makes its line below throw NullReferenceException.
                dataGridView_Customer.DataSource = list;
                // These identifier and raw-code columns are hidden on every search, whatever the
                // user's privileges.
                dataGridView_Customer.Columns["bank_account"].Visible = false;
                dataGridView_Customer.Columns["id_card"].Visible = false;
                dataGridView_Customer.Columns["area_id"].Visible = false;
                dataGridView_Customer.Columns["next_contact_date"].Visible = false;
                dataGridView_Customer.Columns["finance_open_date"].Visible = false;
                dataGridView_Customer.Columns["finance_close_date"].Visible = false;
                dataGridView_Customer.Columns["simulation_account"].Visible = false;
                dataGridView_Customer.Columns["finance_remain_money"].Visible = false;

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

                dataGridView_Customer.Columns["alloc_user"].Visible = false;
                dataGridView_Customer.Columns["source_id"].Visible = false;
                dataGridView_Customer.Columns["user_name"].Visible = false;
                dataGridView_Customer.Columns["real_name"].Visible = false;
                dataGridView_Customer.Columns["child_source_id"].Visible = false;

                dataGridView_Customer.Columns["sexs"].Visible = false;
                dataGridView_Customer.Columns["platform_id"].Visible = false;
                dataGridView_Customer.Columns["child_source_id"].Visible = false;

                dataGridView_Customer.Columns["is_apply_direct_broadcast"].Visible = false;
                dataGridView_Customer.Columns["is_group"].Visible = false;
                dataGridView_Customer.Columns["owner_uin"].Visible = false;
                dataGridView_Customer.Columns["rcontact_type"].Visible = false;
                dataGridView_Customer.Columns["check_user_id"].Visible = false;
                dataGridView_Customer.Columns["check_time"].Visible = false;

                dataGridView_Customer.Columns["is_weixin"].Visible = false;
                dataGridView_Customer.Columns["is_weixin_agree"].Visible = false;

                // The id column always takes display slot 0.
                dataGridView_Customer.Columns["customer_id"].HeaderText = "编号";
                dataGridView_Customer.Columns["customer_id"].Width = 60;
                dataGridView_Customer.Columns["customer_id"].DisplayIndex = displayIndex++;


                dataGridView_Customer.Columns["customer_name"].Width = 90;
                dataGridView_Customer.Columns["customer_name"].DisplayIndex = displayIndex++;
                dataGridView_Customer.Columns["customer_name"].HeaderText = "姓名";

                dataGridView_Customer.Columns["customer_name"].DisplayIndex = displayIndex++;
                dataGridView_Customer.Columns["customer_name"].Width = 60;

                // Each privilege-gated column follows one pattern. When cache.hasPrivi returns
                // true for its code, the column gets a header, a width and the next slot;
                // otherwise it is hidden and takes no slot.
                if (cache.hasPrivi(2573))
                {
                    dataGridView_Customer.Columns["nick_name"].HeaderText = "微信昵称";
                    dataGridView_Customer.Columns["nick_name"].Width = 100;
                    dataGridView_Customer.Columns["nick_name"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["nick_name"].Visible = false;
                }

                if (cache.hasPrivi(2574))
                {
                    dataGridView_Customer.Columns["remark_name"].HeaderText = "微信备注";
                    dataGridView_Customer.Columns["remark_name"].Width = 100;
                    dataGridView_Customer.Columns["remark_name"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["remark_name"].Visible = false;
                }


                if (cache.hasPrivi(2578))
                {
                    dataGridView_Customer.Columns["rcontact_type_name"].HeaderText = "微信类型";
                    dataGridView_Customer.Columns["rcontact_type_name"].DisplayIndex = displayIndex++;
                    dataGridView_Customer.Columns["rcontact_type_name"].Width = 65;
                }
                else
                {
                    dataGridView_Customer.Columns["rcontact_type_name"].Visible = false;
                }
                if (cache.hasPrivi(2143))
                {
                    dataGridView_Customer.Columns["weixin"].HeaderText = "微信号";
                    dataGridView_Customer.Columns["weixin"].DisplayIndex = displayIndex++;
                    dataGridView_Customer.Columns["weixin"].Width = 75;
                }
                else
                {
                    dataGridView_Customer.Columns["weixin"].Visible = false;
                }
                // first_user_name is shown for every user, with no privilege check.
                dataGridView_Customer.Columns["first_user_name"].Width = 70;
                dataGridView_Customer.Columns["first_user_name"].DisplayIndex = displayIndex++;
                dataGridView_Customer.Columns["first_user_name"].HeaderText = "创建人";
                // reg_date is controlled by the Config.MY_CUSTOMER_LIST_SIMPLE flag rather than a
                // privilege, and is hidden when that flag is set.
                if (!Config.MY_CUSTOMER_LIST_SIMPLE)
                {
                    dataGridView_Customer.Columns["reg_date"].HeaderText = "创建时间";
                    dataGridView_Customer.Columns["reg_date"].Width = 85;
                    dataGridView_Customer.Columns["reg_date"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["reg_date"].Visible = false;
                }
                if (cache.hasPrivi(2583))
                {
                    dataGridView_Customer.Columns["alloc_date"].HeaderText = "分配时间";
                    dataGridView_Customer.Columns["alloc_date"].Width = 115;
                    dataGridView_Customer.Columns["alloc_date"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["alloc_date"].Visible = false;
                }

                // addr has two levels. Without code 2582 it is hidden. With it, has_priv_view_addr
                // picks either a narrow 40-pixel column under one header or a 105-pixel column
                // under another.
                if (!cache.hasPrivi(2582))
                {
                    dataGridView_Customer.Columns["addr"].Visible = false;
                }
                else
                {
                    if (!has_priv_view_addr)
                    {
                        dataGridView_Customer.Columns["addr"].HeaderText = "省份";
                        dataGridView_Customer.Columns["addr"].DisplayIndex = displayIndex++;
                        dataGridView_Customer.Columns["addr"].Width = 40;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["addr"].HeaderText = "地址";
                        dataGridView_Customer.Columns["addr"].DisplayIndex = displayIndex++;
                        dataGridView_Customer.Columns["addr"].Width = 105;
                    }
                }


                if (cache.hasPrivi(2584))
                {
                    dataGridView_Customer.Columns["is_loss"].Width = 70;
                    dataGridView_Customer.Columns["is_loss"].DisplayIndex = displayIndex++;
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
                    dataGridView_Customer.Columns["stock_age"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["stock_age"].Visible = false;
                }

                if (cache.hasPrivi(2586))
                {

                    dataGridView_Customer.Columns["age"].HeaderText = "年龄";
                    dataGridView_Customer.Columns["age"].Width = 60;

                    dataGridView_Customer.Columns["age"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["age"].Visible = false;
                }

                if (cache.hasPrivi(2561))
                {
                    dataGridView_Customer.Columns["positions"].HeaderText = "仓位情况";
                    dataGridView_Customer.Columns["positions"].Width = 80;
                    dataGridView_Customer.Columns["positions"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["positions"].Visible = false;
                }
                if (cache.hasPrivi(2577))
                {
                    dataGridView_Customer.Columns["has_join_name"].HeaderText = "合作历史";
                    dataGridView_Customer.Columns["has_join_name"].Width = 65;
                    dataGridView_Customer.Columns["has_join_name"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["has_join_name"].Visible = false;
                }

                if (cache.hasPrivi(2564))
                {
                    dataGridView_Customer.Columns["join_version_name"].HeaderText = "合作版本";
                    dataGridView_Customer.Columns["join_version_name"].Width = 80;
                    dataGridView_Customer.Columns["join_version_name"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["join_version_name"].Visible = false;
                }
                if (cache.hasPrivi(2565))
                {
                    dataGridView_Customer.Columns["join_version_time"].HeaderText = "合作时间";
                    dataGridView_Customer.Columns["join_version_time"].Width = 120;
                    dataGridView_Customer.Columns["join_version_time"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["join_version_time"].Visible = false;
                }
                if (cache.hasPrivi(2562))
                {
                    dataGridView_Customer.Columns["vip_name"].HeaderText = "合作用户";
                    dataGridView_Customer.Columns["vip_name"].Width = 80;
                    dataGridView_Customer.Columns["vip_name"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_name"].Visible = false;
                }
                if (cache.hasPrivi(2563))
                {
                    dataGridView_Customer.Columns["vip_money"].HeaderText = "服务费";
                    dataGridView_Customer.Columns["vip_money"].Width = 80;
                    dataGridView_Customer.Columns["vip_money"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_money"].Visible = false;
                }
                if (cache.hasPrivi(2566))
                {
                    dataGridView_Customer.Columns["vip_start_date"].HeaderText = "合作用户开始时间";
                    dataGridView_Customer.Columns["vip_start_date"].Width = 150;
                    dataGridView_Customer.Columns["vip_start_date"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_start_date"].Visible = false;
                }
                if (cache.hasPrivi(2567))
                {
                    dataGridView_Customer.Columns["vip_over_date"].HeaderText = "合作用户结束时间";
                    dataGridView_Customer.Columns["vip_over_date"].Width = 150;
                    dataGridView_Customer.Columns["vip_over_date"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_over_date"].Visible = false;
                }
                if (cache.hasPrivi(2568))
                {
                    dataGridView_Customer.Columns["vip_exten_date"].HeaderText = "合作用户延长时间";
                    dataGridView_Customer.Columns["vip_exten_date"].Width = 150;
                    dataGridView_Customer.Columns["vip_exten_date"].DisplayIndex = displayIndex++;
                }
                else
                {
                    dataGridView_Customer.Columns["vip_exten_date"].Visible = false;
                }
                // stock_name is hidden on every search.
                dataGridView_Customer.Columns["stock_name"].Visible = false;

                if (cache.hasPrivi(2144))
                {
                    dataGridView_Customer.Columns["qq"].HeaderText = "QQ号";
                    dataGridView_Customer.Columns["qq"].DisplayIndex = displayIndex++;
                    dataGridView_Customer.Columns["qq"].Width = 75;
                }
                else
                {
                    dataGridView_Customer.Columns["qq"].Visible = false;
                }
                // email is hidden on every search.
                dataGridView_Customer.Columns["email"].Visible = false;

                if (cache.hasPrivi(2581))
                {
                    dataGridView_Customer.Columns["is_weixin_s"].HeaderText = "是否有微信";
                    dataGridView_Customer.Columns["is_weixin_s"].DisplayIndex = displayIndex++;
                    dataGridView_Customer.Columns["is_weixin_s"].Width = 75;

                }
                else
                {
                    dataGridView_Customer.Columns["is_weixin_s"].Visible = false;
                }



                // These two columns are hidden on every search, whatever the privileges.
                dataGridView_Customer.Columns["is_weixin_agree_s"].Visible = false;
                dataGridView_Customer.Columns["agree_weixin_time"].Visible = false;
                {
                    int invisible = 0;
                    if (!cache.hasPrivi(1378))
                    {
                        dataGridView_Customer.Columns["real_account"].Visible = false;
                        invisible++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["real_account"].HeaderText = "实户帐号";
                        // real_account is made read-only as well as shown, so it cannot be edited
                        // in the grid.
                        dataGridView_Customer.Columns["real_account"].ReadOnly = true;
                        dataGridView_Customer.Columns["real_account"].Width = 90;
                        dataGridView_Customer.Columns["real_account"].DisplayIndex = displayIndex++;
                    }
                    if (cache.hasPrivi(2570))
                    {
                        dataGridView_Customer.Columns["platform_id_str"].HeaderText = "平台";
                        dataGridView_Customer.Columns["platform_id_str"].DisplayIndex = displayIndex++;
                        dataGridView_Customer.Columns["platform_id_str"].Width = 68;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["platform_id_str"].Visible = false;
                        invisible++;
                    }
                    if (!cache.hasPrivi(1371))
                    {
                        dataGridView_Customer.Columns["source_name"].Visible = false;
                        invisible++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["source_name"].HeaderText = "客户来源";
                        dataGridView_Customer.Columns["source_name"].Width = 105;
                        dataGridView_Customer.Columns["source_name"].DisplayIndex = displayIndex++;
                    }
                    dataGridView_Customer.Columns["alias"].Visible = false;

                    // The telephone column depends on
                    // Config.DISPLAY_TELEPHONE_WHEN_ALL_ORDER_LIST, not on a privilege code.
                    if (Config.DISPLAY_TELEPHONE_WHEN_ALL_ORDER_LIST)
                    {
                        dataGridView_Customer.Columns["telephone"].HeaderText = "联系电话";
                        dataGridView_Customer.Columns["telephone"].Width = 85;
                        dataGridView_Customer.Columns["telephone"].DisplayIndex = displayIndex++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["telephone"].Visible = false;
                        invisible++;
                    }
                    if (cache.hasPrivi(2579))
                    {
                        dataGridView_Customer.Columns["owner_weixin_nickname"].HeaderText = "归属微信昵称";
                        dataGridView_Customer.Columns["owner_weixin_nickname"].Width = 100;
                        dataGridView_Customer.Columns["owner_weixin_nickname"].DisplayIndex = displayIndex++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["owner_weixin_nickname"].Visible = false;
                    }
                    // owner_weixin_number checks the same code 2579 as owner_weixin_nickname, so
                    // the two columns appear or hide together.
                    if (cache.hasPrivi(2579))
                    {
                        dataGridView_Customer.Columns["owner_weixin_number"].HeaderText = "归属微信号";
                        dataGridView_Customer.Columns["owner_weixin_number"].Width = 100;
                        dataGridView_Customer.Columns["owner_weixin_number"].DisplayIndex = displayIndex++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["owner_weixin_number"].Visible = false;
                    }

                    // customer_property is shown for every user, and its header text comes from
                    // Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE.
                    dataGridView_Customer.Columns["customer_property"].HeaderText = Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE;
                    dataGridView_Customer.Columns["customer_property"].Width = 90;
                    dataGridView_Customer.Columns["customer_property"].DisplayIndex = displayIndex++;

                    if (cache.hasPrivi(1470))
                    {
                        dataGridView_Customer.Columns["status_name"].HeaderText = "状态";
                        dataGridView_Customer.Columns["status_name"].Width = 95;
                        dataGridView_Customer.Columns["status_name"].DisplayIndex = displayIndex++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["status_name"].Visible = false;
                    }
                    if (cache.hasPrivi(2576))
                    {
                        dataGridView_Customer.Columns["total_deal_money"].HeaderText = "资金量";
                        dataGridView_Customer.Columns["total_deal_money"].Width = 90;
                        dataGridView_Customer.Columns["total_deal_money"].DisplayIndex = displayIndex++;
                        // The N0 format adds group separators and drops decimals. For example,
                        // 1234567.8 shows as 1,234,568, with the separator depending on the
                        // current culture.
                        dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Format = "N0";
                        dataGridView_Customer.Columns["total_deal_money"].DefaultCellStyle.Alignment =
    DataGridViewContentAlignment.MiddleRight;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["total_deal_money"].Visible = false;
                    }
                    // The notes column gets no width here when shown, so it keeps the width the
                    // grid gave it on binding.
                    if (Config.CUSTOMER_LIST_IS_DISPLAY_NOTES)
                    {
                        dataGridView_Customer.Columns["content"].HeaderText = "备注";
                        dataGridView_Customer.Columns["content"].DisplayIndex = displayIndex++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["content"].Visible = false;
                    }

                    if (!cache.hasPrivi(1376))
                    {
                        dataGridView_Customer.Columns["no_contact_days"].Visible = false;
                        invisible++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["no_contact_days"].HeaderText = "未跟进天数";
                        dataGridView_Customer.Columns["no_contact_days"].DisplayIndex = displayIndex++;
                        dataGridView_Customer.Columns["no_contact_days"].Width = 78;
                    }


                    if (!cache.hasPrivi(1375))
                    {
                        dataGridView_Customer.Columns["contact_count"].Visible = false;
                        invisible++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["contact_count"].HeaderText = "跟进次数";
                        dataGridView_Customer.Columns["contact_count"].DisplayIndex = displayIndex++;
                        dataGridView_Customer.Columns["contact_count"].Width = 68;
                    }
                    if (cache.hasPrivi(1374))
                    {
                        dataGridView_Customer.Columns["first_contact_date"].HeaderText = "首次跟进";
                        dataGridView_Customer.Columns["first_contact_date"].Width = 80;
                        dataGridView_Customer.Columns["first_contact_date"].DisplayIndex = displayIndex++;
                    }
                    else
                    {
                        invisible++;
                        dataGridView_Customer.Columns["first_contact_date"].Visible = false;
                    }
                    if (!cache.hasPrivi(1372))
                    {
                        invisible++;
                        dataGridView_Customer.Columns["last_contact_date"].Visible = false;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["last_contact_date"].HeaderText = "最后跟进";
                        dataGridView_Customer.Columns["last_contact_date"].DisplayIndex = displayIndex++;
                        dataGridView_Customer.Columns["last_contact_date"].Width = 80;
                    }
                    if (!cache.hasPrivi(1377))
                    {
                        invisible++;
                        dataGridView_Customer.Columns["last_contact_text"].Visible = false;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["last_contact_text"].HeaderText = "最后跟进内容";
                        dataGridView_Customer.Columns["last_contact_text"].Width = 110;
                        dataGridView_Customer.Columns["last_contact_text"].DisplayIndex = displayIndex++;
                    }
                    if (cache.hasPrivi(2471))
                    {
                        dataGridView_Customer.Columns["last_modify_property_date"].HeaderText = "分类修改";
                        dataGridView_Customer.Columns["last_modify_property_date"].Width = 80;
                        dataGridView_Customer.Columns["last_modify_property_date"].DisplayIndex = displayIndex++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["last_modify_property_date"].Visible = false;
                    }
                    if (cache.hasPrivi(2560))
                    {
                        dataGridView_Customer.Columns["apply_direct_broadcast_date"].HeaderText = "直播室开通";
                        dataGridView_Customer.Columns["apply_direct_broadcast_date"].Width = 80;
                        dataGridView_Customer.Columns["apply_direct_broadcast_date"].DisplayIndex = displayIndex++;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["apply_direct_broadcast_date"].Visible = false;
                    }






                    // share_to_user checks code 2519, the same code whose result was passed into
                    // the page fetch.
                    if (!cache.hasPrivi(2519))
                    {
                        invisible++;
                        dataGridView_Customer.Columns["share_to_user"].Visible = false;
                    }
                    else
                    {
                        dataGridView_Customer.Columns["share_to_user"].HeaderText = "已分享微信UIN";
                        dataGridView_Customer.Columns["share_to_user"].Width = 110;
                        dataGridView_Customer.Columns["share_to_user"].DisplayIndex = displayIndex++;
                    }
                    // These deal, stock and ad columns are hidden on every search.
                    dataGridView_Customer.Columns["has_join"].Visible = false;
                    dataGridView_Customer.Columns["join_version_id"].Visible = false;
                    dataGridView_Customer.Columns["own_stock"].Visible = false;
                    dataGridView_Customer.Columns["vip_id"].Visible = false;

                    dataGridView_Customer.Columns["first_deal_date"].Visible = false;
                    dataGridView_Customer.Columns["last_deal_date"].Visible = false;
                    dataGridView_Customer.Columns["deal_times"].Visible = false;
                    dataGridView_Customer.Columns["ad_tel_id"].Visible = false;
                    dataGridView_Customer.Columns["ad_tel_name"].Visible = false;

                    dataGridView_Customer.Columns["bank_name"].Visible = false;

                    if (cache.hasPrivi(2569))
                    {
                        dataGridView_Customer.Columns["signature"].HeaderText = "微信签名";
                        dataGridView_Customer.Columns["signature"].Width = 80;
                        dataGridView_Customer.Columns["signature"].DisplayIndex = displayIndex++;


                    }
                    else
                    {
                        dataGridView_Customer.Columns["signature"].Visible = false;
                    }

                    // The search text is cleared only when the whole result fits on one page and
                    // the Config flag is set. The results already bound stay on screen, but the
                    // next refresh or page turn searches without that text.
                    if (total_page == 1 && Config.AFTER_CUSTOMER_SEARCH_CLEAR_CONDITION)
                    {
                        searchBox.Text = "";
                    }


                }


            }

        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // Resetting p to 0 makes a new set of criteria start from the first page. Without it,
            // the old page number would carry over and might be clamped to the last page.
            this.dataGridView_Customer.DataSource = null;
            p = 0;
            search();
        }

        /// <summary>
        /// Opens the new-customer dialog modally. After it closes, the list is refreshed on the
        /// current page p.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            //增加
            Form CustomerIMform = new CustomerModifyForm();
            CustomerIMform.Text = "增加新客户";
            CustomerIMform.ShowDialog();

            toolRefresh_Click(null, null);
        }

        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Because the grid is bound directly to list, the current row's index is also the list
            // position. That includes the summary row at the end.
            DataGridViewRow selectedRow = dataGridView_Customer.CurrentRow;
            if (selectedRow == null)
            {
                return;
            }

            int rowIndex = selectedRow.Index;
            CustomerInfo c = list[rowIndex];

            CustomerStatusDefineInfo def = new CustomerStatusDefineInfo();
            // Fills def with the status definition for this customer's status. Editing is refused
            // when disable_modify is 1, unless cache.hasPrivi(2270) is true.
            cache.getCustomerStatusDefine(c.status, def);
            if (!cache.hasPrivi(2270) && def.disable_modify == 1)
            {
                CrmMessageBox.Show("该状态的客户已不允许再修改", "提醒窗口");
                return;
            }

            Form CustomerIMform = new CustomerModifyForm(c.customer_id);
            CustomerIMform.Text = "修改客户资料";
         
            CustomerIMform.ShowDialog();

            // Reloads the edited customer into the same object the grid row is bound to. No new
            // search runs, so the row keeps its place even if it no longer matches the filters.
            CustomerDB db = new CustomerDB();
            db.get(c.customer_id, c);

        }

        /// <summary>
        /// Steps back one page only when one exists, then reruns the search. At page 0 nothing
        /// happens.
        /// </summary>
        private void toolPrev_Click(object sender, EventArgs e)
        {
            if (p > 0)
            {
                p--;
                dataGridView_Customer.DataSource = null;
                search();
            }
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            // Steps forward only while p is below the last page. For example, with 3 pages p moves
            // 0, 1, 2 and then stops. With 0 pages the test fails and nothing runs.
            if (p < total_page - 1)
            {
                p++;
                dataGridView_Customer.DataSource = null;
                search();
            }
        }

        /// <summary>
        /// Reruns the search with the current filters and page p. The new, reallocate and other
        /// handlers call this after their dialogs close.
        /// </summary>
        private void toolRefresh_Click(object sender, EventArgs e)
        {
            dataGridView_Customer.DataSource = null;
            search();
        }

        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // While toolStripDetail is hidden this menu action does nothing, so hiding that
            // toolbar item also turns off this path.
            if (!toolStripDetail.Visible)
            {
                return;
            }
            DataGridViewRow selectedRow = dataGridView_Customer.CurrentRow;
            if (selectedRow == null)
            {
                return;
            }
            int rowIndex = selectedRow.Index;
            CustomerInfo c = list[rowIndex];
            List<int> ids = new List<int>();

            // The ids are collected from every selected row, not only the current one.
            DataGridViewSelectedRowCollection selects = dataGridView_Customer.SelectedRows;
            if (selects == null)
            {
                return;
            }

            if (selects.Count == 0)
            {
                return;
            }

            for (int i = 0; i < selects.Count; i++)
            {
                DataGridViewRow row = selects[i];
                // A null row ends the method at once, without opening anything.
                if (row == null)
                {
                    return;
                }

                int rindex = row.Index;
                CustomerInfo cs = list[rindex];
                // Only positive ids are kept. If none remain, no form opens. The detail form is
                // shown without blocking, so the list stays usable while it is open.
                if (cs.customer_id > 0)
                {
                    ids.Add(cs.customer_id);
                }
            }

            if (ids.Count == 0)
            {
                return;
            }

            CustomerDetailForm2 f = new CustomerDetailForm2(ids, 0);
            f.Show();
        }



        private void ToolStripMenuReAlloc_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selects = dataGridView_Customer.SelectedRows;
            if (selects == null)
            {
                return;
            }
            if (selects.Count == 0)
            {
                return;
            }

            // Unlike the detail handler, every selected row's customer_id is passed on, with no
            // positivity check.
            List<int> ids = new List<int>();
            for (int i = 0; i < selects.Count; i++)
            {
                DataGridViewRow row = selects[i];
                if (row == null)
                {
                    return;
                }

                int rindex = row.Index;
                CustomerInfo c = list[rindex];
                ids.Add(c.customer_id);
            }

            Form CustomerIMform = new ReAllocCustomerForm(ids);
            CustomerIMform.Text = "重新分配客户";
            CustomerIMform.ShowDialog();

            // After the modal dialog closes, the search reruns on the same page so the list shows
            // the reassigned customers' current state.
            toolRefresh_Click(null, null);
        }

        private void toolTalkBack_Click(object sender, EventArgs e)
        {
            DataGridViewRow selectedRow = dataGridView_Customer.CurrentRow;
            if (selectedRow == null)
            {
                return;
            }

            // As in the modify handler, the current row's index is used directly as the list
            // position.
            int rowIndex = selectedRow.Index;
            CustomerInfo c = list[rowIndex];

            Form IM = new CustomerTalkbackModifyForm(c.customer_id);
            // The window title is built around Config.TALKBACK_DISPLAY_DEFINE.
            IM.Text = "客户" + Config.TALKBACK_DISPLAY_DEFINE + "记录";
            IM.ShowDialog();

            // Reloads this customer in place and runs supply again. Refresh then repaints the
            // grid, since the bound object changed without the grid being rebound.
            CustomerDB db = new CustomerDB();
            db.get(c.customer_id, c);
            this.supply(c);
            this.dataGridView_Customer.Refresh();
        }
        /// <summary>
        /// Scans the list in order and returns true at the first id equal to par_id. For an empty
        /// list it returns false.
        /// </summary>
        private bool exist(List<int> list, int par_id)
        {
            foreach (int id in list)
            {
                if (id == par_id) return true;
            }
            return false;
        }

    
   

    }
}
