/*
 * Calls a remote meeting service's REST API through static methods that build a request URL, send
 * it with WebRequest, read the whole response body and decode it with JSON.JsonDecode into a
 * Hashtable or an ArrayList. GetG2MUserAccessToken and ExchangeToken return an access token, and
 * the meeting, attendee, organizer and group calls take that token as their oauth_token query
 * value. Every call catches WebException and passes it to ReportWebException, which writes the
 * shared static lastErrorMessage. The method then returns -1, null or an empty string. All calls
 * are synchronous and block the caller until the server answers.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace EvreRia
{
    class GoToMeetingAPIWrapper
    {
        /// <summary>
        /// Shared by every call because it is static, and only ReportWebException writes it. A
        /// successful call never clears it, so it keeps the most recent failure.
        /// </summary>
        private static string lastErrorMessage = "";
        /// <summary>
        /// An instance property over static state, so any instance sees failures raised by the
        /// static methods.
        /// </summary>
        public string LastErrorMsg { get { return lastErrorMessage; } }

        /// <summary>
        /// Sent as client_id in the authorization, token-exchange and login URLs.
        /// </summary>
        private static string cApplicationAPIKey = "YOUR_API_KEY";
        public static string cRedirectURL = "http://www.vendor.example/cloud";
        public static string cJoinMeetingURL = "http://www.gotomeeting.com/join/";
        /// <summary>
        /// The percent-encoded form of cRedirectURL. URLToSubmitLogin inserts it without escaping,
        /// so it must stay encoded and match cRedirectURL.
        /// </summary>
        public static string cRedirectURI = "http%3A%2F%2Fwww.vendor.example%2Fcloud";
        /// <summary>
        /// The '+' stands for a space in a query string. URLToSubmitLogin inserts this value
        /// without escaping.
        /// </summary>
        public static string cApplicationName = "Aquarius+Viewer";
        // The meeting service's address, from the .config appSettings key "MeetingServiceUrl".
        public static string cApiURL = System.Configuration.ConfigurationManager.AppSettings["MeetingServiceUrl"] ?? "https://api.citrixonline.com";
        // Sample of building web request against G2M api.
        // https://developer.citrixonline.com/api/go-to-meeting


        /////////////////////////////////////////////////////////////////////////////////////
        // Start of Exposed APIs
        /////////////////////////////////////////////////////////////////////////////////////

        private static void ReportWebException(ref WebException e)
        {
            // A failure with no HTTP reply, such as a name lookup failure or a timeout, has no
            // Response, so only the exception text can be kept.
            if (e.Response == null)
            {
                lastErrorMessage = e.Message;
                return;
            }
            Stream responseStream = e.Response.GetResponseStream();
            StreamReader sr = new StreamReader(responseStream);
            String exceptionString = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            // The error body may decode to an object or to an array of objects. For an array such
            // as [{"int_err_code":…,"msg":…}], only the first element is used.
            var jsonResponse = JSON.JsonDecode(exceptionString) as Hashtable;
            if (jsonResponse == null)
            {
                var jsonResponses = JSON.JsonDecode(exceptionString) as ArrayList;
                if (jsonResponses != null && jsonResponses.Count > 0)
                {
                    jsonResponse = jsonResponses[0] as Hashtable;
                }
            }
            // If the body is neither a JSON object nor a non-empty array, lastErrorMessage keeps
            // whatever an earlier call stored.
            if (jsonResponse != null)
            {
                // Stores the error code rather than the message. The message goes to a modal box
                // captioned with the code, which blocks the calling thread until the user closes
                // it.
                lastErrorMessage = jsonResponse["int_err_code"].ToString();
                MessageBox.Show(jsonResponse["msg"].ToString(), jsonResponse["int_err_code"].ToString());
            }
        }

        /// <summary>
        /// Only builds the URL and sends nothing. DoAuthorization posts to it.
        /// </summary>
        public static string AuthorizationURI()
        {
            string authorizationURI = cApiURL + "/oauth/authorize?client_id=" + cApplicationAPIKey;
            return (authorizationURI);
        }

        /// <summary>
        /// Returns 0 whenever the server answers without a WebException and -1 after one. The
        /// response body is never read.
        /// </summary>
        public static int DoAuthorization()
        {
            WebRequest request = WebRequest.Create(AuthorizationURI());
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";

            WebResponse response = null;

            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                return -1;
            }

            // Closing releases the connection for reuse by later requests.
            response.Close();
            return 0;
        }

        protected static void SendRequestData(WebRequest request, string data)
        {
            // A null or empty body leaves the request untouched: no ContentType or ContentLength
            // is set and no stream is opened.
            if ((data == null) || (data.Length == 0))
            {
                return;
            }

            // The request stream must be written before GetResponse is called, so callers invoke
            // this first. It also replaces any ContentType the caller set with application/json.
            byte[] byteArray = Encoding.UTF8.GetBytes(data);

            request.ContentType = "application/json";
            // The length is a byte count, not a character count. For example, "é" is one character
            // but two UTF-8 bytes.
            request.ContentLength = byteArray.Length;

            // Get the request stream.
            Stream dataStream = request.GetRequestStream();

            // Write the data to the request stream.
            dataStream.Write(byteArray, 0, byteArray.Length);

            // Close the Stream object.
            dataStream.Close();
        }
		
        /// <summary>
        /// Uses the password grant with credentials in the query string. Returns an empty string
        /// after a WebException, otherwise the access_token field of the decoded reply.
        /// </summary>
        public static string GetG2MUserAccessToken(string username, string password)
        {
            string responseString = string.Empty;
            // EscapeDataString keeps reserved characters from splitting the query. For example, a
            // password "a&b" becomes "a%26b", so it is not read as a new parameter.
            string url = string.Format(cApiURL + "/oauth/access_token?grant_type=password&user_id={0}&password={1}&client_id={2}",
                Uri.EscapeDataString(username), Uri.EscapeDataString(password), cApplicationAPIKey);
            WebRequest request = WebRequest.Create(url);

			WebResponse response = null;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                return responseString;
            }

            String result = "";
            // The status description is read and discarded. The result depends only on the body.
            _= ((HttpWebResponse)response).StatusDescription;
            Stream responseStream = response.GetResponseStream();
            StreamReader sr = new StreamReader(responseStream);
			result = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            response.Close();

            // Decodes the reply the same way ReportWebException does: an object first, then the
            // first element of an array.
            var jsonResponse = JSON.JsonDecode(result) as Hashtable;
            if (jsonResponse == null)
            {
                var jsonResponses = JSON.JsonDecode(result) as ArrayList;
                if (jsonResponses != null && jsonResponses.Count > 0)
                {
                    jsonResponse = jsonResponses[0] as Hashtable;
                }
            }
            // The token is returned exactly as the server sent it. Callers append it unescaped to
            // later request URLs.
            responseString = (string)jsonResponse["access_token"];

            return responseString;
        }

        /// <summary>
        /// Builds the login form URL without sending it. Only the username and password are escaped
        /// here, because the app name and redirect URI are stored already encoded.
        /// </summary>
        public static string URLToSubmitLogin(string username, string password)
        {
            string urlForSubmitLogin = "https://developer.citrixonline.com/oauth/g2m/authorize.php?emailAddress={0}&password={1}" +
                "&client_id={2}&access_type=G2M&app_name={3}&redirect_uri={4}&submitted=form_submitted&submit=Log+In";
            var loginURLFinal = string.Format(urlForSubmitLogin, Uri.EscapeDataString(username), Uri.EscapeDataString(password), cApplicationAPIKey, cApplicationName, cRedirectURI);

            return loginURLFinal;
        }


        public static string ExchangeToken(string responseKey)
        {
            // Uses a fixed host rather than cApiURL, so the MeetingServiceUrl setting does not
            // affect this call. responseKey is appended unescaped, so it must already be URL-safe.
            string url = "https://api.citrixonline.com/oauth/access_token"
                         + "?grant_type=authorization_code&code=" + responseKey + "&client_id=" + cApplicationAPIKey;
            WebRequest request = WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            WebResponse response = null;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                // Returns the text ReportWebException just stored, or an earlier value, rather
                // than a token. Callers cannot tell the two apart by type.
                return lastErrorMessage;
            }

            _ = ((HttpWebResponse)response).StatusDescription;
            Stream responseStream = response.GetResponseStream();
            StreamReader readStream = new StreamReader(responseStream);
            String result = readStream.ReadToEnd();
            var jsonResponse = JSON.JsonDecode(result) as Hashtable;
            if (jsonResponse == null)
            {
                var jsonResponses = JSON.JsonDecode(result) as ArrayList;
                if (jsonResponses != null && jsonResponses.Count > 0)
                {
                    jsonResponse = jsonResponses[0] as Hashtable;
                }
            }
            // The token is taken before the reader and streams are closed. The order of the closes
            // afterwards does not affect the result.
            var accessToken = (string)jsonResponse["access_token"];
            readStream.Close();
            responseStream.Close();
            response.Close();
            return accessToken;
        }

        /// <summary>
        /// Returns 0 and fills accesscode from meetingid and joinURL from joinURL. Returns -1 with
        /// both outputs set to empty strings when the token is empty, the request fails, or the
        /// reply decodes to no object. The out parameters are assigned on every path, as C#
        /// requires.
        /// </summary>
        public static int CreateMeeting(string token, string subject, bool requirepassword, out string accesscode, out string joinURL)
        {
            //https://developer.citrixonline.com/api/go-to-meeting/g2m-v1/create-single-meeting
            if (token.Length == 0)
            {
                accesscode = joinURL = "";
                return -1;
            }
            string createMeetingUri = cApiURL + "/G2M/rest/meetings?oauth_token=" + token;
            WebRequest request = WebRequest.Create(createMeetingUri);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";

            // Converting to UTC makes the K specifier write "Z". For example, 08:00 UTC gives
            // starttime "…T08:00:00Z" and endtime "…T08:30:00Z".
            DateTime nowStarting = DateTime.Now.ToUniversalTime();
            DateTime nowEnding = nowStarting + TimeSpan.FromMinutes(30);

            var requestBody = new Hashtable();
            requestBody["subject"] = subject;
            requestBody["starttime"] = nowStarting.ToString("yyyy-MM-ddTHH:mm:ssK");
            requestBody["endtime"] = nowEnding.ToString("yyyy-MM-ddTHH:mm:ssK");
            // Sent as the JSON strings "true" and "false", not as JSON booleans.
            requestBody["passwordrequired"] = requirepassword ? "true" : "false";
            requestBody["conferencecallinfo"] = "Hybrid";
            requestBody["timezonekey"] = "65";
            requestBody["meetingtype"] = "Immediate";

            // Writes the JSON body before GetResponse, which is the order the request stream
            // needs. This also overrides the form ContentType set above.
            SendRequestData(request, JSON.JsonEncode(requestBody));

            WebResponse response = null;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                accesscode = joinURL = "";
                return -1;
            }

            String result = "";
            _ = ((HttpWebResponse)response).StatusDescription;
            Stream responseStream = response.GetResponseStream();
            StreamReader sr = new StreamReader(responseStream);
            result = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            response.Close();

            // Tries an array first and falls back to a single object, the reverse of the token
            // methods. An object body is therefore decoded twice.
            var jsonResponses = JSON.JsonDecode(result) as ArrayList;
            Hashtable jsonResponse = null;
            if (jsonResponses != null && jsonResponses.Count > 0)
            {
                jsonResponse = jsonResponses[0] as Hashtable;
            }
            else
            {
                jsonResponse = JSON.JsonDecode(result) as Hashtable;
            }

            if (jsonResponse != null)
            {
                // ToString turns a numeric meeting id into text. A missing key makes the indexer
                // return null, so ToString throws.
                accesscode = jsonResponse["meetingid"].ToString();
                joinURL = jsonResponse["joinURL"].ToString();
            }
            else
            {
                accesscode = joinURL = "";
                return -1;
            }

            return 0;
        }

        public static int DeleteMeeting(string token, string meetingKey)
        {
            // The meeting key and token are concatenated unescaped into the path and query.
            string deteleMeetingUri = cApiURL + "/G2M/rest/meetings/" + meetingKey + "?oauth_token=" + token;
            WebRequest request = WebRequest.Create(deteleMeetingUri);
            request.ContentLength = 0;
            request.Method = "DELETE";
            request.ContentType = "application/x-www-form-urlencoded";
            WebResponse response = null;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                return -1;
            }


            // Always true here, because GetResponse either returns a response or throws. The body
            // is read only so the response can be drained and closed, and its text is discarded.
            if (response != null)
            {
                //get response data
                var result = "";
                _ = ((HttpWebResponse)response).StatusDescription;
                Stream responseStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(responseStream);
                result = sr.ReadToEnd();
                sr.Close();
                responseStream.Close();
                response.Close();
            }

            // Success means only that no WebException occurred. Any 2xx status counts.
            return 0;
        }

        /// <summary>
        /// Asks for one meeting within a window from now to 60 minutes ahead. Returns the first
        /// array element, or the object itself, or null on a failed request or an unrecognised
        /// body.
        /// </summary>
        public static Hashtable GetMeeting(string token, string meetingID)
        {
            DateTime nowStarting = DateTime.Now.ToUniversalTime();
            DateTime nowEnding = nowStarting + TimeSpan.FromMinutes(60);

            string getMeetingsUri = string.Format(cApiURL + "/G2M/rest/meetings/{0}?oauth_token={1}&scheduled=true&startDate={2}&endDate={3}",
                meetingID, token, nowStarting.ToString("yyyy-MM-ddTHH:mm:ssK"), nowEnding.ToString("yyyy-MM-ddTHH:mm:ssK"));

            WebRequest request = WebRequest.Create(getMeetingsUri);
            request.Method = "GET";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = 0;

            WebResponse response = null;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                return null;
            }

            String result = "";
            _ = ((HttpWebResponse)response).StatusDescription;
            Stream responseStream = response.GetResponseStream();
            StreamReader sr = new StreamReader(responseStream);
            result = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            response.Close();

            var jsonResponses = JSON.JsonDecode(result) as ArrayList;
            Hashtable jsonResponse = null;
            // An array reply yields only its first element. Any later elements are dropped.
            if (jsonResponses != null && jsonResponses.Count > 0)
            {
                jsonResponse = jsonResponses[0] as Hashtable;
            }
            else
            {
                jsonResponse = JSON.JsonDecode(result) as Hashtable;
            }
            return jsonResponse;

        }

        /// <summary>
        /// The window starts 5 minutes ahead, so meetings starting in the next few minutes are left
        /// out. For example, at 08:00 UTC it asks for 08:05Z to 09:05Z.
        /// </summary>
        public static ArrayList GetMeetings(string token)
        {
            DateTime nowStarting = DateTime.Now.ToUniversalTime() + TimeSpan.FromMinutes(5);
            DateTime nowEnding = nowStarting + TimeSpan.FromMinutes(60);

            string getMeetingsUri = cApiURL + "/G2M/rest/meetings?oauth_token=" + token
                + "&scheduled=true&startDate=" + nowStarting.ToString("yyyy-MM-ddTHH:mm:ssK")
                + "&endDate=" + nowEnding.ToString("yyyy-MM-ddTHH:mm:ssK");

            WebRequest request = WebRequest.Create(getMeetingsUri);
            request.Method = "GET";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = 0;

            WebResponse response = null;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                return null;
            }

            String result = "";
            _ = ((HttpWebResponse)response).StatusDescription;
            Stream responseStream = response.GetResponseStream();
            StreamReader sr = new StreamReader(responseStream);
            result = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            response.Close();

            // A direct cast that throws InvalidCastException if the body decodes to an object
            // instead of an array. A failed request returns null earlier.
            var jsonResponse = (ArrayList)JSON.JsonDecode(result);
            return jsonResponse;
        }

        /// <summary>
        /// Returns nothing, so a failure shows only through LastErrorMsg and the message box. The
        /// response object is discarded unread.
        /// </summary>
        public static void JoinMeeting(string meetingKey)
        {
            string joinMeetingRequestUri = "https://www.gotomeeting.com/join?meetingid=" + meetingKey;
            WebRequest request = WebRequest.Create(joinMeetingRequestUri);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = 0;

            try
            {
                _ = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);

            }
        }

        /// <summary>
        /// Lists attendees for a window from now to 60 minutes ahead. When the reply is an array,
        /// only the first attendee record is returned.
        /// </summary>
        public static Hashtable GetAttendeesByMeeting(string token, string meetingKey)
        {
            // The host here is fixed and does not follow cApiURL. The meeting key and token are
            // inserted unescaped.
            string GetAttendeesURI = "https://api.citrixonline.com/G2M/rest/meetings/" + meetingKey + "/attendees?oauth_token=" + token;
            DateTime now = DateTime.Now.ToUniversalTime();
            DateTime then = now + TimeSpan.FromMinutes(60);
            GetAttendeesURI += "&startDate=" + now.ToString("yyyy-MM-ddTHH:mm:ssK")
                                      + "&endDate=" + then.ToString("yyyy-MM-ddTHH:mm:ssK");

            WebRequest request = WebRequest.Create(GetAttendeesURI);
            request.Method = "GET";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = 0;

            WebResponse response = null;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                return null;
            }

            String result = "";
            _ = ((HttpWebResponse)response).StatusDescription;
            Stream responseStream = response.GetResponseStream();
            StreamReader sr = new StreamReader(responseStream);
            result = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            response.Close();
            var jsonResponses = JSON.JsonDecode(result) as ArrayList;
            Hashtable jsonResponse = null;
            if (jsonResponses != null && jsonResponses.Count > 0)
            {
                jsonResponse = jsonResponses[0] as Hashtable;
            }
            else
            {
                jsonResponse = JSON.JsonDecode(result) as Hashtable;
            }
            return jsonResponse;
        }

        //http://devcenter.citrixonline.com/mediawiki/index.php?title=Create_Organizer
        public static string CreateOrganizer(string token, string organizerEmail, string organizerGroupKey)
        {
            // Creates an organizer in a group. It returns the decoded reply cast to string, or an
            // empty string after a WebException.
            string addOrganizerUri = "https://api.citrixonline.com/G2M/rest/organizers?oauth_token=" + token;

            WebRequest request = WebRequest.Create(addOrganizerUri);
            request.Method = "POST";

            var requestBody = new Hashtable();
            requestBody["organizerEmail"] = organizerEmail;
            requestBody["groupKey"] = organizerGroupKey;
            // SendRequestData sets ContentType and ContentLength here, because this method sets
            // neither.
            SendRequestData(request, JSON.JsonEncode(requestBody));

            WebResponse response = null;

            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                return "";
            }

            String result = "";
            _ = ((HttpWebResponse)response).StatusDescription;
            Stream responseStream = response.GetResponseStream();
            StreamReader sr = new StreamReader(responseStream);
            result = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            response.Close();

            // A direct cast that throws InvalidCastException when the reply decodes to an object
            // or an array rather than a JSON string.
            return (string)JSON.JsonDecode(result);
        }

        /// <summary>
        /// Fetches all groups visible to the token. Returns null after a WebException, otherwise
        /// the decoded array.
        /// </summary>
        public static ArrayList GetGroups(string token)
        {
            string groupAddUri = "https://api.citrixonline.com/G2M/rest/groups?oauth_token=" + token;
            WebRequest request = WebRequest.Create(groupAddUri);
            // A zero length with GET means no request stream is opened. No ContentType is set for
            // this call.
            request.ContentLength = 0;
            request.Method = "GET";

            WebResponse response = null;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException webException)
            {
                ReportWebException(ref webException);
                return null;
            }

            String result = "";
            _ = ((HttpWebResponse)response).StatusDescription;
            Stream responseStream = response.GetResponseStream();
            StreamReader sr = new StreamReader(responseStream);
            result = sr.ReadToEnd();
            sr.Close();
            responseStream.Close();
            response.Close();

            // Throws InvalidCastException if the reply decodes to anything other than a JSON
            // array.
            return (ArrayList)JSON.JsonDecode(result);
        }
    }
}
