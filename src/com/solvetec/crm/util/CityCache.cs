using System;
using System.Collections.Generic;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 省份和城市的缓存，第一次getInstance时从province_info和城市表读入
    /// </summary>
    public class CityCache
    {
        private static CityCache inst;

        private List<ProvinceInfoInfo> _province_list = new List<ProvinceInfoInfo>();
        private List<CityInfoInfo> _city_list = new List<CityInfoInfo>();

        public static CityCache getInstance()
        {
            if (inst == null)
            {
                inst = new CityCache();
            }
            return inst;
        }

        private CityCache()
        {
            ProvinceInfoDB province_db = new ProvinceInfoDB();
            province_db.getAllRecord(this._province_list);

            CityInfoDB city_db = new CityInfoDB();
            city_db.getAllRecord(this._city_list);
        }

        #region 省份

        /// <summary>
        /// 返回所有省份的一个新列表，调用者可以往里面加项
        /// </summary>
        public List<ProvinceInfoInfo> getProvinceList()
        {
            return new List<ProvinceInfoInfo>(this._province_list);
        }

        /// <summary>
        /// 找不到时返回null
        /// </summary>
        public ProvinceInfoInfo getProvinceInfo(int province_id)
        {
            foreach (ProvinceInfoInfo info in this._province_list)
            {
                if (info.province_id == province_id)
                {
                    return info;
                }
            }
            return null;
        }

        public string getProvinceName(int province_id)
        {
            ProvinceInfoInfo info = this.getProvinceInfo(province_id);
            if (info == null)
            {
                return "";
            }
            return info.province_name;
        }

        #endregion

        #region 城市

        /// <summary>
        /// 找不到时返回null
        /// </summary>
        public CityInfoInfo getCityInfo(int city_id)
        {
            foreach (CityInfoInfo info in this._city_list)
            {
                if (info.city_id == city_id)
                {
                    return info;
                }
            }
            return null;
        }

        public string getCityName(int city_id)
        {
            CityInfoInfo info = this.getCityInfo(city_id);
            if (info == null)
            {
                return "";
            }
            return info.city_name;
        }

        /// <summary>
        /// 返回省份下所有城市的一个新列表，调用者可以往里面加项
        /// </summary>
        public List<CityInfoInfo> getCityListByProvince(int province_id)
        {
            List<CityInfoInfo> list = new List<CityInfoInfo>();
            foreach (CityInfoInfo info in this._city_list)
            {
                if (info.province_id == province_id)
                {
                    list.Add(info);
                }
            }
            return list;
        }

        /// <summary>
        /// 从地址中识别城市：地址中含有城市名（可以不带“市”“县”“区”等后缀）时，
        /// 把城市和省份填入city；只识别出省份时只填province_id。名称长的优先。
        /// </summary>
        public void discernCity(string addr, CityInfoInfo city)
        {
            if (Tools.isNull(addr))
            {
                return;
            }

            CityInfoInfo found = null;
            int found_len = 0;
            foreach (CityInfoInfo info in this._city_list)
            {
                int len = matchName(addr, info.city_name);
                if (len > found_len)
                {
                    found = info;
                    found_len = len;
                }
            }
            if (found != null)
            {
                city.city_id = found.city_id;
                city.province_id = found.province_id;
                city.city_name = found.city_name;
                return;
            }

            ProvinceInfoInfo found_province = null;
            found_len = 0;
            foreach (ProvinceInfoInfo info in this._province_list)
            {
                int len = matchName(addr, info.province_name);
                if (len > found_len)
                {
                    found_province = info;
                    found_len = len;
                }
            }
            if (found_province != null)
            {
                city.province_id = found_province.province_id;
            }
        }

        /// <summary>
        /// 地址中含有名称（或去掉行政区后缀的名称，至少两个字）时返回匹配的长度，否则返回0
        /// </summary>
        private int matchName(string addr, string name)
        {
            if (Tools.isNull(name))
            {
                return 0;
            }
            name = name.Trim();
            if (addr.IndexOf(name) != -1)
            {
                return name.Length;
            }
            string[] suffix_list = new string[] { "特别行政区", "维吾尔自治区", "壮族自治区", "回族自治区", "自治区", "自治州", "地区", "省", "市", "县", "区", "盟" };
            foreach (string suffix in suffix_list)
            {
                if (name.EndsWith(suffix) && name.Length - suffix.Length >= 2)
                {
                    string short_name = name.Substring(0, name.Length - suffix.Length);
                    if (addr.IndexOf(short_name) != -1)
                    {
                        return short_name.Length;
                    }
                    break;
                }
            }
            return 0;
        }

        #endregion
    }
}
