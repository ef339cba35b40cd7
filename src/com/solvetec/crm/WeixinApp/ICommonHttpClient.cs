/*
 * Declares GET and POST calls that return the response as bytes or text, plus variants that save
 * it to a named file and return an int.
 */
using System;

namespace com.solvetec.crm.WeixinApp
{
    /// <summary>
    /// Interface of plain http
    /// </summary>
    public interface ICommonHttpClient
    {
        byte[] getb(string url);
        string get(string url);
        String post(String url, String strJsonParam);
        byte[] postb(String url, String strJsonParam);
        int getSaveFile(string url, string strSaveFileName);
        int postSaveFile(string url, string strJsonParam, string strSaveFileName);
    }
}
