using KernelModel.KernelEvents;
using KernelModel.PluginInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;

namespace KernelModel.KernelObjects
{
    /// <summary>
    /// Represents a collection of groups
    /// </summary>
    public class Groups : IEnumerable<Group>
    {
        #region Publuc Properties
        /// <summary>
        /// Gets-sets the parent <see cref="Application"/> of our <see cref="Groups"/> object.
        /// </summary>
        public Application Owner { get; private set; }
        /// <summary>
        /// Gets the <see cref="Group"/> count of our object.
        /// </summary>
        public int Count => _list.Count;
        #endregion

        #region Constructors
        private readonly List<Group> _list = new List<Group>();
        /// <summary>
        /// Creates a new <see cref="Groups"/> object.
        /// </summary>
        internal Groups(Application owner)
        {
            // The owner supplies the log used for every lookup and removal failure in this class.
            Owner = owner;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Crée un nouveau <see cref="Group"/>.
        /// </summary>
        /// <param name="name">Name of the new group</param>
        /// <returns>the <see cref="Group"/></returns>
        public Group Add(string name)
        {
            // Names are matched exactly and case-sensitively. If a group with this name already
            // exists, it is returned and no second group is made, so Add never creates duplicate
            // names.
            foreach (var group in _list)
            {
                if (group.Name == name)
                {
                    return group;
                }
            }
            var group0 = new Group(this, name);
            _list.Add(group0);
            return group0;
        }

        /// <summary>
        /// Find a <see cref="Group"/> by its <see cref="Group.Name"/>. 
        /// <example>kernelobj.Group("GroupeName")</example>
        /// </summary>
        /// <param name="name">Name of the Group</param>
        /// <returns><b>Group</b>:the Group found, else throws an exception. <see href="https://msdn.microsoft.com/en-us/library/system.argumentexception.aspx">ArgumentException Class</see></returns>
        public Group this[string name]
        {
            get
            {
                foreach (var group in _list)
                {
                    if (group.Name == name)
                    {
                        return group;
                    }
                }
                // A lookup that fails is written to the owner's log as an error before the
                // exception is thrown, so the caller cannot stop it being logged.
                var text = string.Format(Messages.CantFindGroup, name);
                Owner.Log.WriteEntry(text, EventLogEntryType.Error);
                throw new ArgumentException(text);
            }
        }

        /// <summary>
        /// Find a <see cref="Group"/> by its index. 
        /// <example>kernelobj.Group(0)</example>
        /// </summary>
        /// <param name="index">Index of the Group</param>
        /// <exception cref="IndexOutOfRangeException"/>
        /// <returns><b>Group</b>:the Group found, else throws an exception. <see href="https://msdn.microsoft.com/en-us/library/hdzf72f1.aspx"/></returns>
        public Group this[int index]
        {
            get
            {
                var text = string.Empty;
                // Negative indexes and indexes at or past Count both log the same message and
                // throw IndexOutOfRangeException. They do not throw ArgumentOutOfRangeException
                // the way List would.
                if (index >= 0)
                {
                    if (index < Count)
                    {
                        return _list[index];
                    }
                    text = string.Format(Messages.CantFindGroupIndex, index);
                    Owner.Log.WriteEntry(text, EventLogEntryType.Error);
                    throw new IndexOutOfRangeException(text);
                }
                text = string.Format(Messages.CantFindGroupIndex, index);
                Owner.Log.WriteEntry(text, EventLogEntryType.Error);
                throw new IndexOutOfRangeException(text); 
            }
        }
        /// <summary>
        /// Remove a <see cref="Group"/> from the list by its <see cref="Group.Name"/>.
        /// <example>kernelobj.Groups.Remove("Name")</example>
        /// </summary>
        /// <param name="name"></param>
        public void Remove(string name)
        {
            // Only the first group with a matching name is removed. An unknown name is logged and
            // raises ArgumentException, unlike Exists, which just returns false.
            for (var i = 0; i < Count; i++)
            {
                if (_list[i].Name == name)
                {
                    _list.RemoveAt(i);
                    return;
                }
            }
            var text = string.Format(Messages.CantFindGroup, name);
            Owner.Log.WriteEntry(text, EventLogEntryType.Error);
            throw new ArgumentException(text);
        }
        /// <summary>
        /// Determines if a <see cref="Group"/> exists by its <see cref="Group.Name"/>.
        /// <example>kernelObj.Groups.Exists("Name")</example>
        /// </summary>
        /// <param name="name">Name of the <see cref="Group"/></param>
        /// <returns><pb>bool</pb>: true if it exists, false if not</returns>
        public bool Exists(string name)
        {
            return _list.Any((Group g) => g.Name == name);
        }
        /// <summary>
        /// Return <b>true</b> if a sentinel with the given named currently exists in any group.
        /// </summary>
        /// <param name="name">Name of the <see cref="Sentinel"/>.</param>
        /// <returns> <b>true</b> if the <see cref="Sentinel"/> exists, <b>false</b> if not.</returns>
        public bool SentinelExists(string name)
        {
            // This goes through this collection's own enumerator and stops at the first group that
            // reports the sentinel name.
            return this.Any((Group g) => g.Exists(name));
        }

        /// <summary>
        /// Stop check on all <see cref="Group"/> with a Sentinel started.
        /// </summary>
        public void Stop()
        {
            // Every group is told to stop, including groups with no started sentinel.
            foreach (var item in _list)
            {
                item.StopAll();
            }
        }

        /// <summary>
        /// Get the status of all <see cref="Group"/> in the Groups node.
        /// </summary>
        /// <returns> <b>true</b> if any <see cref="Group"/> with a <see cref="Sentinel"/> started, <b>false</b> if none with a <see cref="Sentinel"/> started.</returns>
        public bool HasActiveSentinel()
        {
            // Returns false when there are no groups at all.
            return _list.Any((Group g) => g.HasStarted());
        }
        /// <summary>
        /// Counts the number a running <see cref="Sentinel"/>s in all the group in Groups.
        /// </summary>
        /// <returns> The number of sentinel started.</returns>
        public int RunningCount()
        {
            // A sentinel counts as running when its Started flag is set, whatever other state
            // flags it also carries. Groups with no sentinels add zero, so an empty list gives 0.
            return _list.Sum((Group g) => Enumerable.Count(g, (Sentinel s) => (s.State & SentinelStates.Started) == SentinelStates.Started));
        }
        #endregion

        ////Non-Public
        internal void LoadFromXml(XmlDocument xmlDom)
        {
            // The current groups are dropped before reading, so a document with no root or no
            // Group nodes leaves the collection empty.
            _list.Clear();
            var documentElement = xmlDom.DocumentElement;
            if (documentElement == null)
            {
                return;
            }
            var xmlnodes = documentElement.SelectNodes("Group");
            if (xmlnodes == null)
            {
                return;
            }
            for (var i = 0; i < xmlnodes.Count; i++)
            {
                XmlAttributeCollection attributes = xmlnodes[i].Attributes;
                if (attributes != null)
                {
                    var name = attributes["Name"].Value;
                    // If the XML holds the same Name twice, only the first node is loaded and the
                    // later ones are ignored.
                    if (!Exists(name))
                    {
                        // The group is added to the list before its own content is read from the
                        // node.
                        var group = Add(name);
                        group.LoadFromXml(xmlnodes[i]);
                    }
                }
            }
        }

        ////Non-Public
        internal void WriteToXml(XmlDocument xmlDom, XmlNode xmlParent)
        {
            global::PluginInterface.TraceManager.Instance.WriteInfo("Groups", global::PluginInterface.TracingLevel.Intensive, Dravenex.ServiceMetadata.ServiceName, "Groups_Serialize");
            // Each group writes itself under the parent in list order. That is the same order
            // LoadFromXml reads them back.
            foreach (Group group in _list)
            {
                group.SaveToXml(xmlDom, xmlParent);
            }
            global::PluginInterface.TraceManager.Instance.WriteInfo("Groups", global::PluginInterface.TracingLevel.Intensive, Dravenex.ServiceMetadata.ServiceName, "Groups_SerializeEnd");
        }

        ////Non-Public
        internal void BroadcastEvent(string senderString, string groupName, EventType eventType)
        {
            foreach (Group group in _list)
            {
                foreach (Sentinel sentinel in group)
                {
                    // Only sentinels whose Started flag is set receive the event; stopped ones are
                    // skipped. The same sender, group name and event type go to every started
                    // sentinel in every group.
                    if ((sentinel.State & SentinelStates.Started) == SentinelStates.Started)
                    {
                        Trace.WriteLine(string.Format("Sentinel isn't started {0}", sentinel.Name));
                        sentinel.OnLogEvent(senderString, groupName, eventType);
                        Trace.WriteLine(string.Format("Sentinel enumeration ex '{0}' ", groupName));
                    }
                }
            }
        }
        #region Enumerators, Get and Set
        /// <summary>
        /// Gets the enumerator of our collection
        /// </summary>
        public IEnumerator<Group> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }

}
