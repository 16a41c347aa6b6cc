/*
 * Works out this machine's host name, caches it, and rewrites URI strings so that local-host
 * aliases become one chosen name. Both names are cached in static fields on first request. The
 * configured name also goes through the alias rewriter, so an empty setting or "localhost" ends up
 * as the lowercase DNS host name.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Configuration;

namespace NetDataLib
{
    public static class HostNameInfo
    {
        static string mLocalNameDns = null;
        static string mLocalNameGiven = null;

        public static string GetLocalNameDns()
        {
            // A null field means the name has not been looked up yet, so the DNS call happens at
            // most once per process.
            if (mLocalNameDns == null)
            {
                mLocalNameDns = Dns.GetHostName().ToLower();
            }
            return mLocalNameDns;
        }

        public static string GetLocalNameGiven()
        {
            if (mLocalNameGiven == null)
            {
                NameValueCollection appSettings = ConfigurationManager.AppSettings;
                mLocalNameGiven = ConfigurationManager.AppSettings["localAddress"];
                if (mLocalNameGiven == null || mLocalNameGiven.Length == 0)
                {
                    mLocalNameGiven = "localhost";
                }
                // The "localhost" fallback is replaced here by the lowercase DNS name, so the
                // default result is the machine name rather than "localhost".
                mLocalNameGiven = ReplaceLocalHostSynonymsWith(mLocalNameGiven, GetLocalNameDns(), true);
            }
            return mLocalNameGiven;
        }

        public static string AutoGeneratePortNumber(string aUri)
        {
            if ((aUri == null) || (aUri.Length == 0))
            {
                return aUri;
            }
            // The modulo gives -9999..9999 and Math.Abs folds that to 0..9999, so the port lies in
            // 15000..24999. Mixing in the host name means the same URI usually gets different
            // ports on different machines.
            int port = 15000 + Math.Abs((aUri + Dns.GetHostName().ToLower()).GetHashCode() % 10000);
            return aUri.ToLower().Replace(":autoport", ":" + Convert.ToString(port) + "/");
        }

        public static string ReplaceLocalHostSynonymsWith(string aUri, string aReplacementString, bool aReplaceNullStrings)
        {
            if ((aUri == null) || (aUri.Length == 0))
            {
                if (aReplaceNullStrings)
                {
                    return aReplacementString;
                }
                return aUri;
            }
            aUri = aUri.ToLower().Replace(Dns.GetHostName().ToLower(), aReplacementString);
            aUri = aUri.ToLower().Replace("localhost", aReplacementString);
            aUri = aUri.Replace("127.0.0.1", aReplacementString);
            aUri = aUri.Replace(IPAddress.Any.ToString(), aReplacementString);
            return aUri;
        }
    }
}
