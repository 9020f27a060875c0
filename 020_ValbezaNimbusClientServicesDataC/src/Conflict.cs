/*
 * Data contract for one conflict, holding its ConflictType, category, name and description. The
 * four-argument constructor fills every field, and because the setters are protected, outside code
 * has no other way to set them. The parameterless constructor leaves the strings null and Type at
 * Warning (0).
 */
using System;
using System.Runtime.Serialization;
using Valbeza.Nimbus.ClientServices.DataContract;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    [DataContract()]
    public class Conflict
    {
        protected ConflictType confType;
        protected String category;
        protected string name;

        protected String description;

        public Conflict(ConflictType type, String category, String name, String description)
        {
            this.confType = type;
            this.category = category;
            this.name = name;
            this.description = description;
        }

       
        public Conflict()
        { 
        }

        /// <summary>
        /// DataMember sits on the properties rather than the fields, so serialization goes through
        /// these protected setters.
        /// </summary>
        [DataMember()]
        public ConflictType Type
        {
            get { return confType; }
            protected set { confType = value; }
        }

        [DataMember()]
        public string Category
        {
            get { return category; }
            protected set { category = value; }
        }

        [DataMember()]
        public string Name
        {
            get { return name; }
            protected set { name = value; }
        }

        [DataMember()]
        public String Description
        {
            get {  return description; }
            protected set { description = value; }
        }

    }
}
