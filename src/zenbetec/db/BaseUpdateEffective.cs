/*
 * Brings the stored contacts' is_effective flag and type in line with the contacts held in memory
 * for one account, and collects rows that need province and city filled in. update() loads every
 * stored contact of the uin keyed by id, indexes the in-memory contacts by id, then walks the
 * stored rows. Rows absent from memory that are still effective are set to 0, rows present in
 * memory take memory's is_effective value, and rows whose types differ are grouped by the
 * in-memory type. The id lists are written with one call per flag value and one per type, and the
 * return codes are OR-ed, so any nonzero part makes the result nonzero.
 */
using System;
using System.Collections.Generic;
using com.solvetec.crm.db;
using ChatCore.db;
using logutils;
using com.solvetec.crm.objs;

namespace zenbetec.db
{
    class BaseUpdateEffective
    {
        public BaseUpdateEffective()
        {
        }

        public int update(string uin, Dictionary<string, WXUser> dicMemory)
        {
            Dictionary<int, WXUser> dicInDB = new Dictionary<int, WXUser>();
            if (getOrgUserInDB(uin, dicInDB) != 0)
            {
                return -1;
            }
            Dictionary<int, WXUser> dicCompare = new Dictionary<int, WXUser>();
            List<WXUser> lstCity = new List<WXUser>();
            foreach (KeyValuePair<string, WXUser> p in dicMemory)
            {
                // Any in-memory contact without a positive id aborts the whole update with -1
                // before anything is written, so every contact must already be saved.
                if (p.Value.id <= 0)
                {
                    return -1;
                }
                // Two in-memory contacts sharing an id are only logged, and the later one replaces
                // the earlier one.
                if (dicCompare.ContainsKey(p.Value.id))
                {
                    AppLog.log("MAY BE RROR IN DB");
                }
                dicCompare[p.Value.id] = p.Value;
            }

            List<int> lstEffect1 = new List<int>();
            List<int> lstEffect0 = new List<int>();
            Dictionary<int, List<int>> dTypes = new Dictionary<int, List<int>>();
            foreach (KeyValuePair<int, WXUser> p in dicInDB)
            {
                WXUser uDBUser = p.Value;
                // Stored rows with non-blank Province text but no province_id are collected for
                // updateProvinceAndCity, whether or not they are still in memory.
                if (p.Value.province_id <= 0 &&
                    p.Value.Province != null && !p.Value.Province.Trim().Equals(""))
                {
                    lstCity.Add(p.Value);
                }
                if (!dicCompare.ContainsKey(p.Key))
                {
                    if (uDBUser.is_effective == 1)
                    {
                        lstEffect0.Add(uDBUser.id);
                    }
                    continue;
                }
                WXUser u = dicCompare[p.Key];
                if (u.types != p.Value.types)
                {
                    addDiffRcontactTypes(u, dTypes);
                }
                if (u.is_effective == uDBUser.is_effective)
                {
                    continue;
                }
                if (u.is_effective == 0)
                {
                    lstEffect0.Add(uDBUser.id);
                }
                else
                {
                    lstEffect1.Add(uDBUser.id);
                }
            }
            AppLog.log("uin=" + uin + ",dbcount=" + dicInDB.Count + ",memcount=" + dicMemory.Count
                        + ",eff-0=" + lstEffect0.Count + ",eff-1=" + lstEffect1.Count);
            int iRet = 0;
            if (lstEffect1.Count > 0)
            {
                iRet = DBObjTransfer.updateEffective(lstEffect1, 1);
            }
            if (lstEffect0.Count > 0)
            {
                iRet = DBObjTransfer.updateEffective(lstEffect0, 0) | iRet;
            }
            if (lstCity.Count > 0)
            {
                DBObjTransfer.updateProvinceAndCity(lstCity);
            }
            iRet |= updateDiffRcontactTypes(dTypes);
            return iRet;
        }

        /// <summary>
        /// Fills dic by id from getAllContactByOwnerUin and passes a nonzero code through
        /// unchanged; with duplicate ids the last row wins.
        /// </summary>
        private int getOrgUserInDB(String strUin, Dictionary<int, WXUser> dic)
        {
            List<WXUser> l = new List<WXUser>();
            int iRet = DBObjTransfer.getAllContactByOwnerUin(strUin, l);
            if (iRet != 0)
            {
                return iRet;
            }
            foreach (WXUser w in l)
            {
                dic[w.id] = w;
            }
            return 0;
        }

        /// <summary>
        /// Adds u.id to the list for u.types, creating the list the first time that type is seen.
        /// </summary>
        private void addDiffRcontactTypes(WXUser u, Dictionary<int, List<int>> dic)
        {
            if (u == null)
            {
                return;
            }
            if (!dic.ContainsKey(u.types))
            {
                List<int> ids = new List<int>();
                ids.Add(u.id);
                dic.Add(u.types, ids);
            }
            else
            {
                List<int> ids = dic[u.types];
                ids.Add(u.id);
            }
        }

        /// <summary>
        /// Makes one updateRcontactType call per type with all its ids; an empty map returns 0
        /// without any call.
        /// </summary>
        private int updateDiffRcontactTypes(Dictionary<int, List<int>> dic)
        {
            if (dic.Count == 0)
            {
                return 0;
            }
            int iRet = 0;
            foreach (KeyValuePair<int, List<int>> pair in dic)
            {
                iRet |= DBObjTransfer.updateRcontactType(pair.Value, pair.Key);
            }
            return iRet;
        }

        public int printEffective(string uin, Dictionary<string, WXUser> dicMemory)
        {
            return 0;
        }

    }

}
