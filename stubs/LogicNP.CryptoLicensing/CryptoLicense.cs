// Stand-in for the LogicNP.CryptoLicensing licensing library and its licence service, written for
// this project. It reads what a licence code carries, but no validation key exists here, so no
// licence is ever Valid, and the licence service always refuses.
//
// A licence code here is the base64 of UTF-8 lines "Name=value", each ended by '\n': ID,
// MaxUsageDays, MachineCode, Evaluation and UserData (itself "key=value" pairs joined by a
// separator, e.g. '#'). A code cut short (being typed) carries only its whole lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace LogicNP.CryptoLicensing
{
    public enum LicenseStorageMode { None, Registry }

    public enum LicenseStatus { NotValidated, Valid, InvalidSignature, LicenseCodeMissing }

    public class CryptoLicense
    {
        private string m_licenseCode;
        private string m_registryStoragePath;

        public CryptoLicense()
        {
            StorageMode = LicenseStorageMode.Registry;
            RegistryStoragePath = @"HKCR\LogicNP.CryptoLicensing\Licenses";
        }

        public LicenseStorageMode StorageMode { get; set; }
        public string LicenseServiceURL { get; set; }
        public string LicenseServiceSettingsFilePath { get; set; }

        /// <summary>
        /// Kept, but nothing can be validated with it: no validation key exists here.
        /// </summary>
        public string ValidationKey { get; set; }

        /// <summary>
        /// The registry key ("HKCR\...") under which the licence code is stored; it is created if
        /// it does not exist.
        /// </summary>
        public string RegistryStoragePath
        {
            get { return m_registryStoragePath; }
            set
            {
                m_registryStoragePath = value;
                Registry.ClassesRoot.CreateSubKey(value.Substring(5)).Close();
            }
        }

        /// <summary>
        /// The licence code; with registry storage, the stored one until another is set.
        /// </summary>
        public string LicenseCode
        {
            get
            {
                if (m_licenseCode == null && StorageMode == LicenseStorageMode.Registry)
                {
                    using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(RegistryStoragePath.Substring(5)))
                        m_licenseCode = key == null ? null : key.GetValue("LicenseCode") as string;
                }
                return m_licenseCode ?? "";
            }
            set { m_licenseCode = value; }
        }

        private Dictionary<string, string> Fields
        {
            get
            {
                Dictionary<string, string> fields = new Dictionary<string, string>();
                try
                {
                    string text = Encoding.UTF8.GetString(Convert.FromBase64String(LicenseCode.Trim()));
                    foreach (string line in text.Substring(0, text.LastIndexOf('\n') + 1).Split('\n'))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0)
                            fields[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                    }
                }
                catch (FormatException)
                {
                }
                return fields;
            }
        }

        private string Field(string name)
        {
            string value;
            return Fields.TryGetValue(name, out value) ? value : "";
        }

        public long ID
        {
            get { long id; return long.TryParse(Field("ID"), out id) ? id : 0; }
        }

        public int MaxUsageDays
        {
            get { int days; return int.TryParse(Field("MaxUsageDays"), out days) ? days : 0; }
        }

        public string UserData
        {
            get { return Field("UserData"); }
        }

        public string MachineCodeAsString
        {
            get { return Field("MachineCode"); }
        }

        public bool IsEvaluationLicense()
        {
            return string.Compare(Field("Evaluation"), "true", true) == 0;
        }

        /// <summary>
        /// The "key=value" pairs of the user data, split at the separator.
        /// </summary>
        public Hashtable ParseUserData(string separator)
        {
            Hashtable pairs = new Hashtable();
            foreach (string pair in UserData.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                if (i > 0)
                    pairs[pair.Substring(0, i)] = pair.Substring(i + 1);
            }
            return pairs;
        }

        /// <summary>
        /// Never Valid: a licence is valid only when its signature checks with the validation
        /// key, and none exists here.
        /// </summary>
        public LicenseStatus Status
        {
            get { return LicenseCode.Trim().Length == 0 ? LicenseStatus.LicenseCodeMissing : LicenseStatus.InvalidSignature; }
        }

        public Exception GetStatusException(LicenseStatus status)
        {
            return new Exception("The licence status is " + status + ".");
        }

        /// <summary>
        /// The licence service: it always refuses.
        /// </summary>
        public bool GetLicenseFromProfile(string profileName, string userData)
        {
            return false;
        }

        public void Save()
        {
            if (StorageMode != LicenseStorageMode.Registry)
                return;
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(RegistryStoragePath.Substring(5)))
                key.SetValue("LicenseCode", LicenseCode);
        }

        /// <summary>
        /// Removes the stored licence and returns the code that proves it.
        /// </summary>
        public string Deactivate()
        {
            string code = Convert.ToBase64String(Encoding.UTF8.GetBytes(
                "ID=" + ID + "\nDeactivated=" + GetLocalMachineCodeAsString()));
            if (StorageMode == LicenseStorageMode.Registry)
            {
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(RegistryStoragePath.Substring(5)))
                    key.DeleteValue("LicenseCode", false);
            }
            m_licenseCode = "";
            return code;
        }

        /// <summary>
        /// This machine's code: a hash of its name.
        /// </summary>
        public string GetLocalMachineCodeAsString()
        {
            using (SHA1 sha = SHA1.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName)).Take(8).Select(b => b.ToString("X2")));
        }
    }
}
