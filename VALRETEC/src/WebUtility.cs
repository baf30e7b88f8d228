/*
 * Holds the base addresses of three sites and small HTTP helpers. UploadString sends a POST when
 * it has data and a GET when it has none. It reads the reply through GetResponseString, which
 * unzips gzip bodies and then decodes them as UTF-8. DownloadData fetches raw bytes, and
 * GetRequestData builds a form-encoded string from a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VALRETEC {
    using System.IO;
    using System.IO.Compression;
    using System.Net;
    using System.Web;

    public static class WebUtility {
        public static string ApiSite { get;  }

        public static string MasterSite { get; }

        public static string SubSite { get; }

        /// <summary>
        /// This runs once, so the localhost addresses apply only if the request active at first use
        /// targets localhost. With no HTTP context, the remote addresses stay.
        /// </summary>
        static WebUtility() {
            MasterSite = "http://203.0.113.10:8002/";
            SubSite = "http://203.0.113.10:8003/";
            ApiSite = "http://203.0.113.10:8099/";

            if (HttpContext.Current != null&&HttpContext.Current.Request.Url.Host.ToLower()=="localhost") {
                MasterSite = "http://localhost:31999/";
                SubSite = "http://localhost:38489/";
                ApiSite = "http://localhost:58352/";
            }
        }

        public static string UploadString(string uriString, string requestData, string contentType="application/json") {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uriString);
            // Null, empty or whitespace-only data sends a GET with no body.
            if (!string.IsNullOrWhiteSpace(requestData)) {
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = contentType;
                // The body is written and its stream closed before GetResponse is called.
                using (Stream requestStream = httpWebRequest.GetRequestStream()) {
                    byte[] bytes = Encoding.UTF8.GetBytes(requestData);
                    requestStream.Write(bytes, 0, bytes.Length);
                }
            }
            else {
                httpWebRequest.Method = "GET";
            }
            try {
                using (WebResponse response = httpWebRequest.GetResponse()) {
                    return GetResponseString(response);
                }
            }
            catch (WebException ex) when (ex.Response != null) {
                return GetResponseString(ex.Response);
            }
            
        }

        public static string GetResponseString(WebResponse response) {
            // Only an exact "gzip" header value triggers decompression. Any other encoding is read
            // as-is.
            if (response.Headers[HttpResponseHeader.ContentEncoding] == "gzip") {
                using (GZipStream gzipStream = new GZipStream(response.GetResponseStream(), CompressionMode.Decompress))
                    return ReadToEnd(gzipStream);
            }
            else {
                return ReadToEnd(response.GetResponseStream());
            }
        }

        public static byte[] DownloadData(string uriString) {
            using (WebClient webClient = new WebClient()) {
                return webClient.DownloadData(uriString);
            }
        }

        /// <summary>
        /// Disposing the reader also closes the stream passed in.
        /// </summary>
        private static string ReadToEnd(Stream stream) {
            using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
                return streamReader.ReadToEnd();
        }

        /// <summary>
        /// For example, {a: "x y"} gives "a=x+y". Only the values are URL-encoded, and an empty
        /// dictionary gives an empty string.
        /// </summary>
        public static string GetRequestData(this IDictionary<string, string> data) {
            return string.Join("&", data.Keys.Select(k => k + "=" + HttpUtility.UrlEncode(data[k])));
        }
    }
}
