/*
 * Mutable error status that carries an ErrorType, an optional message and a server operation time.
 * Succeed is true only while the code is NoError.
 */
using System;

namespace InternalInterface
{
    public class PDMErrorStatus : IErrorStatus
    {
        private ErrorType _errType;
        private string _msg;
        private long _serverTime;

        public PDMErrorStatus() : this(ErrorType.NoError, null)
        {
        }

        public PDMErrorStatus(ErrorType errType) : this(errType, null)
        {
        }

        public PDMErrorStatus(ErrorType errType, string errMsg)
        {
            _errType = errType;
            _msg = errMsg;
        }

        public override string ToString()
        {
            // The output always starts with a space. When the message is null or empty it ends
            // with a bare separator, for example " NoError ".
            return string.Format(" {0} {1}", _errType, string.IsNullOrEmpty(_msg) ? "" : _msg);
        }

        public static PDMErrorStatus NoError
        {
            // Returns a new instance on every access, so a caller that changes the result does not
            // affect anyone else's copy.
            get { return new PDMErrorStatus(ErrorType.NoError); }
        }

        #region IErrorStatus Members

        public ErrorType ErrorCode
        {
            get { return _errType; }
            set { _errType = value; }
        }

        public string Message
        {
            get { return _msg; }
            set { _msg = value; }
        }

        public bool Succeed
        {
            get { return _errType.Equals(ErrorType.NoError); }
        }

        /// <summary>
        /// Gets or sets the server operation time for retrieval of object information.
        /// </summary>
        public long ServerOperTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        #endregion
    }
}
