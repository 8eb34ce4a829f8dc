/*
 * Checks whether the resource at a URL can be reached: HTTP is probed by a HEAD request, and other
 * schemes by opening the resource.
 */
using System;
using System.Net;

namespace Bravilia.Utilities
{
    public static class FileOperateHelper
    {
        /// <summary>
        /// Whether the file at the URL (http or file) can be had.
        /// </summary>
        public static bool UrlCheck(string url)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                // HEAD fetches only the headers, so the file body is not downloaded.
                if (request is HttpWebRequest)
                    request.Method = "HEAD";
                using (WebResponse response = request.GetResponse())
                {
                    // A non-HTTP response counts as found once it opens.
                    return !(response is HttpWebResponse) || ((HttpWebResponse)response).StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception)
            {
                // Any failure gives false.
                return false;
            }
        }
    }
}
