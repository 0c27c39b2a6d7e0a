/*
 * Splits an http URL into the part before the first question mark and its query parameters. Keys
 * are stored lowercased and values trimmed, so lookups through GetParam ignore the case of the
 * key. Handlers use it to recognise OGC requests and read parameters such as request, layers or
 * bbox.
 */
using LANVARIO.Ogc.Csw;
using System;
using System.Collections.Specialized;

namespace LANVARIO.MIPro
{
    public class WebServiceUrl
    {
        private string _url;
        private string _baseUrl;
        private string _paramsString;

        private NameValueCollection _params = new NameValueCollection();

        private WebServiceUrl(string url)
        {
            _url = url;

            int paramsIndex = url.IndexOf('?');
            // Without a question mark, BaseUrl and ParamsString stay null and no parameters are
            // stored.
            if (paramsIndex != -1)
            {
                _baseUrl = url.Substring(0, paramsIndex);
                _paramsString = url.Substring(paramsIndex + 1);

                string[] paramPairs = _paramsString.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string paramPair in paramPairs)
                {
                    // Pairs without an equals sign are dropped; for a=b=c only b is kept as the
                    // value.
                    if (paramPair.Contains("="))
                    {
                        string[] paramPairComponents = paramPair.Split(new char[] { '=' });
                        // NameValueCollection.Add keeps repeated keys, so Get returns their values
                        // joined with commas.
                        _params.Add(paramPairComponents[0].Trim().ToLowerInvariant(), paramPairComponents[1].Trim());
                    }
                }
            }
        }

        public static WebServiceUrl Create(string url)
        {
            // The prefix test is case-sensitive and also lets https through; anything else yields
            // null.
            if (url.StartsWith("http"))
            {
                return new WebServiceUrl(url);
            }

            return null;
        }

        public string Url
        {
            get { return _url; }
        }

        public string BaseUrl
        {
            get { return _baseUrl; }
        }

        public string ParamsString
        {
            get { return _paramsString; }
        }

        public NameValueCollection Params
        {
            get { return _params; }
        }

        public bool HasParams
        {
            get { return Params.Count != 0; }
        }

        public string GetParam(string key)
        {
            return Params.Get(key.ToLowerInvariant());
        }

        public string GetParamUseDefaultIfNullOrEmpty(string key, string defaultValue)
        {
            string paramValue = GetParam(key);
            if (string.IsNullOrEmpty(paramValue))
            {
                paramValue = defaultValue;
            }
            return paramValue;
        }

        public bool HasParamWithValueIgnoreCase(string key, string value)
        {
            string paramValue = GetParam(key);
            // A missing parameter gives null, which never equals the value, so the result is
            // false.
            return value.Equals(paramValue, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
