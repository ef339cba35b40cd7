/*
 * Fills the filter controls of the customer list form and prepares customer records for display.
 * setSearchBox binds each filter combo box to a list of plain objects through DisplayMember and
 * ValueMember. Most lists start with a placeholder entry whose value (0 or -1) means no filter,
 * followed by rows from a database helper, from the form's shared cache, or from fixed entries
 * built in code. It also adds one LinkLabel per property category to panel1. supply rewrites one
 * CustomerInfo in place, turning ids into names through the same cache and masking contact fields
 * the current user lacks privileges to see.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using SampleDocking;
using com.solvetec.crm.util;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

using com.solvetec.crm.cache;


namespace SampleDocking
{
    public partial class CustomerMePersonListForm : Form
    {
        /// <summary>
        /// Takes the property category to preselect. Each combo box gets DataSource first and then
        /// DisplayMember and ValueMember, and any SelectedValue is assigned only after ValueMember
        /// is set, because SelectedValue is matched against the ValueMember property.
        /// </summary>
        private void setSearchBox(int property_id)
        {
            // The platform placeholder (id 0) is added before getAllRecord is given the list. The
            // province block below inserts its placeholder at index 0 only after loading, so keep
            // each block's order if either one is changed.
            FinancePlatformDB fpdb = new FinancePlatformDB();
            List<FinancePlatformInfo> platfrom_list = new List<FinancePlatformInfo>();
            FinancePlatformInfo fpi=new FinancePlatformInfo();
            fpi.platform_name = "-平台-";
            fpi.platform_id = 0;
            platfrom_list.Add(fpi);
            fpdb.getAllRecord(platfrom_list);
            this.comboBoxPlatformId.DataSource = platfrom_list;
            this.comboBoxPlatformId.DisplayMember = "platform_name";
            this.comboBoxPlatformId.ValueMember = "platform_id";

            // Property categories come from the form's cache, after a placeholder with id 0. The
            // same prop_list is reused further down to build the category links, so those links
            // include the placeholder.
            List<CustomerPropertyInfo> prop_list = new List<CustomerPropertyInfo>();
            CustomerPropertyInfo cpi = new CustomerPropertyInfo();
            cpi.property_id = 0;
            cpi.property_name = "不限类别";
            prop_list.Add(cpi);
            prop_list.AddRange(this.cache.customer_property_list);
            this.comboBoxPropertyId.DataSource = prop_list;
            this.comboBoxPropertyId.DisplayMember = "property_name";
            this.comboBoxPropertyId.ValueMember = "property_id";

            // Passing 0 selects the placeholder entry; any other value selects the cached category
            // whose property_id matches.
            this.comboBoxPropertyId.SelectedValue = property_id;


            // Source filter: a placeholder with source_id 0, followed by the cached customer
            // sources.
            List<CustomerSourceInfo> source_list = new List<CustomerSourceInfo>();
            CustomerSourceInfo csi = new CustomerSourceInfo();
            csi.source = "-来源-";
            csi.source_id = 0;
            source_list.Add(csi);
            source_list.AddRange(this.cache.customer_source_list);
            this.comboBoxCustomerSource.DataSource = source_list;
            this.comboBoxCustomerSource.DisplayMember = "source";
            this.comboBoxCustomerSource.ValueMember = "source_id";


            // Provinces are loaded first, and the placeholder with id 0 is then inserted at the
            // front so that it shows as the first choice.
            List<ProvinceInfoInfo> prov_list = new List<ProvinceInfoInfo>();
            ProvinceInfoDB pdb = new ProvinceInfoDB();
            pdb.getAllRecord(prov_list);

            ProvinceInfoInfo province0 = new ProvinceInfoInfo();
            province0.province_id = 0;
            province0.province_name = "-省份-";
            prov_list.Insert(0, province0);
            this.comboBoxProvince.DataSource = prov_list;
            this.comboBoxProvince.DisplayMember = "province_name";
            this.comboBoxProvince.ValueMember = "province_id";



            // The city list gets only its placeholder entry; nothing in this method loads any
            // cities.
            List<CityInfoInfo> list_city = new List<CityInfoInfo>();
            CityInfoInfo city0 = new CityInfoInfo();
            city0.city_id = 0;
            city0.city_name = "-城市-";
            list_city.Add(city0);
            this.comboBoxCity.DataSource = list_city;
            this.comboBoxCity.DisplayMember = "city_name";
            this.comboBoxCity.ValueMember = "city_id";

            // If the configured begin date cannot be parsed, the empty catch leaves the picker at
            // the value it already had. Parsing uses the zh-CN culture, so the configured string
            // must follow that culture's date format.
            try
            {
                CultureInfo cinfo = CultureInfo.CreateSpecificCulture("zh-cn");
                this.dateTimeBegin.Value = DateTime.Parse(Config.CUSTOMER_SEARCH_BEGIN_DATE,cinfo,DateTimeStyles.None);
                this.dateTimeBegin.Refresh();
            }
            catch (Exception e)
            { 
            }

            

            List<CustomerStatusDefineInfo> cssi = new List<CustomerStatusDefineInfo>();
            
            // When the user's status limit is empty according to Tools.isNull, every cached status
            // is offered behind a placeholder whose value is -1. Otherwise only the listed
            // statuses are shown, and no placeholder is added.
            if (Tools.isNull(RunContext.getInstance().user.customer_status_limit))
            {
                CustomerStatusDefineInfo csdi = new CustomerStatusDefineInfo();
                csdi.status_id = -1;
                csdi.status_name = "-状态-";
                cssi.Add(csdi);

                cssi.AddRange(this.cache.all_customer_status_list);
            }
            else
            { 
                // The limit is a comma-separated list of status ids. For example, "3,5,-1,x"
                // yields 3 and 5: -1 is dropped by the negative check, and "x" makes
                // Convert.ToInt32 throw, so the empty catch skips it.
                string[] ss = RunContext.getInstance().user.customer_status_limit.Split(new char[] { ',' });
                if (ss != null)
                {
                    for (int i = 0; i < ss.Length; i++)
                    {
                        try
                        {
                            CustomerStatusDefineInfo csdi = new CustomerStatusDefineInfo();
                            csdi.status_id = Convert.ToInt32(ss[i]);
                            if (csdi.status_id < 0)
                            {
                                continue;
                            }
                            // The display name for each permitted id is looked up in the cache.
                            // Because this list has no placeholder, the combo box starts on the
                            // first permitted status.
                            csdi.status_name = this.cache.getCustomerStatusDefine(csdi.status_id);
                            cssi.Add(csdi);
                        }
                        catch (Exception e)
                        { 
                        }
                    }
                }
            }
            this.comboBoxStatus.DataSource = cssi;
            this.comboBoxStatus.DisplayMember = "status_name";
            this.comboBoxStatus.ValueMember = "status_id";

            // Special-condition filter. Its values are -1 for the placeholder, then 0 through 7,
            // then 10 through 12, with no 8 or 9. The list order only sets the display order; the
            // numbers are what get compared when the selected value is read.
            List<AttributeInfo> at_list = new List<AttributeInfo>();
            AttributeInfo attr0 = new AttributeInfo();
            attr0.val = -1;
            attr0.name = "-特殊条件-";
            at_list.Add(attr0);

            AttributeInfo attr1 = new AttributeInfo();
            attr1.val = 1;
            attr1.name = "有回访";
            at_list.Add(attr1);

            AttributeInfo attr2 = new AttributeInfo();
            attr2.val = 0;
            attr2.name = "无回访";
            at_list.Add(attr2);

            AttributeInfo attr3 = new AttributeInfo();
            attr3.val = 2;
            attr3.name = "有归属人";
            at_list.Add(attr3);

            AttributeInfo attr4 = new AttributeInfo();
            attr4.val = 3;
            attr4.name = "无归属人";
            at_list.Add(attr4);

            AttributeInfo attr5 = new AttributeInfo();
            attr5.val = 4;
            attr5.name = "有通话";
            at_list.Add(attr5);

            AttributeInfo attr6 = new AttributeInfo();
            attr6.val = 5;
            attr6.name = "无通话";
            at_list.Add(attr6);

            AttributeInfo attr7 = new AttributeInfo();
            attr7.val = 6;
            attr7.name = "有微信";
            at_list.Add(attr7);

            AttributeInfo attr8 = new AttributeInfo();
            attr8.val = 7;
            attr8.name = "无微信";
            at_list.Add(attr8);

            AttributeInfo attr10 = new AttributeInfo();
            attr10.val = 10;
            attr10.name = "开通直播室";
            at_list.Add(attr10);

            AttributeInfo attr11 = new AttributeInfo();
            attr11.val = 11;
            attr11.name = "有电话号码";
            at_list.Add(attr11);

            AttributeInfo attr12 = new AttributeInfo();
            attr12.val = 12;
            attr12.name = "无电话号码";
            at_list.Add(attr12);


            this.comboBoxCustomerTalkback.DataSource = at_list;
            this.comboBoxCustomerTalkback.DisplayMember = "name";
            this.comboBoxCustomerTalkback.ValueMember = "val";


            // Sort rules with values 0 to 3 and no placeholder. The call below selects value 1,
            // which is the second entry.
            List<AttributeInfo> attr_list = new List<AttributeInfo>();
            AttributeInfo attr_0 = new AttributeInfo();
            attr_0.val = 0;
            attr_0.name = "创建时间排序";
            attr_list.Add(attr_0);

            AttributeInfo attr_1 = new AttributeInfo();
            attr_1.val = 1;
            attr_1.name = "分配时间排序";
            attr_list.Add(attr_1);

            AttributeInfo attr_2 = new AttributeInfo();
            attr_2.val = 2;
            attr_2.name = "跟进时间排序";
            attr_list.Add(attr_2);

            AttributeInfo attr_3 = new AttributeInfo();
            attr_3.val = 3;
            attr_3.name = "分类修改时间排序";
            attr_list.Add(attr_3);

            this.comboBoxSortRule.DataSource = attr_list;
            this.comboBoxSortRule.DisplayMember = "name";
            this.comboBoxSortRule.ValueMember = "val";

            this.comboBoxSortRule.SelectedValue = 1;

            // One link per entry of prop_list, including the placeholder. The links are laid out
            // in a row at x = 360 + inx * 55, so the third link (inx 2) sits at x = 470 and y =
            // 17.
            int inx = 0;
            foreach (CustomerPropertyInfo cpi_x in prop_list)
            {
                LinkLabel link = new LinkLabel();
                // The link's Name is built from the property id, for example "link_0" for the
                // placeholder. Tag stores the same id as an int for the shared
                // linkLabelKindA_LinkClicked handler.
                link.Name = "link_" + cpi_x.property_id.ToString();
                link.Tag = cpi_x.property_id;
                link.Text = cpi_x.property_name;
                link.Location = new System.Drawing.Point(360+ inx* 55, 17);
                link.AutoSize = true;
                link.Size = new System.Drawing.Size(60, 12);
                link.Visible = true;
                link.TabStop = true;
                link.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelKindA_LinkClicked);
                // Links are added to panel1 without removing any added by an earlier call of this
                // method.
                panel1.Controls.Add(link);
                inx++;
            }

            // Child property and child source filters both use 0 as their placeholder id and are
            // otherwise filled from the cache.
            List<CustomerChildPropertyInfo> lcpi = new List<CustomerChildPropertyInfo>();
            CustomerChildPropertyInfo cpi0 = new CustomerChildPropertyInfo();
            cpi0.name = "-子分类-";
            cpi0.child_id = 0;
            lcpi.Add(cpi0);
            lcpi.AddRange(this.cache.all_child_property_list);
            this.comboBoxChildProperty.DataSource = lcpi;
            this.comboBoxChildProperty.DisplayMember = "name";
            this.comboBoxChildProperty.ValueMember = "child_id";



            List<CustomerChildSourceInfo> lccpi = new List<CustomerChildSourceInfo>();
            CustomerChildSourceInfo cccpi0 = new CustomerChildSourceInfo();
            cccpi0.source_name = "-子来源-";
            cccpi0.child_id = 0;
            lccpi.Add(cccpi0);
            lccpi.AddRange(this.cache.child_source_list);
            this.comboBoxChildSource.DataSource = lccpi;
            this.comboBoxChildSource.DisplayMember = "source_name";
            this.comboBoxChildSource.ValueMember = "child_id";


            // The VIP filter uses -1 as its placeholder id, unlike the 0 used by the category and
            // source lists.
            List<CustomerVipInfo> lvip = new List<CustomerVipInfo>();
            CustomerVipInfo cvi0 = new CustomerVipInfo();
            cvi0.id = -1;
            cvi0.vip_name = "-合作用户-";
            lvip.Add(cvi0);
            lvip.AddRange(this.cache.customer_vip_list);
            this.comboBoxVIP.DataSource = lvip;
            this.comboBoxVIP.DisplayMember = "vip_name";
            this.comboBoxVIP.ValueMember = "id";

            // Contact-type filter: -1 is the placeholder and 1 to 5 are the fixed types. One acii0
            // variable is reused, with a new object assigned before each Add.
            List<AttributeInfo> lai = new List<AttributeInfo>();
            AttributeInfo acii0 = new AttributeInfo();
            acii0.val = -1;
            acii0.name = "-客户类型-";
            lai.Add(acii0);

            acii0 = new AttributeInfo();
            acii0.val = 1;
            acii0.name = "微信好友";
            lai.Add(acii0);

            acii0 = new AttributeInfo();
            acii0.val = 2;
            acii0.name = "微信群";
            lai.Add(acii0);

            acii0 = new AttributeInfo();
            acii0.val = 3;
            acii0.name = "公众号";
            lai.Add(acii0);

            acii0 = new AttributeInfo();
            acii0.val = 4;
            acii0.name = "系统用户";
            lai.Add(acii0);

            acii0 = new AttributeInfo();
            acii0.val = 5;
            acii0.name = "电话客户";
            lai.Add(acii0);

            this.comboBoxRcontactType.DataSource = lai;
            this.comboBoxRcontactType.DisplayMember = "name";
            this.comboBoxRcontactType.ValueMember = "val";

            // Selects the -1 placeholder; any exception thrown by the assignment is swallowed.
            try
            {
                this.comboBoxRcontactType.SelectedValue = -1;
            }
            catch (Exception e)
            { 
            }


            // Search-type choices have no placeholder, so key 1 (the first entry) is selected by
            // default.
            List<KVItem> item = new List<KVItem>();
            KVItem fp = new KVItem();
            fp.key = 1;
            fp.value = "分配";
            item.Add(fp);

            fp = new KVItem();
            fp.key = 2;
            fp.value = "创建";
            item.Add(fp);

            fp = new KVItem();
            fp.key = 3;
            fp.value = "服务未到期";
            item.Add(fp);

            fp = new KVItem();
            fp.key = 4;
            fp.value = "服务到期";
            item.Add(fp);


            this.comboBoxSearchType.DataSource = item;
            this.comboBoxSearchType.ValueMember = "key";
            this.comboBoxSearchType.DisplayMember = "value";

            // Field selector for the keyword search: -1 is the placeholder, followed by keys 1 to
            // 6.
            List<KVItem> item_s = new List<KVItem>();
            fp = new KVItem();
            fp.key = -1;
            fp.value = "-全部-";
            item_s.Add(fp);

            fp = new KVItem();
            fp.key = 1;
            fp.value = "客户姓名";
            item_s.Add(fp);

            fp = new KVItem();
            fp.key = 2;
            fp.value = "微信昵称";
            item_s.Add(fp);

            fp = new KVItem();
            fp.key = 3;
            fp.value = "微信备注";
            item_s.Add(fp);

            fp = new KVItem();
            fp.key = 4;
            fp.value = "微信号";
            item_s.Add(fp);

            fp = new KVItem();
            fp.key = 5;
            fp.value = "客户编号";
            item_s.Add(fp);

            fp = new KVItem();
            fp.key = 6;
            fp.value = "客户电话";
            item_s.Add(fp);


            this.comboBox_key.DataSource = item_s;
            this.comboBox_key.ValueMember = "key";
            this.comboBox_key.DisplayMember = "value";

            // Repaints the panel that now holds the new links, then repaints the whole form.
            this.panel1.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// Fills the display-only fields of the given customer from its ids and flags. It also
        /// overwrites fields such as telephone, addr, email, qq and weixin with masked or reduced
        /// values, so the record is changed in place.
        /// </summary>
        private void supply(CustomerInfo customer)
        {
            customer.vip_name = cache.getVipName(customer.vip_id);
            // has_join is mapped to a label for 1, a label for 0, and a third label for any other
            // value.
            if (customer.has_join == 1)
            {
                customer.has_join_name = "有";
            }
            else if (customer.has_join == 0)
            {
                customer.has_join_name = "没";
            }
            else
            {
                customer.has_join_name = "默认";
            }
            customer.join_version_name = cache.getJoinVersionName(customer.join_version_id);
            // Any of these four date strings that begins with "1970" is blanked. StartsWith is
            // called directly on each one, so a null value in any of them throws.
            if (customer.join_version_time.StartsWith("1970"))
            {
                customer.join_version_time = "";
            }

            if (customer.vip_exten_date.StartsWith("1970"))
            {
                customer.vip_exten_date = "";
            }

            if (customer.vip_over_date.StartsWith("1970"))
            {
                customer.vip_over_date = "";
            }

            if (customer.vip_start_date.StartsWith("1970"))
            {
                customer.vip_start_date = "";
            }

            // A status of -1 skips the lookup and leaves status_name as it was.
            if (customer.status != -1)
            {
                customer.status_name = cache.getCustomerStatusDefine(customer.status);
            }
            customer.customer_property = cache.getCustomerProperty(customer.property_id);
            // Without the list-wide telephone privilege, the number is kept only when
            // has_view_neay_30_days_tele is true and Tools.diff_now_days(reg_date) is at most 30.
            // For example, a value of 10 keeps the number and 45 masks it. Users who have the
            // privilege skip this check.
            if (!RunContext.getInstance().has_list_view_telephone_priv)
            {
                if (!has_view_neay_30_days_tele || Tools.diff_now_days(customer.reg_date) > 30)
                {
                    customer.telephone = Tools.encodeTel(customer.telephone);
                }
            }

            // Without the address privilege, the full address is replaced by just the province
            // name from CityCache.
            if (!has_priv_view_addr)
            {
                customer.addr = CityCache.getInstance().getProvinceName(customer.province_id);
            }

            customer.source_name = cache.getCustomerSource(customer.source_id);
            // The child property name is appended in parentheses to the category name set above,
            // for example "A(B)". This step has to run after customer_property is assigned.
            if (customer.ad_tel_id > 0)
            {
                customer.ad_tel_name = cache.getChildPropertyName(customer.ad_tel_id);
                customer.customer_property = customer.customer_property + "(" + customer.ad_tel_name + ")";
            }
            customer.platform_id_str = cache.getPlatFormName(customer.platform_id);
            // Email, QQ and WeChat are each masked with Tools.encodeTel unless cache.hasPrivi
            // reports the matching privilege code (2019, 2020 or 2021).
            if (!cache.hasPrivi(2019))
            {
                customer.email = Tools.encodeTel(customer.email);
            }
            if (!cache.hasPrivi(2020))
            {
                customer.qq = Tools.encodeTel(customer.qq);
            }
            if (!cache.hasPrivi(2021))
            {
                customer.weixin = Tools.encodeTel(customer.weixin);
            }
            // As with the property category, the child source name is appended in parentheses to
            // source_name, which must already be set by the earlier lookup.
            if (customer.child_source_id > 0)
            {
                customer.source_name = customer.source_name + "(" + cache.getChildSourceName(customer.child_source_id) + ")";
            }

            // is_weixin and is_weixin_agree each map 1 and 0 to labels, and any other value to an
            // empty string.
            if (customer.is_weixin == 1)
            {
                customer.is_weixin_s = "有微信";
            }
            else if (customer.is_weixin == 0)
            {
                customer.is_weixin_s = "无微信";
            }
            else {
                customer.is_weixin_s = "";
            }

            if (customer.is_weixin_agree == 1)
            {
                customer.is_weixin_agree_s = "微信已通过";
            }
            else if (customer.is_weixin_agree == 0)
            {
                customer.is_weixin_agree_s = "微信未通过";
            }
            else
            { 
                customer.is_weixin_agree_s = "";
            }

            // Types 1 to 4 get their own label. Type 5 and every value outside 1 to 5 fall through
            // to the same label.
            switch (customer.rcontact_type)
            {
                case 1:
                    customer.rcontact_type_name = "微信好友";
                    break;
                case 2:
                    customer.rcontact_type_name = "微信群";
                    break;
                case 3:
                    customer.rcontact_type_name = "公众号";
                    break;
                case 4:
                    customer.rcontact_type_name = "系统用户";
                    break;
                case 5:
                    customer.rcontact_type_name = "其他";
                    break;
                default:
                    customer.rcontact_type_name = "其他";
                    break;
            }

            // When the config flag is on, this masking depends only on the customer's category
            // through showTelEncrypt and ignores the privilege checks above. It can therefore be
            // applied to a number that was already masked.
            if (Config.IS_CLASSIFY_ENCRYPT)
            {
                customer.telephone = this.cache.showTelEncrypt(customer.property_id) ? Tools.encodeTel(customer.telephone) : customer.telephone;
            }

            // The owner's WeChat nickname comes from the CommonDataCache singleton, while the
            // owner's WeChat number comes from the form's own cache; both are keyed by owner_uin.
            customer.owner_weixin_nickname = CommonDataCache.getInstance().getWeixinNickName(customer.owner_uin);
            customer.owner_weixin_number = cache.getWeixinNumber(customer.owner_uin);

            // first_user_id is turned into that user's real name through the cache.
            customer.first_user_name = cache.getUserRealName(customer.first_user_id);
        }
    }
}
