using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using Dravenex;
using PluginInterface;

namespace KernelModel.KernelObjects
{
    /// <summary>
    /// Named set of Sentinels.
    /// </summary>
    public class Group : IEnumerable<Sentinel>
    {
        private string name;

        private Groups owner;

        private readonly List<Sentinel> sentinels = new List<Sentinel>();

        /// <summary>
        /// Gets or sets this Group's name.
        /// </summary>
        /// <value>The name of the group.</value>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="Groups"/> instance that owns this <see cref="Group"/>.
        /// </summary>
        public Groups Owner
        {
            get
            {
                return this.owner;
            }
            private set
            {
                this.owner = value;
            }
        }

        /// <summary>
        /// Gets the number of <see cref="Sentinel"/>s in this <see cref="Group"/>.
        /// </summary>
        public int Count
        {
            get
            {
                return this.sentinels.Count;
            }
        }

        internal Group(Groups owner, string name)
        {
            this.Owner = owner;
            this.Name = name;
        }

        #region IEnumerable<Sentinel> Members

        /// <summary>
        /// Provides a typed enumerator for this <see cref="Group"/>
        /// </summary>
        /// <returns>A typed enumerator on the <see cref="Sentinel"/>s in this <see cref="Group"/>.</returns>
        public IEnumerator<Sentinel> GetEnumerator()
        {
            return this.sentinels.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Creates a new <see cref="Sentinel"/>, adds it to this <see cref="Group"/>, and returns it.
        /// If a <see cref="Sentinel"/> with that name is already part of the group, that one is returned.
        /// </summary>
        /// <param name="name">The name of the Sentinel to add to the <see cref="Group"/>.</param>
        /// <returns><see cref="Sentinel"/> newly created</returns>
        public Sentinel Add(string name)
        {
            // Names are compared with ordinal, case-sensitive string equality, so "Web" and "web"
            // are two different members.
            foreach (Sentinel sentinel in this.sentinels)
            {
                if (sentinel.Name == name)
                {
                    return sentinel;
                }
            }
            // The new Sentinel keeps a reference to this Group, so Sentinels are created only
            // through Add, never outside the group.
            Sentinel newSentinel = new Sentinel(this, name);
            this.sentinels.Add(newSentinel);
            return newSentinel;
        }

        /// <summary>
        /// Gets a <see cref="Sentinel"/> object from its name.
        /// </summary>
        public Sentinel this[string name]
        {
            get
            {
                foreach (Sentinel sentinel in this.sentinels)
                {
                    if (sentinel.Name == name)
                    {
                        return sentinel;
                    }
                }
                string errorMessage = string.Format("Sentinel {0} is not part of the group", name);
                // Reaching the log goes through the owning Groups and its owner, so a Group built
                // with a null owner fails here with a null reference instead of the
                // ArgumentException.
                this.Owner.Owner.Log.WriteEntry(errorMessage, EventLogEntryType.Error);
                throw new ArgumentException(errorMessage);
            }
        }

        /// <summary>
        /// Gets a <see cref="Sentinel"/> object from its index.
        /// </summary>
        /// <param name="index">The index of the <see cref="Sentinel"/> to retrieve.</param>
        public Sentinel this[int index]
        {
            get
            {
                // A negative index and one at or past Count both raise IndexOutOfRangeException
                // after logging, not the ArgumentOutOfRangeException the list itself would throw.
                if (index < 0)
                {
                    string errorMessage = string.Format("{0} is too small", index);
                    this.Owner.Owner.Log.WriteEntry(errorMessage, EventLogEntryType.Error);
                    throw new IndexOutOfRangeException(errorMessage);
                }
                if (index >= this.Count)
                {
                    string errorMessage = string.Format("{0} is too large", index);
                    this.Owner.Owner.Log.WriteEntry(errorMessage, EventLogEntryType.Error);
                    throw new IndexOutOfRangeException(errorMessage);
                }
                return this.sentinels[index];
            }
        }

        /// <summary>
        /// Deletes a <see cref="Sentinel"/> from a <see cref="Group"/>.
        /// </summary>
        /// <param name="name">The name of the sentinel to remove.</param>
        /// <remarks>If the sentinel is not part of the group, the error is logged and an
        /// <see cref="ArgumentException"/> is thrown.</remarks>
        public void Remove(string name)
        {
            // Only the first match is removed; this is enough because Add and LoadFromXml never
            // allow two members with the same name.
            for (int i = 0; i < this.Count; i++)
            {
                if (this.sentinels[i].Name == name)
                {
                    this.sentinels.RemoveAt(i);
                    return;
                }
            }
            string errorMessage = string.Format("Sentinel {0} is not part of the group", name);
            this.Owner.Owner.Log.WriteEntry(errorMessage, EventLogEntryType.Error);
            throw new ArgumentException(errorMessage);
        }

        /// <summary>
        /// Checks to see whether the provided name exists in the collection.
        /// </summary>
        /// <param name="name">The name to check.</param>
        /// <returns>True or False depending upon the existence of <paramref name="name"/>.</returns>
        public bool Exists(string name)
        {
            return this.sentinels.Any(sentinel => sentinel.Name == name);
        }

        #region internal

        internal void StopAll()
        {
            // Members are stopped one by one in list order; if one Stop throws, the members after
            // it are left untouched.
            foreach (Sentinel sentinel in this.sentinels)
            {
                sentinel.Stop();
            }
        }

        internal bool HasStarted()
        {
            // State is treated as a set of flags, so any member whose state includes Started
            // counts as running, whatever other flags it also carries.
            return this.sentinels.Any(sentinel => (sentinel.State & SentinelStates.Started) != 0);
        }

        internal void LoadFromXml(XmlNode groupNode)
        {
            int  sepi  = 0;
            XmlNode     sepn  = null; 
            XmlAttributeCollection
                attr  = null; string
                name  = null;
            XmlNodeList sepns = groupNode.ChildNodes;

            for ( ; sepi < sepns.Count; sepi++  )
            {
                sepn = sepns[sepi];

                // Whitespace, comments and any other child elements are ignored; only elements
                // named exactly "Sentinel" become members.
                if ( sepn.Name != "Sentinel" ) { continue; }

                attr = sepn.Attributes;
                // Only non-element nodes have no attribute collection, so this guard mainly skips
                // text and comment nodes that happen to share the name.
                if ( attr == null ) { continue; }

                // Only the first Sentinel with a given name is loaded; later duplicates are
                // skipped here, so an existing member keeps the config it already has.
                name = attr["name"].Value;
                if ( Exists(name) ) { continue; }

                Add(name).LoadConfig(sepns[sepi]);
            }	//	 endfor
        }   //end LoadFromXml

        internal void SaveToXml(XmlDocument xmldoc, XmlNode groupsNode)
        {
            // The Enter and Leave traces bracket the save; a Sentinel that throws leaves an Enter
            // with no matching Leave.
            TraceManager.Instance.WriteInfo("KernelModel.KernelObjects", TracingLevel.LessDetails, ServiceMetadata.ServiceName, "Enter Save (Name={0})", this.Name);
            XmlElement groupNode = xmldoc.CreateElement("Group");
            groupNode.SetAttribute("Name", this.Name);
            // The element is attached to the parent before the Sentinels write into it, so each
            // member's config ends up under this Group's element in list order.
            XmlNode newGroupNode = groupsNode.AppendChild(groupNode);
            foreach (Sentinel sentinel in this.sentinels)
            {
                sentinel.SaveConfig(xmldoc, newGroupNode);
            }
            TraceManager.Instance.WriteInfo("KernelModel.KernelObjects", TracingLevel.LessDetails, ServiceMetadata.ServiceName, "Leave Save");
        }

        #endregion

    }   //end class Group

}   //end namespace KernelModel.KernelObjects
