// Stand-in for the NCMB Unity SDK's NCMBQuery<T>: a search of one data-store class, run against
// the local store (see NCMBStore.cs). It really filters (WhereEqualTo), orders (OrderByAscending)
// and limits (Limit; the server's default is 100 records), and answers on the next frame. An
// absent class answers an empty list, as the server does.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using NCMB.Internal;

namespace NCMB
{
    public class NCMBQuery<T> where T : NCMBObject
    {
        readonly string m_ClassName;
        readonly List<KeyValuePair<string, JToken>> m_Equal = new List<KeyValuePair<string, JToken>>();
        string m_Order;
        int m_Limit = 100;

        public NCMBQuery(string className)
        {
            m_ClassName = className;
        }

        /// <summary> Records found per search: 1 to 1000 (the server's range). </summary>
        public int Limit
        {
            get { return m_Limit; }
            set
            {
                if (value < 1 || value > 1000) { throw new NCMBException(new ArgumentException("Limit must be between 1 and 1000.")); }
                m_Limit = value;
            }
        }

        public NCMBQuery<T> WhereEqualTo(string key, object value)
        {
            m_Equal.RemoveAll(c => c.Key == key);
            m_Equal.Add(new KeyValuePair<string, JToken>(key, NCMBStore.ToToken(value)));
            return this;
        }

        /// <summary> Replaces the order with this key, ascending (records without the key first). </summary>
        public NCMBQuery<T> OrderByAscending(string key)
        {
            m_Order = key;
            return this;
        }

        public void FindAsync(NCMBQueryCallback<T> callback)
        {
            // The request carries the conditions as they are now.
            var equal = m_Equal.ToList();
            var order = m_Order;
            var limit = m_Limit;
            NCMBStore.Reply(() =>
            {
                List<T> found = null;
                var error = NCMBStore.Try(() =>
                {
                    // A missing field counts as null, as on the server; the sort is stable.
                    IEnumerable<JObject> records = NCMBStore.Load(m_ClassName)
                        .Where(r => equal.All(c => NCMBStore.Compare(r[c.Key], c.Value) == 0));
                    if (order != null)
                    {
                        records = records.OrderBy(r => r[order], Comparer<JToken>.Create(NCMBStore.Compare));
                    }
                    found = records.Take(limit).Select(r => (T)NCMBObject.FromRecord(m_ClassName, r)).ToList();
                });
                if (callback != null) { callback(found, error); }
            });
        }
    }
}
