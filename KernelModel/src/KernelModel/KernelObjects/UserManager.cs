/*
 * Keeps an in-memory list of users backed by an XML file under the kernel's data path. The
 * constructor loads the list from that file, or seeds a single default account when nothing is
 * loaded. Lookups match names by case-sensitive ordinal comparison. Each mutating method changes
 * the list and then calls Save, which rewrites the whole users section through PrepareToWrite.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;
using System.Xml;
using PluginInterface;
using KernelModel.PluginInterface;

namespace KernelModel.KernelObjects
{
    public class UserManager
    {
        readonly IKernel kernel;

        public List<User> UsersList
        {
            get => users;
            // Replacing the list here bypasses the duplicate-name check in AddUser and is not
            // persisted until Save is called.
            set => users = value;
        }

        internal string SettingsFile => Path.Combine(kernel.DataPath, "usersettings.xml");

        List<User> users = new List<User>();

        /// <summary>
        /// The list is loaded immediately, so kernel.DataPath must already be usable when this
        /// runs.
        /// </summary>
        public UserManager(IKernel kernel)
        {
            this.kernel = kernel;
            LoadUsers();
        }

        /// <summary>
        /// Takes the first user whose name matches exactly ("Admin" does not match "admin"). It
        /// returns null both for an unknown login and for a wrong password.
        /// </summary>
        public User GetUser(string login, string pass)
        {
            var user = UsersList.FirstOrDefault(candidate => string.CompareOrdinal(candidate.Name, login) == 0);
            return user != null && string.CompareOrdinal(user.Password, pass) == 0 ? user : null;
        }

        /// <summary>
        /// Returns the added name on success. If the name is already taken, it returns string.Empty
        /// and neither the list nor the file changes.
        /// </summary>
        public string AddUser(string name, string password, int level)
        {
            if (UsersList.FirstOrDefault(candidate => string.CompareOrdinal(candidate.Name, name) == 0) == null)
            {
                UsersList.Add(new User { Name = name, Password = password, Level = level });
                Save();
                return name;
            }

            return string.Empty;
        }

        /// <summary>
        /// Unknown names are ignored silently, and the file is written only when a user was found.
        /// SetUserLevel and RemoveUser follow the same pattern.
        /// </summary>
        public void SetUserPassword(string name, string password)
        {
            var user = UsersList.FirstOrDefault(candidate => string.CompareOrdinal(candidate.Name, name) == 0);
            if (user == null)
                return;
            user.Password = password;
            Save();
        }

        public void SetUserLevel(string name, int level)
        {
            var user = UsersList.FirstOrDefault(candidate => string.CompareOrdinal(candidate.Name, name) == 0);
            if (user == null)
                return;
            user.Level = level;
            Save();
        }

        public void RemoveUser(string name)
        {
            var user = UsersList.FirstOrDefault(candidate => string.CompareOrdinal(candidate.Name, name) == 0);
            if (user == null)
                return;
            UsersList.Remove(user);
            Save();
        }

        public bool IsAdminHasNotPassword()
        {
            // True if any user at level 4 has a null or empty password, which includes the default
            // account seeded by LoadUsers.
            return UsersList.Count(candidate => candidate.Level == 4 && string.IsNullOrEmpty(candidate.Password)) > 0;
        }

        void LoadUsers()
        {
            if (File.Exists(SettingsFile))
            {
                var xmlDocument = new XmlDocument();
                // A malformed file throws from Load here, and that exception escapes the
                // constructor.
                xmlDocument.Load(SettingsFile);
                var xmlNodeList = xmlDocument.SelectNodes("//registry/users/user");
                if (xmlNodeList != null)
                {
                    // The list is cleared only once the query has succeeded, so entries from the
                    // file replace any existing ones.
                    UsersList.Clear();
                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        var user = new User();
                        var xmlNode2 = xmlNode.SelectSingleNode("name");
                        // A user element missing name, password or level keeps the User defaults
                        // for that field.
                        if (xmlNode2 != null)
                            user.Name = xmlNode2.InnerText;
                        var xmlNode3 = xmlNode.SelectSingleNode("password");
                        if (xmlNode3 != null)
                            user.Password = SecureIt.ToInsecureString(SecureIt.DecryptString(xmlNode3.InnerText));
                        var xmlNode4 = xmlNode.SelectSingleNode("level");
                        if (xmlNode4 != null)
                            user.Level = Convert.ToInt32(xmlNode4.InnerText);
                        UsersList.Add(user);
                    }
                }
            }
            // An absent file, or one with no user elements, leaves the list empty, and the
            // fallback below then adds an account named "admin" with an empty password at level 4.
            // The seeded account is not saved here.
            if (UsersList.Count != 0)
                return;
            UsersList.Add(new User { Name = "admin", Password = string.Empty, Level = 4 });
        }

        public void Save()
        {
            XmlNode node = null;
            // PrepareToWrite returns the document and sets node to an emptied registry element.
            // The users element is then appended under that registry.
            var xmlDocument = PrepareToWrite(SettingsFile, "users", ref node);
            node = node.AppendChild(xmlDocument.CreateElement("users"));
            foreach (var user in UsersList)
            {
                var userElement = xmlDocument.CreateElement("user");
                var nameElement = xmlDocument.CreateElement("name");
                var passwordElement = xmlDocument.CreateElement("password");
                var levelElement = xmlDocument.CreateElement("level");
                // Each password is passed through SecureIt before it is written, mirroring the
                // Decrypt and ToInsecureString steps in LoadUsers.
                passwordElement.InnerText = SecureIt.EncryptString(SecureIt.ToSecureString(user.Password));
                userElement.AppendChild(nameElement);
                userElement.AppendChild(passwordElement);
                userElement.AppendChild(levelElement);
                levelElement.InnerText = user.Level.ToString();
                nameElement.InnerText = user.Name;
                node.AppendChild(userElement);
            }
            xmlDocument.Save(SettingsFile);
        }

        public static XmlDocument PrepareToWrite(string filename, string rootName, ref XmlNode node)
        {
            var xmlDocument = new XmlDocument();
            if (File.Exists(filename))
            {
                xmlDocument.Load(filename);
                // The first registry element anywhere in the document is reused, and all of its
                // children are removed, not only a previous users element.
                node = xmlDocument.SelectSingleNode("//registry");
                if (node != null)
                {
                    while (node.FirstChild != null)
                        node.RemoveChild(node.FirstChild);
                }
                else
                {
                    var documentElement = xmlDocument.DocumentElement;
                    if (documentElement != null)
                    {
                        var newChild = xmlDocument.CreateElement("registry");
                        // If the document has no root element, node stays null.
                        node = documentElement.AppendChild(newChild);
                    }
                }
            }
            else
            {
                // rootName is used only when the file does not exist yet, producing
                // rootName/registry.
                var xmlElement = xmlDocument.AppendChild(xmlDocument.CreateElement(rootName));
                var xmlElement2 = xmlDocument.CreateElement("registry");
                node = xmlElement.AppendChild(xmlElement2);
            }
            return xmlDocument;
        }
    }
}
