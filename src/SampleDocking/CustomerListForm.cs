/*
 * Fills every filter control of the customer search panel with its choices, drawing on the shared
 * caches, the logged-in user's limits from RunContext and fixed lists built in place. Each combo
 * box gets a new list whose first entry is usually a placeholder carrying a sentinel value (-1 or
 * 0, depending on the box) for "no filter". The real entries follow it, and DisplayMember and
 * ValueMember name the properties of the bound items. Source and status choices are narrowed to
 * the user's comma-separated limits when those are set. Parse failures in the date and the limit
 * lists are swallowed, so setup carries on past bad data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;

using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;


namespace SampleDocking
{
    public partial class CustomerListForm : Form
    {
        /// <summary>
        /// Builds and binds the data source of each search combo box in turn. Every box gets its
        /// own List, so no two boxes share a binding currency, and changing one never moves the
        /// selection of another. The value read back from a box is the ValueMember of the chosen
        /// item, so each placeholder's sentinel value is what callers see when no filter is picked.
        /// </summary>
        private void setSearchBox()
        {
            // The property placeholder uses -1 as its sentinel, and its label wraps a configured
            // display name in dashes; the cached properties follow it.
            List<CustomerPropertyInfo> property_list = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo customerProperty = new CustomerPropertyInfo();
            customerProperty.property_id = -1;
            customerProperty.property_name = "-" + com.solvetec.crm.util.Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE + "-";
            property_list.Add(customerProperty);

            property_list.AddRange(CommonDataCache.getInstance().customer_property_list);

            comboBoxPropertyId.DataSource = property_list;
            comboBoxPropertyId.DisplayMember = "property_name";
            comboBoxPropertyId.ValueMember = "property_id";


            // The group placeholder uses 0 as its sentinel. It is appended to the group_list
            // field, which is not cleared here, so any entries already in that field stay ahead of
            // it.
            UserGroupInfo allUserGroup = new UserGroupInfo();
            allUserGroup.group_id = 0;
            allUserGroup.group_name = "-部门-";
            group_list.Add(allUserGroup);
            // Groups come only from map[0], cast to List<UserGroupInfo>; when map is null or
            // empty, only the placeholder is offered. Each group is handed to add_combobox_item
            // rather than added directly.
            if (map != null && map.Count > 0)
            {
                List<UserGroupInfo> list = (List<UserGroupInfo>)map[0];
                int counter = 0;
                foreach (UserGroupInfo info in list)
                {
                    add_combobox_item(info, counter);
                }
            }

            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";
             
            // The user box starts with only its placeholder (user_id -1); no users are loaded
            // here.
            List<UserInfoInfo> user_list = new List<UserInfoInfo>();
            UserInfoInfo allUser = new UserInfoInfo();
            allUser.user_id = -1;
            allUser.real_name = "-用户-";
            user_list.Add(allUser);
            comboBoxUserId.DataSource = user_list;
            comboBoxUserId.DisplayMember = "real_name";
            comboBoxUserId.ValueMember = "user_id";



            // The start date is parsed with the zh-cn culture from a configured string. If the
            // parse fails, the exception is swallowed and dateTimeBegin keeps the value it already
            // had.
            try
            {
                System.Globalization.CultureInfo CultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("zh-cn");
                dateTimeBegin.Value = DateTime.Parse(Config.CUSTOMER_SEARCH_BEGIN_DATE, CultureInfo, System.Globalization.DateTimeStyles.None);
                dateTimeBegin.Refresh();
            }
            catch (Exception) { }

            // The platform placeholder uses 0, followed by every platform in cache.platform_list.
            List<FinancePlatformInfo> platform_list = new List<FinancePlatformInfo>();
            FinancePlatformInfo cp = new FinancePlatformInfo();
            cp.platform_name = "-平台-";
            cp.platform_id = 0;
            platform_list.Add(cp);
            platform_list.AddRange(cache.platform_list);
            comboBoxPlatformId.DataSource = platform_list;
            comboBoxPlatformId.DisplayMember = "platform_name";
            comboBoxPlatformId.ValueMember = "platform_id";

            // With no source limit on the user, the box offers the placeholder (0) plus all cached
            // sources. With a limit, it offers only the listed ids and no placeholder, so the
            // first allowed source is selected by default and a source filter always applies.
            List<CustomerSourceInfo> source_list = new List<CustomerSourceInfo>();
            if (Tools.isNull(RunContext.getInstance().user.customer_source_limit))
            {
                CustomerSourceInfo csi_all = new CustomerSourceInfo();
                csi_all.source = "-来源-";
                csi_all.source_id = 0;
                source_list.Add(csi_all);
                source_list.AddRange(cache.customer_source_list);
            }
            else
            {
                // Each comma-separated entry is parsed on its own; a non-numeric entry throws
                // inside the try and is skipped. Ids of 0 or less are also dropped, since 0 is the
                // source placeholder's value. For example, "3,abc,0,7" yields sources 3 and 7,
                // with names looked up through cache.getCustomerSource.
                String[] arr = RunContext.getInstance().user.customer_source_limit.Split(new Char[] { ',' });
                if (arr != null)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        try
                        {
                            CustomerSourceInfo csi = new CustomerSourceInfo();
                            csi.source_id = Convert.ToInt32(arr[i]);
                            if (csi.source_id <= 0)
                                continue;
                            csi.source = cache.getCustomerSource(csi.source_id);
                            source_list.Add(csi);
                        }
                        catch (Exception)
                        {   
                        }
                    }
                }
            }
            comboBoxCustomerSource.DataSource = source_list;
            comboBoxCustomerSource.DisplayMember = "source";
            comboBoxCustomerSource.ValueMember = "source_id";


            // Same scheme as sources, but the status placeholder is -1, and the cached list is
            // all_customer_status_list.
            List<CustomerStatusDefineInfo> status_list = new List<CustomerStatusDefineInfo>();
            if (Tools.isNull(RunContext.getInstance().user.customer_status_limit))
            {
                CustomerStatusDefineInfo csdi = new CustomerStatusDefineInfo();
                csdi.status_id = -1;
                csdi.status_name = "-状态-";
                status_list.Add(csdi);
                status_list.AddRange(cache.all_customer_status_list);
            }
            else
            {
                // Only negative ids are dropped here, so status 0 is kept as a real status. For
                // example, "0,2,-1,x" yields statuses 0 and 2.
                String[] arr = RunContext.getInstance().user.customer_status_limit.Split(new Char[] { ',' });
                if (arr != null)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        try
                        {
                            CustomerStatusDefineInfo csdi = new CustomerStatusDefineInfo();
                            csdi.status_id = Convert.ToInt32(arr[i]);
                            if (csdi.status_id < 0)
                                continue;
                            csdi.status_name = cache.getCustomerStatusDefine(csdi.status_id);
                            status_list.Add(csdi);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            comboBoxStatus.DataSource = status_list;
            comboBoxStatus.DisplayMember = "status_name";
            comboBoxStatus.ValueMember = "status_id";


            // Fixed special-condition choices. The placeholder is -1, the has/has-not pairs use 0
            // through 7, and the last entry uses 10; these val numbers are what the box yields as
            // SelectedValue.
            List<AttributeInfo> followup_list = new List<AttributeInfo>();
            AttributeInfo ai = new AttributeInfo();
            ai.val = -1;
            ai.name = "-特殊条件-";
            followup_list.Add(ai);
            AttributeInfo hFollowUp = new AttributeInfo();
            hFollowUp.val = 1;
            hFollowUp.name = "有回访";
            followup_list.Add(hFollowUp);
            AttributeInfo nFollowUp = new AttributeInfo();
            nFollowUp.val = 0;
            nFollowUp.name = "无回访";
            followup_list.Add(nFollowUp);
            AttributeInfo hFollower = new AttributeInfo();
            hFollower.val = 2;
            hFollower.name = "有归属人";
            followup_list.Add(hFollower);
            AttributeInfo nFollower = new AttributeInfo();
            nFollower.val = 3;
            nFollower.name = "无归属人";
            followup_list.Add(nFollower);
            AttributeInfo hVocTalk = new AttributeInfo();
            hVocTalk.val = 4;
            hVocTalk.name = "有通话";
            followup_list.Add(hVocTalk);
            AttributeInfo nVocTalk = new AttributeInfo();
            nVocTalk.val = 5;
            nVocTalk.name = "无通话";
            followup_list.Add(nVocTalk);
            AttributeInfo hWeixin = new AttributeInfo();
            hWeixin.val = 6;
            hWeixin.name = "有微信";
            followup_list.Add(hWeixin);
            AttributeInfo nWeixin = new AttributeInfo();
            nWeixin.val = 7;
            nWeixin.name = "无微信";
            followup_list.Add(nWeixin);
            AttributeInfo openTalkRoom = new AttributeInfo();
            openTalkRoom.val = 10;
            openTalkRoom.name = "开通直播室";
            followup_list.Add(openTalkRoom);

            comboBoxCustomerTalkback.DataSource = followup_list;
            comboBoxCustomerTalkback.DisplayMember = "name";
            comboBoxCustomerTalkback.ValueMember = "val";

            // Fixed sort choices valued 0 to 3. This box has no placeholder, so one ordering is
            // always in force.
            List<AttributeInfo> sortRule_list = new List<AttributeInfo>();
            AttributeInfo sr0 = new AttributeInfo();
            sr0.val = 0;
            sr0.name = "创建时间排序";
            sortRule_list.Add(sr0);
            AttributeInfo sr1 = new AttributeInfo();
            sr1.val = 1;
            sr1.name = "分配时间排序";
            sortRule_list.Add(sr1);
            AttributeInfo sr2 = new AttributeInfo();
            sr2.val = 2;
            sr2.name = "跟进时间排序";
            sortRule_list.Add(sr2);
            AttributeInfo sr3 = new AttributeInfo();
            sr3.val = 3;
            sr3.name = "分类修改时间排序";
            sortRule_list.Add(sr3);


            comboBoxSortRule.DataSource = sortRule_list;
            comboBoxSortRule.DisplayMember = "name";
            comboBoxSortRule.ValueMember = "val";
            // Selecting value 1 only works after DataSource and ValueMember are set, because the
            // box looks the value up among the bound items. It makes the second entry the default
            // instead of the first.
            comboBoxSortRule.SelectedValue = 1;


            // The province placeholder uses 0, followed by CityCache's province list.
            List<ProvinceInfoInfo> provinceList = new List<ProvinceInfoInfo>();
            ProvinceInfoInfo cs = new ProvinceInfoInfo();
            cs.province_id = 0;
            cs.province_name = "-省份-";
            provinceList.Add(cs);

            provinceList.AddRange(CityCache.getInstance().getProvinceList());

            comboBoxProvince.DataSource = provinceList;
            comboBoxProvince.DisplayMember = "province_name";
            comboBoxProvince.ValueMember = "province_id";

            // The city box starts with only its placeholder (city_id 0); no cities are loaded
            // here, whatever province is selected.
            List<CityInfoInfo> cityList = new List<CityInfoInfo>();
            cityList.Add(new CityInfoInfo() { city_id = 0, city_name = "-城市-" });
            comboBoxCity.DataSource = cityList;
            comboBoxCity.DisplayMember = "city_name";
            comboBoxCity.ValueMember = "city_id";


            // The child property and child source boxes use 0 for their placeholders and load the
            // full cached lists, without filtering by any parent selection.
            List<CustomerChildPropertyInfo> comboBoxChildPropertyList = new List<CustomerChildPropertyInfo>();
            CustomerChildPropertyInfo ccp0 = new CustomerChildPropertyInfo();
            ccp0.name = "-子分类-";
            ccp0.child_id = 0;
            comboBoxChildPropertyList.Add(ccp0);
            comboBoxChildPropertyList.AddRange(cache.all_child_property_list);
            comboBoxChildProperty.DataSource = comboBoxChildPropertyList;
            comboBoxChildProperty.DisplayMember = "name";
            comboBoxChildProperty.ValueMember = "child_id";


            List<CustomerChildSourceInfo> comboBoxChildSourceList = new List<CustomerChildSourceInfo>();
            CustomerChildSourceInfo ccs0 = new CustomerChildSourceInfo();
            ccs0.source_name = "-子来源-";
            ccs0.child_id = 0;
            comboBoxChildSourceList.Add(ccs0);
            comboBoxChildSourceList.AddRange(cache.child_source_list);
            comboBoxChildSource.DataSource = comboBoxChildSourceList;
            comboBoxChildSource.DisplayMember = "source_name";
            comboBoxChildSource.ValueMember = "child_id";


            // The level placeholder uses 0, while the VIP placeholder below uses -1 in its id
            // property.
            List<UserLevelInfo> comboBoxUserLevelList = new List<UserLevelInfo>();
            UserLevelInfo cul0 = new UserLevelInfo();
            cul0.level_name = "-等级-";
            cul0.level_id = 0;
            comboBoxUserLevelList.Add(cul0);
            comboBoxUserLevelList.AddRange(cache.user_level_list);
            comboBoxUserLevel.DataSource = comboBoxUserLevelList;
            comboBoxUserLevel.DisplayMember = "level_name";
            comboBoxUserLevel.ValueMember = "level_id";

            List<CustomerVipInfo> comboBoxVIPList = new List<CustomerVipInfo>();
            CustomerVipInfo cvi0 = new CustomerVipInfo();
            cvi0.id = -1;
            cvi0.vip_name = "-合作用户-";
            comboBoxVIPList.Add(cvi0);
            comboBoxVIPList.AddRange(cache.customer_vip_list);
            comboBoxVIP.DataSource = comboBoxVIPList;
            comboBoxVIP.DisplayMember = "vip_name";
            comboBoxVIP.ValueMember = "id";


            // Fixed customer-type choices: the placeholder is -1 and the real types are 1 through
            // 5.
            List<AttributeInfo> rcontact_list = new List<AttributeInfo>();

            AttributeInfo d_ai = new AttributeInfo();
            d_ai.val = -1;
            d_ai.name = "-客户类型-";
            rcontact_list.Add(d_ai);

            d_ai = new AttributeInfo();
            d_ai.val = 1;
            d_ai.name = "微信好友";
            rcontact_list.Add(d_ai);
            d_ai = new AttributeInfo();
            d_ai.val = 2;
            d_ai.name = "微信群";
            rcontact_list.Add(d_ai);
            d_ai = new AttributeInfo();
            d_ai.val = 3;
            d_ai.name = "公众号";
            rcontact_list.Add(d_ai);
            d_ai = new AttributeInfo();
            d_ai.val = 4;
            d_ai.name = "系统用户";
            rcontact_list.Add(d_ai);
            d_ai = new AttributeInfo();
            d_ai.val = 5;
            d_ai.name = "电话客户";
            rcontact_list.Add(d_ai);

            comboBoxRcontactType.DataSource = rcontact_list;
            comboBoxRcontactType.DisplayMember = "name";
            comboBoxRcontactType.ValueMember = "val";
            // Selecting the -1 placeholder is wrapped so that a failure while setting
            // SelectedValue cannot abort the rest of the setup.
            try
            {
                comboBoxRcontactType.SelectedValue = -1;
            }
            catch (Exception) { }

            // The WeChat box binds a single placeholder item keyed by its uin string; no accounts
            // are loaded here.
            List<UserWeixinInfo> uw_list = new List<UserWeixinInfo>();
            UserWeixinInfo onwardUser = new UserWeixinInfo();
            onwardUser.uin = "";
            onwardUser.weixin_number = "-微信-";
            uw_list.Add(onwardUser);
            comboBoxWeixin.DataSource = uw_list;
            comboBoxWeixin.DisplayMember = "weixin_number";
            comboBoxWeixin.ValueMember = "uin";

            #region 合作版本搜索

            // The join-version placeholder is -1, followed by cache.join_version_list.
            List<JoinVersionInfo> jv_list = new List<JoinVersionInfo>();
            JoinVersionInfo aJoinVersion = new JoinVersionInfo();
            aJoinVersion.id = -1;
            aJoinVersion.name = "-合作版本-";
            jv_list.Add(aJoinVersion);

            jv_list.AddRange(cache.join_version_list);

            comboBoxJoinVersion.DataSource = jv_list;
            comboBoxJoinVersion.ValueMember = "id";
            comboBoxJoinVersion.DisplayMember = "name";

            // The search-type list has no placeholder, so key 1 is selected by default and one
            // date basis always applies.
            List<KVItem> kvList = new List<KVItem>();
            KVItem kv = new KVItem();
            kv.key = 1;
            kv.value = "分配";
            kvList.Add(kv);

            kv = new KVItem();
            kv.key = 2;
            kv.value = "创建";
            kvList.Add(kv);

            kv = new KVItem();
            kv.key = 3;
            kv.value = "服务未到期";
            kvList.Add(kv);

            kv = new KVItem();
            kv.key = 4;
            kv.value = "服务到期";
            kvList.Add(kv);

            comboBoxSearchType.DataSource = kvList;
            comboBoxSearchType.ValueMember = "key";
            comboBoxSearchType.DisplayMember = "value";


            // Keyword-field choices: -1 is the placeholder, and 1 through 5 pick the single field
            // a keyword search is matched against.
            List<KVItem> key_list = new List<KVItem>();
            kv = new KVItem();
            kv.key = -1;
            kv.value = "-全部-";
            key_list.Add(kv);

            kv = new KVItem();
            kv.key = 1;
            kv.value = "客户姓名";
            key_list.Add(kv);

            kv = new KVItem();
            kv.key = 2;
            kv.value = "微信昵称";
            key_list.Add(kv);

            kv = new KVItem();
            kv.key = 3;
            kv.value = "微信备注";
            key_list.Add(kv);

            kv = new KVItem();
            kv.key = 4;
            kv.value = "微信号";
            key_list.Add(kv);

            kv = new KVItem();
            kv.key = 5;
            kv.value = "客户编号";
            key_list.Add(kv);

            comboBox_key.DataSource = key_list;
            comboBox_key.ValueMember = "key";
            comboBox_key.DisplayMember = "value";

            #endregion
        }
    }

}
