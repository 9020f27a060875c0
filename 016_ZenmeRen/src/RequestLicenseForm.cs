/*
 * Shows a progress dialog that sends one license request over HTTP as soon as it is shown.
 * BeginRequest builds the URI from the BaseUrl setting, fixed parameters, a host id and
 * _queryData, attaches Basic credentials, and starts the fetch through LicenseUtils. OnGetResponse
 * stores the body in _response and hands control to the UI thread through ExecUI. The dialog
 * closes with OK when the body has no server error marker. A server error is shown and the dialog
 * cancels; a network error offers Retry, which starts the request again. _request is shared
 * between the callback and the Cancel button and is guarded by lock(this). Callers must set
 * _queryData, Username and Password before showing the form, and can read ResponseText after it
 * closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ZenmeRen
{
    public partial class RequestLicenseForm : Form
    {
        /// <summary>
        /// Read once from settings in the constructor and returned by BaseURI.
        /// </summary>
        private string _baseUrl;
        /// <summary>
        /// Non-null while a request is pending; cleared on completion or error, and aborted by
        /// Cancel.
        /// </summary>
        private HttpWebRequest _request;
        /// <summary>
        /// Must be set before the form is shown, because URI dereferences it for the product code
        /// and the extra parameters.
        /// </summary>
        internal QueryData _queryData;
        private string _response;

        private ProductCode _productCode { get { return _queryData.productCode; } }
        /// <summary>
        /// Username and Password become the Basic credential in BeginRequest.
        /// </summary>
        public String Username="";
        public String Password="";

        /// <summary>
        /// While this is true, URI sends the MAC address as hostid whatever the product code is.
        /// </summary>
        private bool s_always_use_MACAddress = true;

        public RequestLicenseForm()
        {
            _baseUrl = ZenmeRen.Properties.Settings.Default.BaseUrl;
            InitializeComponent();
        }

        protected virtual string BaseURI
        {
            get { return _baseUrl; }
        }

        /// <summary>
        /// Reads the whole response body on whichever thread runs the callback, then passes
        /// completion to the UI thread. Any exception, including the one raised after Cancel aborts
        /// the request, goes to ProcessRequestException on the UI thread.
        /// </summary>
        private void OnGetResponse(IAsyncResult ar)
        {
            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(_request.GetResponse().GetResponseStream());
                _response = reader.ReadToEnd();
                ExecUI(delegate() { OnRequestCompleted(); });
            }
            catch (Exception ex)
            {
                ExecUI(delegate() { ProcessRequestException(ex); });
            }
        }

        public string ResponseText
        {
            get { return _response; }
        }

        /// <summary>
        /// Does nothing if _request was already cleared. A body without the error marker closes the
        /// dialog with OK; otherwise the error is shown and the dialog cancels. Because the lock is
        /// reentrant, PerformClick reaching _btnCancel_Click and taking the lock again on the same
        /// thread does not block. The finally block always clears _request.
        /// </summary>
        private void OnRequestCompleted()
        {
            lock (this)
            {
                try
                {
                    if (_request != null)
                    {
                        string serverError = GetServerErrorText(_response);
                        if (serverError == null)
                        {
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        else
                        {
                            UIUtils.ShowError(this, serverError);
                            if (CancelButton != null)
                                CancelButton.PerformClick();
                        }
                    }
                }
                finally
                {
                    _request = null;
                }
            }
        }

        /// <summary>
        /// Matches "(CD prostudent (ErrorMsg" with flexible whitespace and captures the text inside
        /// the quotes. Singleline lets the capture span lines, and the greedy (.*) runs to the last
        /// quote in the body. For example, (CD prostudent (ErrorMsg "Bad code") gives "Bad code".
        /// No match returns null, which the caller treats as success.
        /// </summary>
        private static string GetServerErrorText(string result)
        {
            string patternString = "\\s*\\(CD prostudent\\s+\\(\\s*ErrorMsg\\s+\\\"(.*)\\\"";
            Regex extractor = new Regex(patternString, RegexOptions.Singleline);
            Match match = extractor.Match(result);
            if (match.Success)
                return match.Groups[1].Value;
            return null;
        }

        /// <summary>
        /// A request cancelled by Abort, or the user choosing Cancel in the retry prompt, closes
        /// the dialog through CancelButton. Choosing Retry, or any exception other than
        /// WebException, starts a new request at once.
        /// </summary>
        private void ProcessRequestException(Exception ex)
        {
            _request = null;
            WebException webEx = ex as WebException;
            if (webEx != null)
            {
                if (webEx.Status == WebExceptionStatus.RequestCanceled ||
                    UIUtils.ShowHttpError(this, webEx, MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                {
                    if (CancelButton != null)
                        CancelButton.PerformClick();
                    return;
                }
            }
            BeginRequest();
        }

        /// <summary>
        /// Calls the delegate directly on the UI thread; from any other thread it is queued with
        /// BeginInvoke without waiting.
        /// </summary>
        private void ExecUI(MethodInvoker inv)
        {
            if (this.InvokeRequired)
                BeginInvoke(inv);
            else
                inv();
        }

        /// <summary>
        /// Can be called from any thread; the message box is shown through ExecUI.
        /// </summary>
        public void ReportError(string text)
        {
            ExecUI(delegate() { UIUtils.ShowError(this, text); });
        }

        /// <summary>
        /// Can be called from any thread; the label is updated through ExecUI.
        /// </summary>
        public void SetStatus(string text)
        {
            ExecUI(delegate() { _lblRequest.Text = text; });
        }

        private Uri URI
        {
            get
            {
                UriBuilder builder = new UriBuilder(BaseURI);
                AddQueryParam( builder, "version", "15_M045");
                AddQueryParam(builder, "program", "mathcad15");
                AddQueryParam(builder, "method", "direct");
                if ( s_always_use_MACAddress || _productCode.IsEval )
                    AddQueryParam(builder, "hostid", MACAddress);
                else
                AddQueryParam(builder, "hostid", VolumeSerialNumber);
                AddQueryParam(builder, "product", _productCode.ToString());
                foreach (KeyValuePair<string, string> parameter in _queryData.parameters)
                    AddQueryParam(builder, parameter.Key, parameter.Value);
                return builder.Uri;
            }
        }

        /// <summary>
        /// Reads the serial number of the C:\ root volume, and on failure throws an exception built
        /// from the last Win32 error.
        /// </summary>
        internal static string VolumeSerialNumber
        {
            get
            {
                System.Text.StringBuilder volumeName = new System.Text.StringBuilder(256);
                System.Text.StringBuilder fsName = new System.Text.StringBuilder(256);
                uint volumeSerial, maxComponentLength, filesystemFlags;
                if (!Win32.GetVolumeInformation(@"c:\", volumeName, volumeName.Capacity, out volumeSerial, out maxComponentLength, out filesystemFlags, fsName, fsName.Capacity))
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(System.Runtime.InteropServices.Marshal.GetHRForLastWin32Error());
                return FormatVolumeSerialNumber(volumeSerial);
            }
        }

        internal static string MACAddress
        {
            get
            {
                return Win32.GetMACAddress();
            }
        }

        /// <summary>
        /// Splits the serial into two 16-bit halves, each shown as four uppercase hex digits. For
        /// example, 0x1234ABCD gives "1234:ABCD", and 0x000A0001 gives "000A:0001".
        /// </summary>
        internal static string FormatVolumeSerialNumber(uint serialNumber)
        {
            string format = "X4";
            uint high = ((serialNumber >> 16));
            uint low = (serialNumber & 65535);
            return high.ToString(format) + ":" + low.ToString(format);
        }

        /// <summary>
        /// builder.Query returns the text with a leading "?", and assigning Query adds one back. So
        /// "?a=1" becomes "?a=1&amp;", then "a=1&amp;", then "a=1&amp;b=2". EscapeUriString leaves
        /// '=', ';' and '&amp;' unescaped.
        /// </summary>
        private void AddQueryParam(UriBuilder builder, string name, string value)
        {
            if (value == null)
                return;
            // UriBuilder will escape the whole query, but we don't want to
            // escape the equal and semicolon characters
            string query = builder.Query;
            if (query.Length > 0)
            {
                query += "&";
                query = query.Substring(1);
            }
            query += string.Format("{0}={1}", Uri.EscapeUriString(name), Uri.EscapeUriString(value));
            builder.Query = query;
        }

        /// <summary>
        /// Starting the request here means the dialog is already visible while the fetch runs.
        /// </summary>
        private void RequestLicenseForm_Shown(object sender, EventArgs e)
        {
            BeginRequest();
        }
        
        /// <summary>
        /// The credential is registered for this exact URI under the Basic scheme. Each request
        /// gets its own cookie container, so cookies set during redirects are kept. If any setup
        /// step throws, the message is shown and the dialog cancels.
        /// </summary>
        private void BeginRequest()
        {
            try
            {
                // create client that authenticates for the given uri...
                System.Net.CredentialCache creds = new System.Net.CredentialCache();
                creds.Add(URI, "Basic", new System.Net.NetworkCredential(Username, Password));

                _request = (HttpWebRequest)(WebRequest.Create(URI));
                _request.AllowAutoRedirect = true;
                _request.CookieContainer = new CookieContainer();
                _request.Credentials = creds;

                LicenseUtils.BeginGetResponse(_request, OnGetResponse);
            }
            catch (Exception ex)
            {
                UIUtils.ShowError(this, ex.Message);
                CancelButton.PerformClick();
            }
        }

        /// <summary>
        /// DialogResult is set before the abort. Calling Abort under the lock keeps it from racing
        /// with OnRequestCompleted clearing _request. The aborted request then reaches
        /// ProcessRequestException with RequestCanceled, which skips the retry prompt.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            lock (this)
            {
                if (_request != null)
                    _request.Abort();
            }
            Close();
        }
   }

    /// <summary>
    /// Product code plus extra name/value pairs that URI appends to the request query.
    /// </summary>
    internal class QueryData
    {
        internal ProductCode productCode;
        internal Dictionary<string, string> parameters;

        internal QueryData()
        {
            parameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// The copy gets its own dictionary, so later edits to its parameters leave the original
        /// unchanged; productCode is assigned directly.
        /// </summary>
        internal QueryData Copy()
        {
            QueryData copy = new QueryData();
            copy.productCode = productCode;
            copy.parameters = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                copy.parameters[pair.Key] = pair.Value;
            }
            return copy;
        }
    }
}
