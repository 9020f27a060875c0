/*
 * Read-only description of a bulk session: a Guid id, a name, a description, a timestamp, an
 * extension data string and an associated Stream. All are supplied to the constructor and exposed
 * through IBulkSessionInfo.
 */
using System;
using System.IO;

namespace InternalInterface
{
    /// <summary>
    /// Default implementation of an IBulkSessionInfo interface.
    /// </summary>
    public class BulkSessionInfo : IBulkSessionInfo
    {
        #region Private instance fields
        private Guid _guid;
        private string _name;
        private string _description;
        private DateTime _timestamp;
        private string _extensionData;
        /// <summary>
        /// Holds the same Stream reference the caller passed. Nothing here opens, rewinds or
        /// disposes it, so closing it stays with the code that created it.
        /// </summary>
        private Stream _stream;
        #endregion

        #region Public instance constructors
        public BulkSessionInfo(Guid guid, string name, string description, DateTime timestamp, string extensionData, Stream stream)
        {
            _guid = guid;
            _name = name;
            _description = description;
            // The timestamp is kept as passed, including its DateTimeKind; no UTC or local
            // conversion happens.
            _timestamp = timestamp;
            _extensionData = extensionData;
            _stream = stream;
        }
        #endregion

        #region IBulkSessionInfo Members
        public Guid ID
        {
            get { return _guid; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public string ExtensionData
        {
            get { return _extensionData; }
        }

        public Stream Stream
        {
            get { return _stream; }
        }
        #endregion
    }
}
