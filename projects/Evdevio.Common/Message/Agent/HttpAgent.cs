/*
 * Sends HTTP GET and POST requests with HttpWebRequest and keeps the outcome of the last call on
 * the instance. PostRequest and GetResource each build a small header dictionary and pass it to
 * executeRequest. executeRequest resolves the URL against BaseUri, applies the headers and sends
 * the body if there is one. It then reads the response into a byte array and records the status,
 * headers and content type in the public properties. Every request made through one instance
 * reuses the same CookieContainer, so cookies set by one response go out with later requests.
 * Failures other than 304 Not Modified are wrapped in PharmWebException after the status
 * properties are set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Net;
using System.Threading;

using Evdevio.Exception;
using System.Diagnostics;
using System.IO;
using System.Web.Script.Serialization;
using slf4net;

namespace Evdevio.Message.Agent
{
    /**
     * Http Client 처리 Class
     */
    public class HttpAgent
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(HttpAgent));
        
        public Uri BaseUri { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public WebHeaderCollection ResponseHeaders { get; set; }
        public CookieContainer Cookies { get; set; }
        public string RequestContentType { get; set; }
        public string ResponseContentType { get; set; }
        /// <summary>
        /// Only the WebException and other catch handlers in executeRequest assign this, so a
        /// successful call leaves whatever value an earlier failure stored.
        /// </summary>
        public WebExceptionStatus ExceptionStatus { get; private set; }        

        /**
         * 생성자
         */
        public HttpAgent()
        {
        }

        /**
         * 생성자
         * @param: baseUri - 전체 주소 
         */
        public HttpAgent(String baseUri)            
        {
            // The Uri constructor throws UriFormatException when baseUri is not an absolute URI.
            BaseUri = new Uri(baseUri);
        }

        /// <summary>
        /// A null body makes executeRequest send a GET.
        /// </summary>
        private byte[] executeRequest(string urlPath, Dictionary<HttpRequestHeader, object> headers)
        {
            return executeRequest(urlPath, headers, null);
        }

        /// <summary>
        /// This is the shared request routine for PostRequest and GetResource: a non-null body
        /// selects POST and null selects GET. It returns the response body, or null when the answer
        /// is 304 or carries neither a positive length nor a chunked body.
        /// </summary>
        private byte[] executeRequest(string urlPath, Dictionary<HttpRequestHeader, object> headers, byte[] httpRequestBody)
        {
            _logger.Trace(">>> executeRequest Start");

            // ServicePointManager settings are process-wide, so each call resets them for all
            // HttpWebRequest traffic in the process, not only for this agent.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls12;

            Uri uri = null;
            if (BaseUri != null) {
                // Relative resolution follows URI rules: a base whose path ends in a slash keeps
                // its last segment, a base without the trailing slash loses it, and an absolute
                // urlPath replaces the base entirely.
                uri = new Uri(BaseUri, urlPath);
            }
            else {
                // Without BaseUri the path must be absolute; otherwise the constructor throws
                // here, outside the try, so the error is not wrapped in PharmWebException.
                uri = new Uri(urlPath);
            }

            HttpWebRequest webRequest = (HttpWebRequest) HttpWebRequest.Create(uri);
            // The container is created on the first request and then shared, so cookies persist
            // across calls on this agent.
            if (Cookies != null)
            {
                webRequest.CookieContainer = Cookies;
            }
            else
            {
                Cookies = new CookieContainer();
                webRequest.CookieContainer = Cookies;
            }

                    // Only Content-Type, Content-Length and If-Modified-Since are applied, and
                    // other keys are ignored. Each value must have the exact runtime type cast
                    // below (string, boxed int, DateTime), or the cast throws InvalidCastException
                    // before the try.
                    foreach (HttpRequestHeader httpRequestHeader in headers.Keys)
            {
                switch (httpRequestHeader)
                {
                    case HttpRequestHeader.ContentType:
                        webRequest.ContentType = (string) headers[httpRequestHeader];
                        break;
                    case HttpRequestHeader.ContentLength:
                        webRequest.ContentLength = (int) headers[httpRequestHeader];
                        break;
                    case HttpRequestHeader.IfModifiedSince:
                        webRequest.IfModifiedSince = (DateTime) headers[httpRequestHeader];
                        break;
                    default:
                        break;
                }
            }
                        
            byte[] webResponseBody = null;
            try
            {
                // For POST the whole body is written before GetResponse, using the Content-Length
                // already taken from the header dictionary.
                if (httpRequestBody != null) {
	                webRequest.Method = "POST";
	                using (Stream dataStream = webRequest.GetRequestStream())
	                {
	                    dataStream.Write(httpRequestBody, 0, httpRequestBody.Length);
	                }
				} else {
					webRequest.Method = "GET";
				}

                // HttpWebRequest raises WebException for error and 304 answers, which is why Not
                // Modified is handled in the catch below.
                HttpWebResponse httpWebResponse = (HttpWebResponse) webRequest.GetResponse();
                ResponseHeaders = httpWebResponse.Headers;
                ResponseContentType = httpWebResponse.ContentType;
                StatusCode = httpWebResponse.StatusCode;
                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    // A positive Content-Length pre-sizes the buffer. Read may return fewer bytes
                    // than requested, so the offset advances by what arrived. For example, a
                    // length of 5000 read as 4096 and then 904 ends with totalCount at 5000.
                    if (httpWebResponse.ContentLength > 0)
                    {
                        webResponseBody = new byte[httpWebResponse.ContentLength];
                        int totalCount = 0, seekStart = 0;
                        while (totalCount < httpWebResponse.ContentLength)
                        {
                            int readCount = 
                                responseStream.Read(webResponseBody, seekStart, 
                                                    (int)httpWebResponse.ContentLength - totalCount);
                            if (readCount == 0)
                            {
                                // This IOException is caught by the general handler below and
                                // surfaces as PharmWebException with UnknownError.
                                throw new IOException("Connection closed before the full response body was received.");
                            }
                            totalCount += readCount;
                            seekStart = totalCount;
                        }
                    }
                    else if (httpWebResponse.ContentLength == -1)
                    {
                        // A length of -1 means no Content-Length was sent, and only a chunked body
                        // is then read, by copying the stream to its end; in any other case the
                        // body stays null.
                        if (httpWebResponse.GetResponseHeader("Transfer-Encoding").Equals("chunked"))
                        {
                            using (MemoryStream chunkedStream = new MemoryStream())
                            {
                                responseStream.CopyTo(chunkedStream);
                                webResponseBody = chunkedStream.ToArray();
                            }
                        }
                    }
                }
            }
            catch (WebException exception)
            {
                // For a 304 answer no exception is raised, so the method returns a null body with
                // StatusCode NotModified, which GetResource callers can test.
                ExceptionStatus = exception.Status;
                if (exception.Response != null)
                {
                    // NOT_MODIFIED CASE
                    ResponseHeaders = exception.Response.Headers;
                    StatusCode = ((HttpWebResponse)exception.Response).StatusCode;
                    if (StatusCode != HttpStatusCode.NotModified)
                    {
                        _logger.Error(exception, "[Mothod]executeRequest:");
                        throw new PharmWebException(StatusCode, ExceptionStatus, "서버 서비스 요청중 WebException 발생", exception);
                    }
                }
                else
                {
                    // With no response object, the failure is recorded as Timeout with StatusCode
                    // Unused, whatever the WebException's own status was.
                    StatusCode = HttpStatusCode.Unused;
                    ExceptionStatus = WebExceptionStatus.Timeout;
                    throw new PharmWebException(StatusCode, ExceptionStatus, "서버 서비스 요청중 WebException 발생", exception);
                }

            }
            catch (TaskCanceledException exception)
            {
                // This is mapped the same way as a WebException that has no response.
                StatusCode = HttpStatusCode.Unused;
                ExceptionStatus = WebExceptionStatus.Timeout;
                _logger.Error(exception, "[Mothod]executeRequest: ");
                throw new PharmWebException(StatusCode, ExceptionStatus, "서버 서비스 요청 중 TaskeCanceld Exception 발생", exception);
            }
            catch (System.Exception e)
            {
                // Any other failure, including the IOException from a short body, ends as
                // UnknownError.
                StatusCode = HttpStatusCode.Unused;
                ExceptionStatus = WebExceptionStatus.UnknownError;
                _logger.Error(e, "[Mothod]executeRequest: ");
                throw new PharmWebException(StatusCode, ExceptionStatus, "서버 서비스 요청중 Exception 발생", e);                
            }

            _logger.Trace(">>> GetContentAsync End");
            return webResponseBody;
        }


        /**
         * 지정된 URL로 메시지를 보내어 값을 받아온다.
         * @urlPath: url 패스
         * @contentType: 요청 Content-Type
         * @reqMessage: 요청 메시지
         */
        public String PostRequest(String urlPath, String contentType, String reqMessage)
        {
            _logger.Trace("[Method]PostRequest - start");
            
            Dictionary<HttpRequestHeader, object> httpRequestHeaders = new Dictionary<HttpRequestHeader, object>();
            httpRequestHeaders.Add(HttpRequestHeader.ContentType, contentType);

            // Content-Length is the UTF-8 byte count, while the log below records characters: a
            // 10-character Korean message is 30 bytes.
            byte[] requestBody = Encoding.UTF8.GetBytes(reqMessage);

            httpRequestHeaders.Add(HttpRequestHeader.ContentLength, requestBody.Length);

            _logger.Info("[Method]PostRequest - Sending: URL={0}, Post Message Length={1}", urlPath, reqMessage.Length);
            byte[] resultForBytes = executeRequest(urlPath, httpRequestHeaders, requestBody);
            string resultMessage = string.Empty;
            // A null result from executeRequest (304 or no readable body) becomes an empty string.
            if (resultForBytes != null)
            {
                resultMessage = Encoding.UTF8.GetString(resultForBytes);
            }
            _logger.Info("[Method]PostRequest - Receiving: Receiving Message Length={0}", resultMessage.Length);
            _logger.Debug("[Method]PostRequest - Receiving: Receiving Message={0}", resultMessage);
            _logger.Trace("[Method]PostRequest - end");

			return resultMessage;
        }

        /// <summary>
        /// This is a conditional GET: it returns null with StatusCode NotModified when the resource
        /// is unchanged since modifiedTime, and the body bytes otherwise.
        /// </summary>
        public byte[] GetResource(string urlPath, DateTime modifiedTime)
        {
            Dictionary<HttpRequestHeader, object> httpRequestHeaders = new Dictionary<HttpRequestHeader, object>();
            httpRequestHeaders.Add(HttpRequestHeader.IfModifiedSince, modifiedTime);
            return executeRequest(urlPath, httpRequestHeaders);
        }
    }
}
