// Stand-in for the PortableRazor package (not served here): only the member AppStandard calls,
// handed on to Mono's System.Web.HttpUtility.
using System.Collections.Specialized;

namespace PortableRazor.Web
{
    public static class HttpUtility
    {
        public static NameValueCollection ParseQueryString(string query)
        {
            return System.Web.HttpUtility.ParseQueryString(query);
        }
    }
}
