// Stand-in for the NCMB Unity SDK's NCMBException and NCMBObject (a record of a data-store class).
// Saves and deletes really write the local store (see NCMBStore.cs); the callbacks are the SDK's
// delegates in src/NCMB/NCMBSDK.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using NCMB.Internal;

namespace NCMB
{
    /// <summary> An error answered by the server (or the store that stands in for it). </summary>
    public class NCMBException : Exception
    {
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }

        public NCMBException() : this("E000000", "NCMB error") { }
        public NCMBException(string message) : this("E000000", message) { }
        public NCMBException(Exception error) : base(error.Message, error)
        {
            ErrorCode = "E500001";
            ErrorMessage = error.Message;
        }
        public NCMBException(string code, string message) : base(message)
        {
            ErrorCode = code;
            ErrorMessage = message;
        }
    }

    public class NCMBObject
    {
        static readonly string[] s_Reserved = { "objectId", "createDate", "updateDate", "acl" };
        readonly Dictionary<string, object> m_Fields = new Dictionary<string, object>();

        public NCMBObject(string className)
        {
            if (string.IsNullOrEmpty(className)) { throw new NCMBException(new ArgumentException("Class name is required.")); }
            ClassName = className;
        }

        public string ClassName { get; private set; }
        public string ObjectId { get; set; }
        public DateTime? CreateDate { get; private set; }
        public DateTime? UpdateDate { get; private set; }

        /// <summary> A field; like the SDK, reading a key the record does not have throws. </summary>
        public object this[string key]
        {
            get
            {
                object value;
                if (!m_Fields.TryGetValue(key, out value))
                {
                    throw new NCMBException(new ArgumentException("The given key was not present in the dictionary."));
                }
                return value;
            }
            set
            {
                if (string.IsNullOrEmpty(key) || s_Reserved.Contains(key))
                {
                    throw new NCMBException(new ArgumentException("Invalid key '" + key + "'."));
                }
                m_Fields[key] = value;
            }
        }

        /// <summary> A record read from the store. </summary>
        internal static NCMBObject FromRecord(string className, JObject record)
        {
            var obj = new NCMBObject(className);
            obj.TakeDates(record);
            foreach (var p in record.Properties().Where(p => !s_Reserved.Contains(p.Name)))
            {
                obj.m_Fields[p.Name] = NCMBStore.FromToken(p.Value);
            }
            return obj;
        }

        void TakeDates(JObject record)
        {
            ObjectId = (string)record["objectId"];
            CreateDate = ParseDate((string)record["createDate"]);
            UpdateDate = ParseDate((string)record["updateDate"]);
        }

        static DateTime? ParseDate(string iso)
        {
            DateTime d;
            return DateTime.TryParseExact(iso, NCMBStore.DateFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out d) ? d : (DateTime?)null;
        }

        public void SaveAsync() { SaveAsync(null); }

        /// <summary> Creates the record (a new objectId and dates) or updates the one with this objectId. </summary>
        public void SaveAsync(NCMBCallback callback)
        {
            // The request carries the fields as they are now.
            var body = new JObject();
            foreach (var f in m_Fields) { body[f.Key] = NCMBStore.ToToken(f.Value); }
            var id = ObjectId;
            NCMBStore.Reply(() =>
            {
                JObject saved = null;
                var error = NCMBStore.Try(() =>
                {
                    var records = NCMBStore.Load(ClassName);
                    var now = NCMBStore.Now();
                    if (id == null)
                    {
                        saved = new JObject { ["objectId"] = NCMBStore.NewObjectId(), ["createDate"] = now, ["updateDate"] = now };
                        records.Add(saved);
                    }
                    else
                    {
                        saved = records.FirstOrDefault(r => (string)r["objectId"] == id);
                        if (saved == null) { throw new NCMBException("E404001", "No data available."); }
                        saved["updateDate"] = now;
                    }
                    foreach (var p in body.Properties()) { saved[p.Name] = p.Value; }
                    NCMBStore.Save(ClassName, records);
                });
                if (error == null) { TakeDates(saved); }
                if (callback != null) { callback(error); }
            });
        }

        public void DeleteAsync() { DeleteAsync(null); }

        public void DeleteAsync(NCMBCallback callback)
        {
            var id = ObjectId;
            NCMBStore.Reply(() =>
            {
                var error = NCMBStore.Try(() =>
                {
                    var records = NCMBStore.Load(ClassName);
                    if (id == null || records.RemoveAll(r => (string)r["objectId"] == id) == 0)
                    {
                        throw new NCMBException("E404001", "No data available.");
                    }
                    NCMBStore.Save(ClassName, records);
                });
                if (callback != null) { callback(error); }
            });
        }
    }
}
