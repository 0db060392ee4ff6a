/*
 * Thread-safe map from numeric keys to names; every member takes the same lock, Set overwrites an
 * existing entry and Remove ignores unknown keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace KernelModel.KernelObjects
{
    public class JobsRecipient
    {
        readonly private object syncRoot = new object();
        readonly private Dictionary<UInt32, String> recipients = new Dictionary<UInt32, String>();
        public void Set(UInt32 key, String name) { lock (syncRoot) recipients[key] = name; }
        public void Remove(UInt32 key) { lock (syncRoot) if (recipients.ContainsKey(key)) recipients.Remove(key); }
        public String Recipient(UInt32 key) { lock (syncRoot) return recipients.ContainsKey(key) ? recipients[key] : String.Empty; }
        /// <summary>
        /// Scans every entry and returns true when any key maps to exactly this name, so several
        /// keys may share one name.
        /// </summary>
        public Boolean Required(String name) {lock (syncRoot) return recipients.Any(e => e.Value == name);}
    }
}
