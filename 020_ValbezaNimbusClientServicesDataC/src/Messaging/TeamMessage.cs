/*
 * Team notification message. It holds a header of local send time and sender address, plus lists
 * of events and items, and uses nested data contracts for the user, the application, item ids and
 * event properties. ToString caches the text built by refreshStringRep.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract.Messaging
{
    [DataContract()]
    public class TeamMessage
    {
        /// <summary>
        /// Stamps SentTime with the local time at construction; Events and Items stay null until
        /// they are assigned.
        /// </summary>
        public TeamMessage()
        {
            this.SentTime = DateTime.Now;
        }

        #region Header
        [DataMember()]
        public DateTime SentTime { get; set; }

        [DataMember()]
        public TMAddress Sender { get; set; }
        #endregion

        [DataMember()]
        public List<TMEventInfo> Events { get; set; }

        [DataMember()]
        public List<TMItem> Items { get; set; }

        /// <summary>
        /// Cached text for ToString. It is not a DataMember, so it is not serialized and is rebuilt
        /// on the first ToString after deserialization.
        /// </summary>
        private string _strRep = null;

        /// <summary>
        /// Builds the text only once. Later changes to Sender, Events or Items do not show until
        /// refreshStringRep is called.
        /// </summary>
        public override string ToString()
        {
            if (_strRep == null)
                refreshStringRep();

            return _strRep;
        }

        /// <summary>
        /// Needs Sender, its UserInfo and ApplicationInfo, Events and Items all set, and each item
        /// holding at least one id; otherwise it throws. Only the first id of each item is shown.
        /// For example, events Lock and Unlock with one item of id 42 give ..., for events[2]:
        /// {Lock,Unlock}, items[1]: {42}.
        /// </summary>
        public void refreshStringRep()
        {
            _strRep = GetType().Name +
                            " sent at:" + SentTime +
                            ", by:" + Sender.UserInfo.FullName +
                            ", from:" + Sender.ApplicationInfo.Name +
                            " {" + Sender.SessionId + "}" +
                            ", for events[" + Events.Count + "]: {" + string.Join(",", Events.ConvertAll<string>(e => e.Action.ToString()).ToArray()) + "}" +
                            ", items[" + Items.Count + "]: {" +
                            string.Join(",",
                                Items.ConvertAll<string>(item => item.ItemIds[0].Value.ToString()).ToArray())
                            + "}";
        }
    }

    [DataContract()]
    public class TMAddress
    {
        /// <summary>
        /// Builds the nested user and application info from the flat arguments; userEmail goes into
        /// PresenceId.
        /// </summary>
        public TMAddress(string userName, string userEmail, string appName, string appVersion, string computerName, Guid sessionId)
        {
            this.UserInfo = new TMUserInfo
            {
                FullName = userName,
                PresenceId = userEmail
            };
            this.ApplicationInfo = new TMApplicationInfo
            {
                Name = appName,
                Version = appVersion
            };
            this.ComputerName = computerName;
            this.SessionId = sessionId;
        }

        [DataMember()]
        public TMUserInfo UserInfo { get; set; }

        [DataMember()]
        public TMApplicationInfo ApplicationInfo { get; set; }

        [DataMember()]
        public string ComputerName { get; set; }

        [DataMember()]
        public Guid SessionId { get; set; }
    }

    [DataContract()]
    public class TMUserInfo
    {
        [DataMember()]
        public string FullName { get; set; }

        [DataMember()]
        public string PresenceId { get; set; }
    }

    [DataContract()]
    public class TMApplicationInfo
    {
        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public string Version { get; set; }
    }

    [DataContract()]
    public class TMItem
    {
        /// <summary>
        /// Starts with empty ItemIds and Properties lists; at least one id must be added before
        /// TeamMessage.refreshStringRep can print the item.
        /// </summary>
        public TMItem(ItemType type)
        {
            this.Type = type;
            this.ItemIds = new List<TMItemId>();
            this.Properties = new List<KeyValuePair<string, object>>();
        }

        [DataMember()]
        public ItemType Type { get; set; }

        [DataMember()]
        public List<TMItemId> ItemIds { get; set; }

        [DataMember()]
        public List<KeyValuePair<string, object>> Properties { get; set; }
    }

    [DataContract()]
    public class TMItemId
    {
        /// <summary>
        /// Value is typed object, so the data contract serializer needs non-primitive runtime types
        /// registered as known types. The first id's Value is what TeamMessage prints.
        /// </summary>
        public TMItemId(object value, string valueType, string v_namespace)
        {
            this.Value = value;
            this.ValueType = valueType;
            this.Namespace = v_namespace;
        }

        [DataMember()]
        public object Value { get; set; }

        [DataMember()]
        public string ValueType { get; set; }

        [DataMember()]
        public string Namespace { get; set; }
    }

    [DataContract()]
    public class TMEventInfo
    {
        /// <summary>
        /// Sets OccurTime to the local time now and starts with an empty property list.
        /// </summary>
        public TMEventInfo(EventAction action)
        {
            this.Action = action;
            this.OccurTime = DateTime.Now;
            this.Properties = new List<TMEventProperty>();
        }

        [DataMember()]
        public DateTime OccurTime { get; set; }

        [DataMember()]
        public EventAction Action { get; set; }

        [DataMember()]
        public List<TMEventProperty> Properties { get; set; }
    }

    [DataContract()]
    public class TMEventProperty
    {
        /// <summary>
        /// Records one property change as a name with new and old values, both typed object.
        /// </summary>
        public TMEventProperty(string name, object newValue, object oldValue)
        {
            this.Name = name;
            this.NewValue = newValue;
            this.OldValue = oldValue;
        }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public object NewValue { get; set; }

        [DataMember()]
        public object OldValue { get; set; }
    }

    /// <summary>
    /// No explicit values: PI is 0 and is the value of an unset Type.
    /// </summary>
    [DataContract()]
    public enum ItemType
    {
        [EnumMember()]
        PI,
        [EnumMember()]
        Folder,
        [EnumMember()]
        Unknown,
    }

    /// <summary>
    /// Implicit numbering runs from Lock = 0 to Unknown = 8, so an unset Action reads as Lock.
    /// Inserting a member shifts the numbers of every member after it.
    /// </summary>
    [DataContract()]
    public enum EventAction
    {
        [EnumMember()]
        Lock,
        [EnumMember()]
        Unlock,
        [EnumMember()]
        NewVersion,
        [EnumMember()]
        Released,
        [EnumMember()]
        Renamed,
        [EnumMember()]
        Moved,
        [EnumMember()]
        Deleted,
        [EnumMember()]
        NewLocalVersion,
        [EnumMember()]
        Unknown,
    }
}
