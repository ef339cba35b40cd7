/*
 * Event handlers and grid loaders for one customer's detail form. Link-label handlers open a modal
 * editor, compare its result with the loaded `customer` object, write a changed value through
 * `db`, and then update the matching label and field. Three grids (held stocks, product trades,
 * and Weixin accounts bound to the customer's phone numbers) each have a loader. A loader replaces
 * its backing list, fetches rows, fills display fields, binds the list and lays out the columns.
 * Row menu handlers turn the grid's current row index straight into an index in that backing list,
 * and they reload the grid after the editor closes. A separate handler exports the customer's chat
 * history to an .xls workbook.
 */
using System;
using System.Collections.Generic;
using com.solvetec.crm.cache;
using System.Windows.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.SS.UserModel;
using System.IO;
using com.solvetec.crm.util;
using System.Drawing;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    public partial class CustomerDetailForm2:DotNetMagicForm
    {
        private void linkLabelMODIFY_POSITION_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The editor is seeded with the current positions text, and its result is read back
            // from `form.str` after the modal dialog closes.
            PositionsModifyForm form = new PositionsModifyForm(customer.positions);
            form.Text = "修改仓位情况";
            form.ShowDialog();

            string str = form.str;
            // An empty value (the dialog was cancelled) or an unchanged one returns here, so
            // closing the dialog without edits never reaches the database.
            if (str.Equals("") || str.Equals(customer.positions)) return;

            // `updatePostions` returning 0 counts as success. Only then do the label and
            // `customer.positions` change, so a failed write leaves both showing the old text.
            if (db.updatePostions(customer.customer_id, str) == 0)
            {
                labelPOSITION.Text = str;
                customer.positions = str;
            }
        }
        private void linkLabelMODIFY_JOINVERSION_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A customer id of 0 or below means no saved record, so there is no row to attach a
            // version to.
            if (customer.customer_id <= 0)
            {
                return;
            }

            SelectJoinVersionForm form = new SelectJoinVersionForm(customer.join_version_id);
            form.Text = "选择合作版本";
            form.ShowDialog();

            // A `select_id` of 0 or below is read as no choice. Picking the version already stored
            // is also dropped, so only a real change reaches the database.
            int id = form.select_id;
            if (id <= 0)
            {
                return;
            }
            if (customer.join_version_id == id)
            {
                return;
            }
            // The label shows the cached version name followed by the current date in yyyy-MM-dd
            // form, in parentheses.
            labelJOINVERSION.Text = cache.getJoinVersionName(id) + "(" + DateTime.Now.ToString("yyyy-MM-dd") + ")";

            // `customer.join_version_id` is updated after the write, so the next open of the
            // dialog preselects the new version and the equality check above compares against it.
            db.updateJoinVersion(customer.customer_id, id);
            customer.join_version_id = id;
        }

        private void linkLabelMODIFY_VIP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectCustomerVipForm form = new SelectCustomerVipForm(customer.customer_id);
            form.Text = "修改合作用户";
            // Nothing is read back from this dialog. After OK, the whole customer is reloaded with
            // `db.get`, so the VIP labels below reflect what is stored.
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            db.get(customer_id, customer);

            // A `vip_id` of 0 or below means no VIP level, so the name label is cleared instead of
            // asking the cache.
            if (customer.vip_id <= 0)
            {
                labelVIP_NAME.Text = "";
            }
            else
            {
                labelVIP_NAME.Text = cache.getVipName(customer.vip_id);
            }

            // A start date that is empty or begins with "1970" is treated as unset and shown as
            // blank.
            if (customer.vip_start_date.Equals("") || customer.vip_start_date.StartsWith("1970"))
            {
                labelVIP_START_DATE.Text = "";
            }
            else
            {
                labelVIP_START_DATE.Text = customer.vip_start_date;
            }

            // Both end dates are normalised before parsing: an empty value or one starting with
            // "1970" becomes the 1970 string from the code, so `DateTime.Parse` always gets a
            // value it can read.
            string vip_over_date = "";
            string vip_exten_date = "";
            if (customer.vip_over_date.Equals("") || customer.vip_over_date.StartsWith("1970"))
            {
                vip_over_date = "1970-01-01";
            }
            else
            {
                vip_over_date = customer.vip_over_date;
            }
            if (customer.vip_exten_date.Equals("") || customer.vip_exten_date.StartsWith("1970"))
            {
                vip_exten_date = "1970-01-01";
            }
            else
            {
                vip_exten_date = customer.vip_exten_date;
            }

            // The later of the two dates wins. If the extension date is after the over date it is
            // shown, and on a tie the extension date is also picked because the test is strictly
            // greater. If both were unset the result starts with "1970" and the label is blanked
            // below.
            string overDate = DateTime.Parse(vip_over_date) > DateTime.Parse(vip_exten_date) ? vip_over_date : vip_exten_date;

            if (overDate.Equals("") || overDate.StartsWith("1970"))
            {
                labelVIP_OVER_DATE.Text = "";
            }
            else
            {
                labelVIP_OVER_DATE.Text = overDate;
            }
        }

        /// <summary>
        /// Hides every column so a caller can re-show only the ones it wants. A null grid is
        /// ignored, which `setGridVisibleFlase` does not do.
        /// </summary>
        private void initGridViewVisableFalse(DataGridView dgv)
        {
            if (dgv == null)
            {
                return;
            }
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                dgv.Columns[i].Visible = false;
            }
        }


        /// <summary>
        /// `stockList` is replaced and the grid unbound before fetching, so the grid and the list
        /// the row handlers index are emptied together.
        /// </summary>
        public void setStockData()
        {
            stockList = new List<CustomerOwnStockInfo>();
            dataGridView_stock.DataSource = null;

            mStockDb.getList(stockList, customer_id);
            // When no rows come back the grid stays unbound. This is how an empty result clears
            // rows from an earlier load.
            if (stockList.Count <= 0)
            {
                return;
            }
            // `supply` runs before binding, so the computed name, asset, status and recommender
            // text are already set when the grid first reads the objects.
            supply(stockList);

            dataGridView_stock.DataSource = stockList;

            // Binding generates one column per public property. All of them are hidden, then eight
            // are shown; `index++` gives display positions 0 to 7 in the order written. FillWeight
            // is a relative share that applies only to columns in Fill auto-size mode: the weights
            // total 115, so the stock name gets 20/115 of the filled width.
            initGridViewVisableFalse(dataGridView_stock);
            int index = 0;
            // Column names must match `CustomerOwnStockInfo` property names exactly. An unknown
            // name returns a null column, and setting its properties then throws.
            dataGridView_stock.Columns["stock_name"].Visible = true;
            dataGridView_stock.Columns["stock_name"].HeaderText = "股票名称";
            dataGridView_stock.Columns["stock_name"].FillWeight = 20;
            dataGridView_stock.Columns["stock_name"].DisplayIndex = index++;

            dataGridView_stock.Columns["stock_code"].Visible = true;
            dataGridView_stock.Columns["stock_code"].HeaderText = "股票代码";
            dataGridView_stock.Columns["stock_code"].FillWeight = 20;
            dataGridView_stock.Columns["stock_code"].DisplayIndex = index++;

            dataGridView_stock.Columns["cost_monet"].Visible = true;
            dataGridView_stock.Columns["cost_monet"].HeaderText = "成本价";
            dataGridView_stock.Columns["cost_monet"].FillWeight = 15;
            dataGridView_stock.Columns["cost_monet"].DisplayIndex = index++;
            dataGridView_stock.Columns["stock_count"].Visible = true;
            dataGridView_stock.Columns["stock_count"].HeaderText = "股数";
            dataGridView_stock.Columns["stock_count"].FillWeight = 10;
            dataGridView_stock.Columns["stock_count"].DisplayIndex = index++;
            dataGridView_stock.Columns["asset"].Visible = true;
            dataGridView_stock.Columns["asset"].HeaderText = "当前资产";
            dataGridView_stock.Columns["asset"].FillWeight = 15;
            dataGridView_stock.Columns["asset"].DisplayIndex = index++;
            dataGridView_stock.Columns["status_name"].Visible = true;
            dataGridView_stock.Columns["status_name"].HeaderText = "状态";
            dataGridView_stock.Columns["status_name"].FillWeight = 10;
            dataGridView_stock.Columns["status_name"].DisplayIndex = index++;

            dataGridView_stock.Columns["loss_money_after_sell"].Visible = true;
            dataGridView_stock.Columns["loss_money_after_sell"].HeaderText = "总盈亏";
            dataGridView_stock.Columns["loss_money_after_sell"].FillWeight = 15;
            dataGridView_stock.Columns["loss_money_after_sell"].DisplayIndex = index++;

            dataGridView_stock.Columns["is_recommend_name"].Visible = true;
            dataGridView_stock.Columns["is_recommend_name"].HeaderText = "属性";
            dataGridView_stock.Columns["is_recommend_name"].FillWeight = 10;
            dataGridView_stock.Columns["is_recommend_name"].DisplayIndex = index++;

        }

        /// <summary>
        /// Trades are fetched for this customer, limited by the logged-in user's id taken from
        /// `RunContext`. An empty result leaves the grid unbound.
        /// </summary>
        private void setStockTradeData()
        {
            stockTradeList = new List<StockTradeInfo>();
            dataGridViewStockTrade.DataSource = null;

            mStockTradeDb.search(stockTradeList, RunContext.getInstance().user.user_id, customer_id);
            if (stockTradeList.Count <= 0)
            {
                return;
            }

            supply(stockTradeList);
            dataGridViewStockTrade.DataSource = stockTradeList;
            // Unlike the stock grid, columns are not hidden all at once. Every generated column
            // stays visible unless it is hidden here, and widths are fixed pixel sizes rather than
            // fill weights.
            dataGridViewStockTrade.Columns["id"].Visible = false;
            int index = 0;
            dataGridViewStockTrade.Columns["user_id"].Visible = false;
            dataGridViewStockTrade.Columns["group_id"].Visible = false;
            dataGridViewStockTrade.Columns["customer_id"].HeaderText = "客户ID";
            dataGridViewStockTrade.Columns["customer_id"].Width = 70;
            dataGridViewStockTrade.Columns["customer_id"].DisplayIndex = index++;

            dataGridViewStockTrade.Columns["product_name"].HeaderText = "产品名称";
            dataGridViewStockTrade.Columns["product_name"].Width = 70;
            dataGridViewStockTrade.Columns["product_name"].DisplayIndex = index++;

            dataGridViewStockTrade.Columns["contracted_time"].HeaderText = "签约时间";
            dataGridViewStockTrade.Columns["contracted_time"].Width = 150;
            dataGridViewStockTrade.Columns["contracted_time"].DisplayIndex = index++;

            dataGridViewStockTrade.Columns["money"].HeaderText = "金额";
            dataGridViewStockTrade.Columns["money"].Width = 70;
            dataGridViewStockTrade.Columns["money"].DisplayIndex = index++;
            dataGridViewStockTrade.Columns["expire_time"].HeaderText = "到期时间";
            dataGridViewStockTrade.Columns["expire_time"].Width = 150;
            dataGridViewStockTrade.Columns["expire_time"].DisplayIndex = index++;
            // The numeric status is hidden and its text form from `supply` is shown instead.
            dataGridViewStockTrade.Columns["status"].Visible = false;
            dataGridViewStockTrade.Columns["status_name"].HeaderText = "状态";
            dataGridViewStockTrade.Columns["status_name"].Width = 70;
            dataGridViewStockTrade.Columns["status_name"].DisplayIndex = index++;
            dataGridViewStockTrade.Columns["create_time"].HeaderText = "创建时间";
            dataGridViewStockTrade.Columns["create_time"].Width = 150;
            dataGridViewStockTrade.Columns["create_time"].DisplayIndex = index++;


        }

        /// <summary>
        /// Lists customer records that share any of the customer's three phone numbers, and turns
        /// each one into a `UserWeixinInfo` row for the bind grid.
        /// </summary>
        private void setTelBind()
        {
            mCustomerTelBindList = new List<CustomerInfo>();
            dataGridViewTelBind.DataSource = null;

            db.getCustomerTelBind(customer.customer_id, customer.telephone, customer.second_tele, customer.third_tele, mCustomerTelBindList);



            // With no matches the grid stays unbound, so it has no current row. The history and
            // detail menu handlers then return before reading `userWeixinInfoList`.
            if (mCustomerTelBindList.Count <= 0)
            {
                return;
            }
            userWeixinInfoList = new List<UserWeixinInfo>();
            for (int i = 0; i < mCustomerTelBindList.Count; i++)
            {
                // A copy of the cached account is filled, because the fields set below are per row
                // and must not be written into the shared cache. On a cache miss the copy stays
                // blank apart from the owner uin, so the row still appears.
                UserWeixinInfo info = new UserWeixinInfo();
                cache.getUserWeixin(mCustomerTelBindList[i].owner_uin, info);
                if (info.uin.Equals(""))
                {
                    info.uin = mCustomerTelBindList[i].owner_uin;
                }
                userWeixinInfoList.Add(info);
                // `apply_date` copies the bound record's `reg_date`. `apply_user` becomes "real
                // name(group name)" from the record's current user and group.
                info.apply_date = mCustomerTelBindList[i].reg_date;
                UserInfoInfo uiinfo = new UserInfoInfo();
                cache.getUserInfo(info.user_id, uiinfo);
                info.apply_user = cache.getUserRealName(mCustomerTelBindList[i].current_user_id) + "(" + cache.getGroupName(mCustomerTelBindList[i].group_id) + ")";
                // `customer_child_property_id` holds the bound record's own customer id. The
                // history and detail menu handlers read it back from the selected row.
                info.customer_child_property_id = mCustomerTelBindList[i].customer_id;

                // `rcontact_type` values 1 to 4 map to their own source names. Value 5 and any
                // unlisted value both give the same "其他" text.
                switch (mCustomerTelBindList[i].rcontact_type)
                {
                    case 1:
                        info.source_name = "微信好友";
                        break;
                    case 2:
                        info.source_name = "微信群";
                        break;
                    case 3:
                        info.source_name = "公众号";
                        break;
                    case 4:
                        info.source_name = "系统用户";
                        break;
                    case 5:
                        info.source_name = "其他";
                        break;
                    default:
                        info.source_name = "其他";
                        break;
                }
            }



            // All columns are hidden first, then five are shown at width 90 in display order 0 to
            // 4.
            dataGridViewTelBind.DataSource = userWeixinInfoList;
            setGridVisibleFlase(dataGridViewTelBind);
            int index = 0;
            dataGridViewTelBind.Columns["customer_child_property_id"].HeaderText = "客户编号";
            dataGridViewTelBind.Columns["customer_child_property_id"].Width = 90;
            dataGridViewTelBind.Columns["customer_child_property_id"].DisplayIndex = index++;
            dataGridViewTelBind.Columns["customer_child_property_id"].Visible = true;

            dataGridViewTelBind.Columns["nick_name"].HeaderText = "归属微信昵称";
            dataGridViewTelBind.Columns["nick_name"].Width = 90;
            dataGridViewTelBind.Columns["nick_name"].DisplayIndex = index++;
            dataGridViewTelBind.Columns["nick_name"].Visible = true;
            dataGridViewTelBind.Columns["apply_user"].HeaderText = "归属工号";
            dataGridViewTelBind.Columns["apply_user"].Width = 90;
            dataGridViewTelBind.Columns["apply_user"].DisplayIndex = index++;
            dataGridViewTelBind.Columns["apply_user"].Visible = true;
            dataGridViewTelBind.Columns["source_name"].HeaderText = "微信类型";
            dataGridViewTelBind.Columns["source_name"].Width = 90;
            dataGridViewTelBind.Columns["source_name"].DisplayIndex = index++;
            dataGridViewTelBind.Columns["source_name"].Visible = true;
            dataGridViewTelBind.Columns["apply_date"].HeaderText = "创建时间";
            dataGridViewTelBind.Columns["apply_date"].Width = 90;
            dataGridViewTelBind.Columns["apply_date"].DisplayIndex = index++;
            dataGridViewTelBind.Columns["apply_date"].Visible = true;
        }

        /// <summary>
        /// Same effect as `initGridViewVisableFalse`, but it counts with `ColumnCount` and has no
        /// null check.
        /// </summary>
        private void setGridVisibleFlase(DataGridView dgv)
        {
            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                dgv.Columns[i].Visible = false;
            }
        }
        /// <summary>
        /// Status 1 gets the reviewed text; any other value, including 0, gets the unreviewed text.
        /// The modify and delete trade handlers use the same `status == 1` test to refuse changes.
        /// </summary>
        private void supply(List<StockTradeInfo> infoList)
        {
            for (int i = 0; i < infoList.Count; i++)
            {
                if (infoList[i].status == 1)
                {
                    infoList[i].status_name = "已审核";
                }
                else
                {
                    infoList[i].status_name = "未审核";
                }
            }
        }
        private void supply(List<CustomerOwnStockInfo> infoLst)
        {
            for (int i = 0; i < infoLst.Count; i++)
            {
                // `now_price` is looked up live by stock code, and the name comes from the cache
                // by `stock_id`, not by code.
                infoLst[i].now_price = StockPrice.getPrice(infoLst[i].stock_code);
                infoLst[i].stock_name = cache.getStockNameById(infoLst[i].stock_id);

                // `asset` is cost times share count, for example 12.5 × 200 = 2500. The
                // `now_price` fetched just above is not part of it.
                infoLst[i].asset = infoLst[i].cost_monet * infoLst[i].stock_count;


                int status = infoLst[i].status;
                // Status 0 shows as held and 1 as closed. Any other value leaves the text empty.
                switch (status)
                {
                    case 0:
                        infoLst[i].status_name = "持股";
                        break;
                    case 1:
                        infoLst[i].status_name = "平仓";
                        break;
                    default:
                        infoLst[i].status_name = "";
                        break;
                }


                // `is_recommend` 0, 1 and 2 name who recommended the stock (customer, teacher,
                // service staff). Other values give an empty cell.
                switch (infoLst[i].is_recommend)
                {
                    case 0:
                        infoLst[i].is_recommend_name = "客户";
                        break;
                    case 1:
                        infoLst[i].is_recommend_name = "老师";
                        break;
                    case 2:
                        infoLst[i].is_recommend_name = "客服专员";
                        break;
                    default:
                        infoLst[i].is_recommend_name = "";
                        break;
                }
            }
        }
        private void linkLabelMODIFY_VIP_MONEY_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            VipMoneyModifyForm form = new VipMoneyModifyForm(customer.vip_money);
            form.Text = "修改服务费";
            form.ShowDialog();

            double money = form.money;
            // A money value of 0 or below is read as no input, and an unchanged amount is dropped,
            // so only a real change is written.
            if (money <= 0)
            {
                return;
            }
            if (customer.vip_money == money)
            {
                return;
            }
            // The in-memory amount is set before `updateVipMoney` runs. The label then shows
            // `money.ToString()`, so 1500.5 appears as 1500.5.
            customer.vip_money = money;
            db.updateVipMoney(customer.customer_id, money);
            labelVIP_MONEY.Text = money.ToString();
        }

        private void ModifyStockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No current row means nothing is selected, for example when the grid is unbound after
            // an empty load.
            DataGridViewRow row = dataGridView_stock.CurrentRow;
            if (row == null)
            {
                return;
            }

            // The row index maps straight into `stockList` because that list is the DataSource
            // itself. A plain `List<T>` binding can't be sorted by the grid, so the row order
            // stays aligned with the list.
            int rowIndex = row.Index;

            CustomerOwnStockInfo stock_info = stockList[rowIndex];
            // The two-argument constructor opens an existing record by its id. The grid is
            // reloaded after the dialog closes, whatever the dialog result.
            CustomerStockModifyForm form = new CustomerStockModifyForm(customer_id, stock_info.id);
            form.Text = "修改客户荐股";
            form.ShowDialog();

            setStockData();
        }

        private void pictureBoxOutputWeixinMsg_Click(object sender, EventArgs e)
        {
            // Without a saved customer id there is no history to export.
            if (customer_id <= 0)
            {
                return;
            }

            // The dialog starts in the process's current directory, with the .xls filter selected
            // first.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.CurrentDirectory;
            sfd.Filter = "Excel 2003(*.xls)|*.xls|所有文件(*.*)|*.*";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = false;

            // Cancelling returns before any workbook is built or any messages are fetched.
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                //创建Excel工作薄 
                HSSFWorkbook wk = new HSSFWorkbook();
                //创建一个dsi实例 
                DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
                // These document summary fields are stored in the workbook's file properties, not
                // in any sheet cell.
                dsi.Company = "导出文件";
                wk.DocumentSummaryInformation = dsi;
                SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
                si.Subject = "所有订单";
                wk.SummaryInformation = si;

                ISheet sheet = wk.CreateSheet("微信聊天内容");
                ((HSSFSheet)wk.GetSheetAt(0)).AlternativeFormula = false;
                ((HSSFSheet)wk.GetSheetAt(0)).AlternativeExpression = false;
                int colindex = 0;
                int rowindex = 0;

                // Row 0 holds the four headers. `colindex` is reset and `rowindex` moves to 1, so
                // data rows start right under the headers.
                IRow row = sheet.CreateRow(rowindex);
                row.CreateCell(colindex++).SetCellValue("内容描述");
                row.CreateCell(colindex++).SetCellValue("沟通时间");
                row.CreateCell(colindex++).SetCellValue("归属人员");
                row.CreateCell(colindex++).SetCellValue("消息类型");
                colindex = 0;
                rowindex++;



                // The search fills `lst` with this customer's message history. The export writes
                // whatever comes back, in the order returned.
                List<WeixinMessageInfo> lst = new List<WeixinMessageInfo>();
                WeixinMessageSolrDAO dao = WeixinMessageSolrDAO.getInst();
                dao.search_customer_history(lst, customer_id, "", 1000000, 0);

                foreach (WeixinMessageInfo info in lst)
                {
                    // The owner shows as "real name(group name)" when either id is set; with
                    // neither set it becomes "()" so the cell is never empty.
                    if (info.user_id > 0 || info.group_id > 0)
                    {
                        info.user_name = cache.getUserRealName(info.user_id) + "(" + cache.getGroupName(info.group_id) + ")";
                    }
                    else
                    {
                        info.user_name = "()";
                    }
                    // `msg_type` codes map to fixed type names, and any code not listed gives an
                    // empty name. Code 49 is split further by `app_msg_type`: 6 is a file, 2000 is
                    // a transfer, and anything else is blank.
                    switch (info.msg_type)
                    {
                        case 1:
                            info.msg_type_name = "文本消息";
                            break;
                        case 3:
                            info.msg_type_name = "图片消息";
                            break;
                        case 34:
                            info.msg_type_name = "语音消息";
                            break;
                        case 37:
                            info.msg_type_name = "好友请求消息";
                            break;
                        case 62:
                            info.msg_type_name = "视频消息";
                            break;
                        case 42:
                            info.msg_type_name = "共享名片";
                            break;
                        case 47:
                            info.msg_type_name = "gif动图";
                            break;
                        case 48:
                            info.msg_type_name = "地址消息";
                            break;
                        case 49:
                            if (info.app_msg_type == 6)
                            {
                                info.msg_type_name = "文件消息";
                            }
                            else if (info.app_msg_type == 2000)
                            {
                                info.msg_type_name = "转账消息";
                            }
                            else
                            {
                                info.msg_type_name = "";
                            }
                            break;
                        default:
                            info.msg_type_name = "";
                            break;
                    }
                }
                // The second pass writes one row per message in the same column order as the
                // headers. `colindex` is reset per row and `rowindex` advances from 1.
                foreach (WeixinMessageInfo info in lst)
                {
                    colindex = 0;
                    row = sheet.CreateRow(rowindex);

                    row.CreateCell(colindex++).SetCellValue(info.content);
                    row.CreateCell(colindex++).SetCellValue(info.create_time);
                    row.CreateCell(colindex++).SetCellValue(info.user_name);
                    row.CreateCell(colindex++).SetCellValue(info.msg_type_name);

                    rowindex++;
                }
                {

                    // `FileMode.Create` overwrites any existing file at the chosen path.
                    // `HSSFWorkbook` writes the binary .xls format named in the filter.
                    FileStream file2 = new FileStream(sfd.FileName, FileMode.Create);
                    wk.Write(file2);
                    file2.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in the search, the cell filling or the write is shown as its
                // message text, and the handler ends.
                MessageBox.Show(ex.Message);
            }
        }

        private void AddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This constructor takes the customer id plus the current user and group, and `false`
            // as its last argument. The edit handler instead passes a trade id without that flag.
            // The list reloads after the dialog closes.
            StockTradeModifyForm stockTradeModifyFrom = new StockTradeModifyForm(customer_id, RunContext.getInstance().user.user_id, RunContext.getInstance().user.group_id, false);
            stockTradeModifyFrom.Text = "购买产品";
            stockTradeModifyFrom.ShowDialog();
            setStockTradeData();
        }

        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridViewStockTrade.CurrentRow;
            if (row == null)
            {
                return;
            }
            // `stockTradeList` is null until `setStockTradeData` has run once, so this guards a
            // click made before the first load.
            if (stockTradeList == null)
            {
                return;
            }
            int rowIndex = row.Index;
            StockTradeInfo stockTradeInfo = stockTradeList[rowIndex];
            // Reviewed trades (status 1) can't be edited. The user is told why and no dialog
            // opens.
            if (stockTradeInfo.status == 1)
            {
                CrmMessageBox.Show("此交易已审核，不能修改", "提示");
                return;
            }

            // This overload opens an existing trade by its own id, unlike the add handler, which
            // passes the customer id.
            StockTradeModifyForm stockTradeModifyFrom = new StockTradeModifyForm(stockTradeInfo.id, RunContext.getInstance().user.user_id, RunContext.getInstance().user.group_id);
            stockTradeModifyFrom.Text = "修改产品及购买时间";
            stockTradeModifyFrom.ShowDialog();
            setStockTradeData();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridViewStockTrade.CurrentRow;
            if (row == null)
            {
                return;
            }

            int rowIndex = row.Index;
            StockTradeInfo stockTradeInfo = stockTradeList[rowIndex];
            // Reviewed trades can't be deleted. The confirmation is asked only for unreviewed
            // ones, and the grid reloads after the delete.
            if (stockTradeInfo.status == 1)
            {
                CrmMessageBox.Show("此交易已审核，不能删除!", "提示");
                return;
            }
            if (CrmMessageBox.Show("确定要删除此交易信息吗？", "提醒窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            mStockTradeDb.delete(stockTradeInfo.id);
            setStockTradeData();
        }

        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridViewStockTrade.CurrentRow;
            if (row == null)
            {
                return;
            }

            int rowIndex = row.Index;
            StockTradeInfo stockTradeInfo = stockTradeList[rowIndex];
            // Opens a modal detail view keyed only by the trade id. Double-clicking a row does the
            // same.
            StockTradeDetailForm form = new StockTradeDetailForm(stockTradeInfo.id);
            form.ShowDialog();
        }

        private void dataGridViewStockTrade_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Rows are painted by their index in `stockTradeList`, which matches the grid rows
            // because that list is the DataSource. Row 0 is grey (221,221,221), row 1 AliceBlue,
            // row 2 grey again.
            for (int i = 0; i < stockTradeList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridViewStockTrade.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridViewStockTrade.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        private void dataGridViewStockTrade_DoubleClick(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridViewStockTrade.CurrentRow;
            if (row == null)
            {
                return;
            }

            int rowIndex = row.Index;
            StockTradeInfo stockTradeInfo = stockTradeList[rowIndex];
            StockTradeDetailForm form = new StockTradeDetailForm(stockTradeInfo.id);
            form.ShowDialog();
        }

        private void ToolStripMenuItem_history_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridViewTelBind.CurrentRow;
            if (row == null)
            {
                return;
            }

            int rowIndex = row.Index;
            UserWeixinInfo userWeixinInfo = userWeixinInfoList[rowIndex];
            string weixinId = userWeixinInfo.uin;
            // This local `customer_id` shadows the form's field, so the history opens for the
            // selected bound record rather than for this form's customer.
            int customer_id = userWeixinInfo.customer_child_property_id;
            // The history view is opened through the application object held by `RunContext`, with
            // the row's `uin` and customer id and 0 as the last argument.
            RunContext.getInstance().application.showMoreHistoryMessage(weixinId, customer_id,0);

        }

        private void ToolStripMenuItem_customer_detail_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridViewTelBind.CurrentRow;
            if (row == null)
            {
                return;
            }
            

            int rowIndex = row.Index;
            UserWeixinInfo userWeixinInfo = userWeixinInfoList[rowIndex];
            int customer_id = userWeixinInfo.customer_child_property_id;

            // Opens a second detail form of this same type, modally, for the bound record's
            // customer id.
            CustomerDetailForm2 form = new CustomerDetailForm2(customer_id);
            form.Text = "客户详情";
            form.ShowDialog();
        }
        private void linkLabel_PlatForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The editor gets the customer id and 0. Afterwards `read` reloads the whole form from
            // storage, whatever the dialog result.
            CustomerPlatformIdModifyForm form = new CustomerPlatformIdModifyForm(customer_id, 0);
            form.ShowDialog();
            read(customer_id);
        }

        private void linkLabelModifyOpenDate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form's `type` field is passed along, and `read` reloads everything afterwards.
            CustomerModifyOpenDateForm form = new CustomerModifyOpenDateForm(customer_id, type);
            form.ShowDialog();
            read(customer_id);
        }

        private void linkLabelModifyProductKind_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the product-kind editor for this customer. No `read` call follows here, unlike
            // the platform and open-date handlers.
            CustomerProductKindModifyForm form = new CustomerProductKindModifyForm(customer_id);
            form.ShowDialog();
        }

        private void linkLabelModifyAge_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The same age editor serves both age and stock age, and its first argument is the
            // caption text.
            AgeModifyForm form = new AgeModifyForm("年龄", customer.age);
            form.Text = "修改年龄";
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            int age = form.getAge();
            // A negative age is read as no input, and an unchanged age is dropped.
            if (age < 0)
            {
                return;
            }
            if (age == customer.age)
            {
                return;
            }

            // `updateColumn` writes the named column. Any non-zero return leaves the in-memory age
            // and the label unchanged.
            int ret = db.updateColumn(customer.customer_id, "AGE", age);
            if (ret != 0)
            {
                return;
            }
            customer.age = age;
            labelAge.Text = customer.age.ToString();
        }

        private void linkLabelModifyStockAge_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same flow as the age handler, but for the STOCK_AGE column and `customer.stock_age`.
            AgeModifyForm form = new AgeModifyForm("股龄", customer.stock_age);
            form.Text = "修改股龄";
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            int age = form.getAge();
            if (age < 0)
            {
                return;
            }
            if (age == customer.stock_age)
            {
                return;
            }
            int ret = db.updateColumn(customer.customer_id, "STOCK_AGE", age);
            if (ret != 0)
            {
                return;
            }
            customer.stock_age = age;
            labelStockAge.Text = customer.stock_age.ToString();
        }

        private void linkLabelModifyIsLoss_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IsLossModifyForm form = new IsLossModifyForm(customer.is_loss);
            form.Text = "修改盈亏情况";
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // There is no unchanged check here, so confirming the same value still writes it. The
            // field and label change only when the update returns 0.
            string is_loss = form.getSelectValue();

            int ret = db.updateIsLoss(customer.customer_id, is_loss);
            if (ret != 0)
            {
                return;
            }
            customer.is_loss = is_loss;
            labelIsLoss.Text = is_loss;
            
        }

        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The one-argument constructor opens the editor for a new record for this customer.
            // The grid reloads afterwards.
            CustomerStockModifyForm form = new CustomerStockModifyForm(customer_id);
            form.Text = "新建客户荐股";
            form.ShowDialog();
            setStockData();
        }

        private void DetailStockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_stock.CurrentRow;
            if (row == null)
            {
                return;
            }

            int rowIndex = row.Index;

            CustomerOwnStockInfo stock_info = stockList[rowIndex];
            CustomerStockDetailForm form = new CustomerStockDetailForm(stock_info.id);
            form.Text = "客户荐股详情";
            // `Show` is modeless, so the detail window stays open while this form is used. It
            // holds only the record id, not a reference to `stockList`.
            form.Show();
        }

        private void DeleteStocckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGridView_stock.CurrentRow;
            if (row == null)
            {
                return;
            }

            int rowIndex = row.Index;

            // The user confirms before the list is read, so cancelling touches nothing.
            if (CrmMessageBox.Show("你确认要删除所选择的荐股吗？", "删除确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            CustomerOwnStockInfo stock_info = stockList[rowIndex];

            // This local `db` shadows the form's `db` field and deletes through
            // `CustomerOwnStockDB` by record id. The grid then reloads.
            CustomerOwnStockDB db = new CustomerOwnStockDB();
            db.delete(stock_info.id);
            setStockData();
        }

        private void updateStockPrice()
        {
            // Returns when no valid tab is selected, or when the selected tab's `Name` is
            // "tabPageStock".
            int index = TabControl1.SelectedIndex;
            if (index < 0 || index >= TabControl1.TabPages.Count)
            {
                return;
            }
            if (TabControl1.TabPages[index].Name.Equals("tabPageStock"))
            {
                return;
            }

            Dictionary<int, double> dic = new Dictionary<int, double>();

            // Fetches a price for each held stock and keeps only prices above 0, keyed by record
            // id. `Dictionary.Add` throws if two records share an id.
            foreach (CustomerOwnStockInfo info in stockList)
            {
                double d = StockPrice.getPrice(info.stock_code);
                if (d > 0)
                {
                    dic.Add(info.id, d);
                }
            }
        }

        private void dataGridView_stock_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Same alternating colours as the trade grid, indexed by `stockList`, which is the
            // bound list.
            for (int i = 0; i < stockList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    dataGridView_stock.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 221, 221);
                }
                else
                {
                    dataGridView_stock.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // `components` holds designer-created components. It is disposed only on an explicit
            // dispose, not from a finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
