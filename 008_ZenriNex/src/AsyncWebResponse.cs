/*
 * Delegate that passes a session, a cookie, a data type, a redirect URL, and a result as text and
 * as bytes.
 */
namespace ZenriNex
{
    public delegate void AsyncWebResponse(object sess, object cookie, string dataType, string redirUrl, string strResult, byte[] btResult);
}
