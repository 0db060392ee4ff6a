using System;
using System.Linq;
using System.Collections.Generic;

namespace Dravenex
{
    public class SecureDecrypt
    {
        #region Variables

        private DeviceSettings settings;

        private readonly FenritorCrypto crypto;
		
		private static readonly byte[] encryptedSettings = { 0x00 };


        public enum DecryptPassword
        {
            ServerPassword = 1,
            ClientPassword = 2
        };

        private struct DeviceSettings
        {
            public string ProductName;
            public string ModelName;
            public string Language;
            public string ServerKey;
            public string ClientKey;
            public string SerialNumber;
            public string FirmwareVersion;
            public string Hostname;
            public string Location;
            public string Manufacturer;
            public string Description;
            public string Revision;
            public string Owner;
            public string Comment;
            public string Address;
            public uint Timeout;
            public string Username;
            public string Department;
            public string Domain;
        }

        #endregion

        #region Constructors

        public SecureDecrypt()
        {
            crypto = new FenritorCrypto();
        }

        #endregion

		#region Methods

        public string EncryptText(string text, DecryptPassword pass)
        {
            string decryptedString = "";
            string password = string.Empty;
            byte[] pecwlc = new byte[encryptedSettings.Length];

            Array.Copy(encryptedSettings, pecwlc, encryptedSettings.Length);

            if (Decrypt(pecwlc))
            {
                switch (pass)
                {
                    case DecryptPassword.ServerPassword:
                        password = settings.ServerKey;
                        break;
                    case DecryptPassword.ClientPassword:
                        password = settings.ClientKey;
                        break;
                }
            }

            if (!Encrypt(text, ref decryptedString, password)) return string.Empty;
            return decryptedString;
        }
        public string DecryptText(string text, DecryptPassword pass)
        {
            string decryptedString = "";
            string password = string.Empty;
            byte[] pecwlc = new byte[encryptedSettings.Length];

            Array.Copy(encryptedSettings, pecwlc, encryptedSettings.Length);

            if (Decrypt(pecwlc))
            {
                switch (pass)
                {
                    case DecryptPassword.ServerPassword:
                        password = settings.ServerKey;
                        break;
                    case DecryptPassword.ClientPassword:
                        password = settings.ClientKey;
                        break;
                }
            }

            if (!Decrypt(text, ref decryptedString, password)) return string.Empty;
            return decryptedString;
        }

        private bool Decrypt(byte[] fileBuffer)
        {
            int aarray = 0;
            List<string> loadData = new List<string>();
            if (Decrypt(fileBuffer, loadData, ResourceStrings.LookupString(19004), false) == 19)
            {
                parseLoadData(loadData);

                settings.ProductName = loadData[aarray++];
                settings.ModelName = loadData[aarray++];
                settings.Language = loadData[aarray++];
                settings.ServerKey = loadData[aarray++];
                settings.ClientKey = loadData[aarray++];
                settings.SerialNumber = loadData[aarray++];
                settings.FirmwareVersion = loadData[aarray++];
                settings.Hostname = loadData[aarray++];
                settings.Location = loadData[aarray++];
                settings.Manufacturer = loadData[aarray++];
                settings.Description = loadData[aarray++];
                settings.Revision = loadData[aarray++];
                settings.Owner = loadData[aarray++];
                settings.Comment = loadData[aarray++];
                settings.Address = loadData[aarray++];
                settings.Timeout = uint.Parse(loadData[aarray++]);
                settings.Username = loadData[aarray++];
                settings.Department = loadData[aarray++];
                settings.Domain = loadData[aarray++];

                return true;
            }
            else return false;
        }

        private void parseLoadData(List<string> loadData)
        {
            for (int cb = 0; cb < loadData.Count; cb++)
            {
                string stringData = loadData[cb];
                int indexC = stringData.IndexOf('@');

                if (indexC > -1)
                {
                    loadData[cb] = stringData.Substring(indexC + 1);
                }
            }
        }

        private int Decrypt(byte[] buffer, List<string> loadData, string pass, bool Encrypt)
        {
            List<int> credentials = new List<int>();

            int nextField = 0;
            loadData.Clear();
            if (buffer != null && buffer.Length > 0)
            {
                byte[] enOrDec = Encrypt ? crypto.EncryptRC4(buffer, pass) : crypto.DecryptRC4(buffer, pass);

                for (nextField = 0; nextField < enOrDec.Length; nextField++)
                {
                    if (enOrDec[nextField] != 10 || nextField == 0 || enOrDec[nextField - 1] != 13)
                    {
                        if (enOrDec[nextField] == 13)
                            continue;
                        credentials.Add(nextField);
                        continue;
                    }
                    if (credentials.Count > 0)
                        loadData.Add(credentials.Aggregate(string.Empty, (f, index) => f + Convert.ToChar(enOrDec[index]).ToString()));
                    credentials.Clear();
                }
            }
            return loadData.Count;
        }

        private bool Encrypt(string text, ref string decryptedText, string password)
        {
            byte[] result = crypto.EncryptRC4(System.Text.Encoding.ASCII.GetBytes(text), password);
            decryptedText = result.Aggregate(decryptedText, (current, c) => current + c.ToString(ResourceStrings.LookupString(19363)));

            return decryptedText.Length > 0;
        }

        private bool Decrypt(string text, ref string decryptedText, string password)
        {
            byte[] fBuff = new byte[text.Length / 3];

            for (int i = 0; i < fBuff.Length; i++)
            {
                fBuff[i] = Convert.ToByte(text.Substring(3 * i, 3));
            }

            byte[] result = crypto.DecryptRC4(fBuff, password);

            decryptedText = result.Aggregate(decryptedText, (current, c) => current + System.Convert.ToChar(c).ToString());

            return decryptedText.Length > 0;
        }

        #endregion
    }
}
