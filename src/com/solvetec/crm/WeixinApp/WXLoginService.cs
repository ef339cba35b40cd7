/*
 * Drives a QR-code login against a remote login service and keeps the session values it returns.
 * GetQRCode gets a session id, stores it and downloads the QR image for that id. LoginCheck is
 * then polled with the id: it returns an image for a 201 reply, the quoted text for a 200 reply,
 * and null otherwise. GetSidUid fetches a given redirect address and parses the pass ticket, skey,
 * uin and sid from the reply into fields that the properties expose. Every request goes through
 * the inherited getb, and a null result from it ends each step with null or -1.
 */
using System;
using System.Collections;
using System.Net;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using com.solvetec.crm.utils;
using System.Drawing;
using com.solvetec.crm.WeixinApp;

namespace com.solvetec.crm.WeixinApp
{
    public class WXLoginService : CommonHttpClient
    {

        /// <summary>
        /// LoginCheck compares the reply length against this prefix. A 201 reply no longer than
        /// this prefix is treated as carrying no data, and NULL_HDR_IMG is decoded instead.
        /// </summary>
        private static String NO_HDR_IMG_RET  = "window.code=201;data:img/jpg;base64,";
        /// <summary>
        /// LoginCheck falls back to this base64 payload when a 201 reply carries nothing after its
        /// prefix. It must stay valid base64, or Convert.FromBase64String throws.
        /// </summary>
        private static String NULL_HDR_IMG = "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAAgGBgcGBQgHBwcJCQgKDBQNDAsLDBkSEw8UHRofHh0aHBwgJC4nICIsIxwcKDcpLDAxNDQ0Hyc5PTgyPC4zNDL/2wBDAQkJCQwLDBgNDRgyIRwhMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjL/wAARCAC0ALQDASIAAhEBAxEB/8QAHwAAAQUBAQEBAQEAAAAAAAAAAAECAwQFBgcICQoL/8QAtRAAAgEDAwIEAwUFBAQAAAF9AQIDAAQRBRIhMUEGE1FhByJxFDKBkaEII0KxwRVS0fAkM2JyggkKFhcYGRolJicoKSo0NTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4eXqDhIWGh4iJipKTlJWWl5iZmqKjpKWmp6ipqrKztLW2t7i5usLDxMXGx8jJytLT1NXW19jZ2uHi4+Tl5ufo6erx8vP09fb3+Pn6/8QAHwEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoL/8QAtREAAgECBAQDBAcFBAQAAQJ3AAECAxEEBSExBhJBUQdhcRMiMoEIFEKRobHBCSMzUvAVYnLRChYkNOEl8RcYGRomJygpKjU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6goOEhYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4uPk5ebn6Onq8vP09fb3+Pn6/9oADAMBAAIRAxEAPwDySKykeSSHarzYyp38Zz+tWPs8kDs91cL9oAx8zbioqOeWGAwfZ5GZowSzAbCxPoepFU0P2icyuyKznCrt4rFFOw24kkldjkNz1x1pEDzNGskjmOPhVHb6URg5dcqMHp60IxikOE3Z6c1QhLlJEKhxtdSWwTkjPrio2G4qzqyjGfr9KkYkRbAW5O4gjjNX7eDTpot8l1JBIg5VlyPwpgZQC7uASg6jpUtrve42RxBkY/cbOP6VYaKDLBJA3PXGM1c06yzOXzuMY3baG9BpXFvtouHjEYRVAwqjAFV4I4ri6SGWRY1J5Zu1br6Ve3W6W3tWkz1IWrdr8OfEOoNkWjRqVzuI6n0rOKbG1ZnN3+g/ZRvFzEUPTLY/lWPsCHg5/lXqFt8G9dndRIUXPUsfu101r8DIyVe7vizY5CitFfqJnhYQsueBToD+8CgHmvbNR+B7FwbO5AUnkNxiuY1D4V65pm8pAsqjO0oaYrHDruZQWcYQYAP9KbdKDA2WIHXA9a6iTwRqsQj328m5uuB0qrfeGNRtIJWlgO1F5JFCCxyCExuPc4q/L8yIwjCr03dcmqksRQ4I59KsquYFYsODjbQIpTpm4bkZb5qdBC81yI4h83YmrsEMUkxVkOduc5rRs7NIHZlyWPAz2FO4FS1sJIJSzMCCOcetXzbNKhVRgnocVcjgJ57U+SVIRtTlqQGeujtgbphn6UUS38SOVkmAb0zRQMS6054NLjmcq8hdkdV/gxVG1s572dIoGXeScjHTFXdPu4I3uIrtm2Mp27s/e/xpLee3S4WKNWim4QpyfMz6+lZa7DvcW1sVexu9yqzK4G9jyD6CqE5jguFAVvKBBIbr711ESLp1pcRMdjM5cEjI+lc5dSpfXJkAIYEDpx+VKLbYi+LSxuWDR8KTyfTFTW3hmXVdTFrp8bnPVuoFdF4R8C3OqXCyhwIdwOCOq9/x617ro3hfTtIANvAqtjGcVokB5XoPwVnmZZNQmCIMfKOpr0jTPhz4f0xRttFdu7PyTXWjCrgCjOe1MdylFpllbIEhtYlA6YUVbSNAOFAHoBSU7PFAhr4GMCm5wKV/WonfC0AVb7VLezkjjmkCmQ4FVptSgmPlowI7muP8Z3iJdxSk58vknNYMHie2efbDL84HA9axnKSehpGKseitc27dUX2yKoXllZahF5UyptPbFYCaqJY9643Drk1WbWX877wA9KFJoLDdT+G2mTo80UYDnkADvXmms+CbvSY5nMTSID8mBXtVjrsRiBkcY6cHpWgWsNRTDKrZHfmtIzTIasfM9pEwdkZcMOORzWtHCsS73IAHWvTfEvw/W8mFzp+yJ05GB1NeaeINN1CxdopIyG6KBVk2KlxqCbiiOEHf1rKe4mu5DFa/Kv8AFIe1CacvLXUhZ/7i1JkKgSNdiDsKAsIttZRrteMzN3c96KZRQBFgnJQnI9elRRu0N+s/mNuDZ3ryc/j3qGW4kOFXCKP4QKhLswwT+lJK4HQRS3GqzvFNdeXJ1WP+9XaeCvh/cazcusiqsKYzIRxXm+nxTXV/CkW4yMwA2nmvrLwrpv8AZPh+0tiuJmQNIc8k0rWGi5o+iWuj2iwW69BjNbCimIOKeOlMBc9qcKZmnZoAGApuaGNRlqQDmNUpmJBz0qdn9TVeX5sgVSA4fxPZfaUkyoAYYJAya8dmhbTPEEWWIjduS2SP8K+g7633owJAU15Z410SLymn8xzJGNy5JwPw6UmtBpifamt7x1QbI2AKg9GGKrS3GJRgepAz6dar6hdFoNOlz8pg2h+/FZDzSRliSzKAME9qysrF31OikvvLQuuWIGeO4/xqfT9X8h1mWYhM/MhBrlVucR85Zk+9g9RVhXDlfsw3ZXJRj1x1H1xQog2ep6X4ohnxG2COxB4rXudL0zXIds9ujg8ZxzXjVpcmKUM+Vy21JR1BHQEV6D4d1WQxr5pII6FT1qldEsqap8KLJ3aS1meLP8PUVxOrfD7U7TebeEyKvQsQM17Ympow+/u9j1qpeXkUoKtHzjuK0TEfMl3p+pQ3LRyQMGXghTxRXqur6fA2pSH7LHz7UVV0I8ivrxL26kuBAkG85KRjCj6elVO9W7ua1lupGRCiFsjAxUumab/aeoQ2tu53SsByOlJCO++EPhc6pr6386ZtbYbiSOCfSvou3+cs/bsK5vwl4di8K+GUt1OZHGXbFdPbjEC5HWovqV0JA3GKcOCfSmA80uaBDvc0hcUxmxUEkmDQBYMg9agkkA5NV2uB681CZgQSf1pgTGbJz+VQyT7RzUJkPaoJHY9DTAdLPvGAtcx4ht/NsZuByh7VvFtvWqt3slhZdo6UMDx++t3Tw1aT5I8uVkCnris37R5tuAB3wTXSaxGB4emTcC0dw3H1rkYmXYUBzx0rFGrQk0nlruGRnjAFSxTDaCueG4GelQErM2MdOOvem4YA4PQ4qhGk9yXnZQSS3GD0fv8AnW7pupvC6sGYhwCAf89a5XzlDBHBHHyn+6asx3/JRuccg+lMlno0OrF1HzBsDlW4Iqwuqk4/iwPWuCGqeXsPPYGrA1QxzvMjfuzg4o1A7g6pbMcyJh+9FcBda4WnJVCwx1xRT1Fc4T7TOf4gD7KK9e+Dfh1L25m1S6AcQ/KgI4zXlcbwu/MKg/Svpf4fWMeneErJEjVGlXzCFHrTbGdHffO0UK9M1cZSkYAHQVnFw2qxrk7QM4rTlkAAqUJlNpSppRMPx96SYgiqDzbG65piLskg9apTz9QDzUMlzx7UkOJWyaAFCu/riniIknkj3NW1C7c44FUri6WKTGck9vSmBMtqH5JxTnslK4X+dCSrgYbP1NTC4HQ4FMRnTWbKOMYrG1DMUbMB098V0skikbgaxNVjZ7eRkCn5aAPKL1vM0nUS+cmfIPpXEb2jLFTyP1rrruUpp1+JDyJ8VxIJMxz3NZRRq9i5A0m8E9+aeZDsaQKOeoNQq42A5IweAabJKu35D1PNVYQ1pmc59PfpTfOJcsD96oyR8oHB7+lMHDfKfunNUSy59oZkYZ57c1ILwtHuyP8Aaqg2FyQRk+lQTykRbVOM8mnYC7N4hkjlKxQqUHQ+tFYHNFOwjet5SZFWIbcnnua+p/D0Zi0KwB7Qr/KvlGB9jKR6g19SeGb1bnwrp0ynrCBUMZfidF1J5pGwqLiqmreI7eEEQsHI64NYGuarsvlgjYBZDh/pXFeML7UllNrp9nHFFt/1h5Y+4qYvUprQ9I0/xAt9bl+hBx16VZ8/zDya8s+HkGry6hLbTbmhZdxJ7GvXbfS2VQuM1aRDKTLkECnwv5Tc9K1P7NOOmTUp0sLEdw5xRYRmTXypHweK5i81ZUvSytlvQ1Y8RrcWkLmJWIFeWyx6nfao0cUjoMZLZ4+lMpHpkOpv5hbzC7devSr66w6qflLfjXluoC907Smj/ehxysqNnn3rnk8Ta4CuyWXcv8R/rTsDR7eNYRmIcKv04qG6vVe0kwwYbTgZrzjSdT1vUYwLqJTngSYxXQW1lNDZyBnYseeTQScRq84Gn3MS9WmLNmuQVj5ma63VQRY3CkAMHzmuMVyGyalFsuibHDdD1pu7DZBquXOKTecqfSnYROxHXPNNHpUe4lsY96kx6dTQFxHZVQse3ArPlnL8AcVPcMG4Paq2F9qokkQwbRuznvRVdtu6igDTRvwr174a+LVSzXSLqTDKf3WT1HpXj/G761atbmS1nSaNirowIIqGij13xF551R3HAXOa09MaLXrBZMAtF8jgeoqk2pW+r6PFdAgySIAxA/i71rfCyGOeS+jwGWObLMe9ZfaL+yd34c8PQ6bZK+wB3GTW+qJ2xWB4h8SW2kKitKgc/wAOefyrkbj4jeUmFXLE9M4rUg9OzGDwRmmuVIwa8103xrJPcYYgKTwCa7OC/E0YfcMHpzQA3UbJJozxkHrXAX+h/YrkyxJ8jn06V6KJw3Q1RvrdJU3Ac4oEefNaxzRlHXI6YNVo/D9kW4t1z6gV0clmscu7bjnkVYSAFdypzV2E2YsWmKihQoVR3AqeW2CwFV5461pupPHSqs4UIeOaZNzyfXIGia7iOSG5FcCeHOa9W8U2haVnQDJ9q8zvbcw3TDGAeahbmnQrA5FKFyaBxWhp2l3F+/7pSE7sRTEVo0JbaoyT0pLmRrfjb83f2rsbXQYrOLcwy3Usa5fW4I2nYqwbHbNAGG87OcsKbvX0NSG3OaaYSKYiI4z3op/ln+6aKANNsZLZ5z0pVOWxnFPQ4PEYY1ZiSV5FxBFz/eFSUie01K8tY/KgmdYyeVBr2/4LRmLw9qWpS875T19hzXkENm7sM28DZ7KxBr6C8E6SmieCI4WTb5iNI65yeR0qbIDwHV/F19e6xf3M0u8zyNwecLngD04FV28SyTW6wERjHRtoz+dZuvWYtNRlZHRopXYqqnlfmPBrKZJSBIFJXOAR61YjpLHXLqyuRmUkD0Oa9m8FauNTtRI7MTjHPSvD9G0i51K6iiA27vWve/DdimmWEVuxXcBzgYpMDqoolUEqTyc8moppCpO77pqETr5m1SSwHSo5bjLeW/3h2oBkFwBuBGD70ZGzjFNl65AqJ2CjnvVohjZjwDWfITnqcVYlfd0NVJGCqetAGXfwJOGDD9K5DUfDa3bsQv0OK7KXljUYTOeKhotM4KDwQgmDSMSo5xXRxWcVnAsUSBQK15MKOlZ87daQXM+cAgg9+OtcTr2nLGxkQsRn5vauzuM7WrktUR28xxKowRlD1amS3Y5jykyQWIx2IpTbjGRJn8KuXMiyAI0e2Qd8VF9mZW2sCD6Uyk7lcW5x95aKvrZBlB5596KB2FNztO2NFUfnU6TOhDSyFT1Cr1/+tWfvKPlevTNWLaEzyqGOFJ5J70ugHTaM19dXCJb+ZsY4YoOg+pr6JjkWHQ4VVjhYgvX2r5p/taRporWz3RWyMMqv3n+pr3ePUY59EgK94hkA9OKkDwbxdpxg166KHKlywArFtoJDICMhQa73xMiz3bkqN5bt29qwIoY9gCbfM6Fe5FUB03hGBVniLEhwcivR/tcsTqqxguBkZrzDQLjyriMkfLux+FenW9yJUUtHvBGM0gNCG6lZFkWLlvve1K/mtKz4Ujse9VhLcCNVUKq5xUZDKzB5QCecHtTAstJwN7bSexqvLuxnIK+xpsabpFDtyPU9adPJHHkbcVVyLFV5NgyeKru25SxP0FQ3M3mfdOR3INNMuFAHH1pNhYjLFmpThVyTSeYBmonkzwKm5RHKc1RnPGP1qzI2B1qm2SfamhMo3AyCOTXM6zE6wuckKe+cV1zx5GT1rLv7ITQMjDIYVViXqcS9usp2rM8syjOMdquQst0nlS5LAcyKPun0qG7s101N4kkEpPy+lRaX805aWby4gdxOe/apFezFn0+7STb5bSDHDL0IorpLa8tZYFZ5SrdCMUUy+Y4thskJbPB6CrQZ44Wkb78i4XH8K+1d0ngbS7o+YdQkjG0Ow2jAJPA+mKdL4AhfUZ4bfVN8aFArGPqT2/CudV4m/spI4WKbyEwpxI3f0Fd/4Z8XRJp66bcsE2D5Hz2qpe/D0oEkh1SCQvIUIKkbcd6h/wCFfalBGJRNbSKyFwu/BKg/1p+2i+ovZyNKe2gu7gbJ1bJPTqTWVceHJ4Jd8Uhy3f8Awq1F4R8Q2jiVbcN5OwhVkByT0FdDDFfXFtm8sZYWBK7h0OOtJVF3E4M5hY57cosqMMfxDoa6/SNWOAhfCgbQDTWtMqEcce9QNpqo4MfynOcitOZE8rOmF9L5aqpBxwaA7TqRI2dvKnuKwlkuou4INTQz3RYNkDnke1HOgaZtLcCOPDnp61mXl210SkfGO/rSSws5+Zs/jTVRIhkkcU73FYI12x5PYc1We5G44NOuJzKNi8D1qssJzQxk4ct9DSnOMCnxx4qTZzimkJsqFN3UUnlYq8IhUbJmrSIZRZKrSRggitF09KrSLimIwrvTobpTHKgIPTPasiz0CGHVCZBlV6L2rqXTmk+zCfHZx0NKwyrPo8NzJ5vyrkdNtFWY7xY12Sg71ODRRoBXdJk0+aMFi8wGB3A5Ip0clyJ4HSTZF8u/HUsKuRuDqUchDGNrfhccZxxWcZEXT7chyGE5ySK8Y9Mka7uraF/KO6QSFlDdMGpVvLiNd0khkKW5XPqSe1Q3aj7ZfMZOkQ2jHAp8UPz2iq+VMJYn+8eKLDHxapdxQh3dzJJOmFz0VauQ6xeXLSn7oiVgVB9TWWiP/Z9zIcGYS7IgOT1rQulitdPvMkBl2qFTlicUxFi41tzeQ28a7sYLHHHAqe3u0naE7fvk9O3PFZEUTM9ufLIM0RdiTjAFaWkRh/s8pbAyVAq4XvYiS0uaM8e3nFUpZJeinHvW1cxZXis14TuHHFdSiznuUl89vvOc1KqP3JPrVkxUu3B6VsokORBsFSogHanBRUgGBzVIlsQL+FTJFxmkRDu5qyq4pksgZfaojHjmrbLxTGXAqkSUWXk1XmXtVyQYquwzxTAosnGaYDsbNW3TiqcvB96GNDZY4ZZC7IMnrRTo4hKm7j0orMdiWRQsUDj7zAqfpgVQaCN2jiI+RZeAPrRRXknpClFkF47DLFgp+lOkURSw7Pl2wcY+lFFDAiYeRbW6xkjNxuJ7k1FP/wAe15/tSLn8qKKRTLxOyWBVAwttxVnRpX8m0GePMb+dFFXT+IznsdTOBtqltGelFFeijkGuAOlMYDbRRVkDQBipFAz+NFFCETDrUy9KKKoQGo36UUU0SU5OtRD71FFMCOUDFZ1z0z3oooAjhJ2dT1ooorMs/9k=";
        /// <summary>
        /// GetQRCode or the sessionId setter sets the session id, and LoginCheck needs it. Only
        /// tryGetSidUid fills the next four fields.
        /// </summary>
        private string mSessionId;
        private String mSKey;
        private String mPassTicket;
        private String mUin;
        private String mWxSid;
        /// <summary>
        /// Counter behind currentAjaxFlag; 0 means it has not been seeded yet.
        /// </summary>
        private long mLastAjaxTime;

        private static String _session_id_url = "https://login.weixin.qq.com/jslogin?appid=YOUR_APP_ID";
        private static String _qrcode_url = "https://login.weixin.qq.com/qrcode/";
        private static String _login_check_url = "https://login.weixin.qq.com/cgi-bin/mmwebwx-bin/login?tip=0&loginicon=true&uuid=";



        /// <summary>
        /// Holds the host part of the last redirect passed to GetSidUid. It is assigned before the
        /// redirect is fetched, so it changes even when that request fails.
        /// </summary>
        public string WX_HOST { get; set; }


        public String wxsid
        {
            get { return this.mWxSid; }
        }

        public String wxuin
        {
            get { return this.mUin; }
        }



        public WXLoginService()
        {
        }

        /// <summary>
        /// Because this is settable, a session id obtained elsewhere lets LoginCheck poll without
        /// first calling GetQRCode.
        /// </summary>
        public String sessionId
        {
            get { return mSessionId; }
            set { mSessionId = value; }
        }

        public String skey
        {
            get { return mSKey; }
            set { mSKey = value; }
        }

        public String passTicket
        {
            get { return mPassTicket; }
            set { mPassTicket = value; }
        }

        /// <summary>
        /// Lists every cookie in the container across all domains and paths. The container's public
        /// lookups take a Uri, so this method uses reflection instead. It reads the non-public
        /// m_domainTable field (a Hashtable of per-domain path lists), then each list's m_list
        /// field (a SortedList of CookieCollections). InvokeMember throws MissingFieldException
        /// when a named field does not exist.
        /// </summary>
        private List<System.Net.Cookie> GetAllCookies(CookieContainer cc)
        {
            List<Cookie> lstCookies = new List<Cookie>();

            Hashtable table = (Hashtable)cc.GetType().InvokeMember("m_domainTable",
                System.Reflection.BindingFlags.NonPublic | 
                System.Reflection.BindingFlags.GetField | 
                System.Reflection.BindingFlags.Instance, 
                null, cc, new object[] { });

            foreach (object pathList in table.Values)
            {
                SortedList lstCookieCol = (SortedList)pathList.GetType().InvokeMember("m_list", 
                    
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance, 

                    null, pathList, new object[] { });

                foreach (CookieCollection colCookies in lstCookieCol.Values)
                    foreach (Cookie c in colCookies) lstCookies.Add(c);
            }

            return lstCookies;
        }

        /// <summary>
        /// Searches the GetAllCookies result in order and returns the first cookie whose name
        /// matches exactly, case included. Domains come in Hashtable enumeration order. Returns
        /// null when no cookie matches.
        /// </summary>
        public Cookie GetCookie(string name, CookieContainer cc)
        {
            List<Cookie> cookies = GetAllCookies(cc);
            foreach (Cookie c in cookies)
            {
                if (c.Name == name)
                {
                    return c;
                }
            }
            return null;
        }


        /// <summary>
        /// First login step: stores the session id parsed from the first reply, then downloads and
        /// converts the QR image for that id. Returns null if either request yields no bytes.
        /// </summary>
        public System.Drawing.Image GetQRCode()
        {
            byte[] bs = getb(_session_id_url);
            if (null == bs)
            {
                return null;
            }

            String sessionStr = System.Text.UTF8Encoding.UTF8.GetString(bs);
            // Splits on the double-quote character, so for a reply like a = "abc"; element [1] is
            // abc. A reply with no double quote throws IndexOutOfRangeException here.
            mSessionId = sessionStr.Split(new String[] { @"""" }, StringSplitOptions.None)[1];

            //get the qrcode image:
            bs = getb(_qrcode_url + mSessionId);
            if (null == bs)
            {
                return null;
            }

            return WXMediaUtil.fromBytes(bs, null);
        }

        /// <summary>
        /// Polls the login state once. Returns null before a session id exists, when the request
        /// fails, or when the reply contains neither =201 nor =200. Otherwise the result is an
        /// Image for 201 or a string for 200, so callers must check its type. Each call advances
        /// currentAjaxFlag.
        /// </summary>
        public System.Object LoginCheck()
        {
            if (mSessionId == null)
            {
                return null;
            }
            // r takes the inverted low 32 bits of the current time (rtime), and _ takes the next
            // value of the increasing counter (currentAjaxFlag).
            string url = string.Format("{0}{1}&r={2}&_={3}", _login_check_url, mSessionId, this.rtime, this.currentAjaxFlag);
            byte[] bs = getb(url);
            if (null == bs)
            {
                return null;
            }

            String statResult = System.Text.UTF8Encoding.UTF8.GetString(bs);
            // =201 is tested first, so a reply containing both codes is handled as 201.
            if (statResult.Contains("=201"))
            {
                //remove the header "window.code=201;data:img/jpg;base64,"
                String imgbase64Str = NULL_HDR_IMG;
                // A reply longer than the bare prefix carries data. The text between its first two
                // single quotes is taken, then everything after that text's first comma is the
                // base64; for example, x='h,QUJD' yields QUJD.
                if (statResult.Length > NO_HDR_IMG_RET.Length)
                {
                    String info = statResult.Split(new String[] { "'" }, StringSplitOptions.None)[1];
                    imgbase64Str = info.Split(new String[] { "," }, StringSplitOptions.None)[1];
                }
                byte[] img_bs = System.Convert.FromBase64String(imgbase64Str);
                return WXMediaUtil.fromBytes(img_bs, null);
            }
            else if (statResult.Contains("=200"))
            {
                // Returns the text between the first two double quotes of a 200 reply; for
                // example, a="xyz" gives xyz.
                String info = statResult.Split(new String[] { @"""" }, StringSplitOptions.None)[1];
                return info;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Strictly increasing request stamp. The first read seeds it with the current Unix time in
        /// milliseconds, and each read returns the stored value and then adds one, so a seed of
        /// 1000 gives 1000, 1001, 1002. Because of this, every read changes state.
        /// </summary>
        public long currentAjaxFlag
        {
            get
            {
                if (mLastAjaxTime == 0)
                {         
                    TimeSpan span = (DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0));
                    mLastAjaxTime=(long) span.TotalMilliseconds;
                }

                return mLastAjaxTime++;
            }
        }

        /// <summary>
        /// Takes the current Unix time in milliseconds, cuts it to the low 32 bits and inverts
        /// every bit, recomputed on each read. For example, low bits of 5 give 4294967290.
        /// </summary>
        public uint rtime
        {
            get
            {
                TimeSpan span = (DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0));
                ulong rt = (ulong)((long)span.TotalMilliseconds);
                // unchecked keeps the narrowing cast from throwing OverflowException even if
                // checked arithmetic is enabled for the project. The high 32 bits are simply
                // dropped.
                unchecked
                {
                    uint rt32 = (uint)rt;
                    rt32 = ~rt32;
                    return rt32;
                }
            }
        }

        /// <summary>
        /// Second login step: records the redirect's host in WX_HOST, fetches the redirect with
        /// extra query parameters and pulls four values out of the reply. Returns 0 on success, and
        /// -1 when no bytes arrive or a value is not found. A malformed address makes new Uri throw
        /// before the try, so that exception reaches the caller.
        /// </summary>
        private int tryGetSidUid(String login_redirect)
        {
            Uri u = new Uri(login_redirect);
            WX_HOST = u.Host;
            u = null;

            // login_redirect must already contain a query string, because the appended suffix
            // begins with &.
            byte[] bs = getb(login_redirect + "&fun=new&version=v2&lang=zh_CN");
            if (null == bs)
            {
                return -1;
            }

            String sessionStr = System.Text.UTF8Encoding.UTF8.GetString(bs);
            try
            {
                // Each value is the text after the first occurrence of its tag name, with leading
                // > and trailing < and / trimmed. For example, <skey>@ab</skey> splits into <,
                // >@ab</, >, and element [1] trims to @ab. A missing name throws
                // IndexOutOfRangeException, which is caught below. Fields assigned before the
                // failure keep their new values.
                mPassTicket = sessionStr.Split(new String[] { "pass_ticket" }, StringSplitOptions.None)[1].TrimStart('>').
                    TrimEnd('<', '/');
                mSKey = sessionStr.Split(new String[] { "skey" }, StringSplitOptions.None)[1].
                    TrimStart('>').TrimEnd('<', '/');

                mUin = sessionStr.Split(new String[] { "wxuin" }, StringSplitOptions.None)[1].
                    TrimStart('>').TrimEnd('<', '/');

                mWxSid = sessionStr.Split(new String[] { "wxsid" }, StringSplitOptions.None)[1].
                    TrimStart('>').TrimEnd('<', '/');

            }
            catch (Exception e)
            {
                // The whole reply is logged so the missing value can be seen.
                logutils.AppLog.log("tryGetSidUid(" + login_redirect + ") ERROR:" + sessionStr, e);
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Public entry to tryGetSidUid, with the same result of 0 or -1.
        /// </summary>
        public int GetSidUid(String login_redirect)
        {
            return tryGetSidUid(login_redirect);            
        }

    }//end class
}//end namespace
