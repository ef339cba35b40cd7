/*
 * Lists HTTP request verbs and the actions for a target file that already exists.
 */
using System.Net.Http;

namespace com.solvetec.crm.HTTP
{
    public enum HttpVerb
    {
        GET,
        POST,
        HEAD
    }

    public enum FileExistsAction
    {
        Overwrite,
        Append,
        Cancel
    }
}
