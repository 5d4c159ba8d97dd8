/*
 * Runs a registry-backed trial and license check. CheckRegister first asks CheckLisence whether
 * the stored "7k" value equals the sum of the dotted parts of the host's first address. If it does
 * not, CheckRegister either records today's date, encoded in "sd", as the first run or counts a
 * 30-day evaluation from that stored date. License and trial values live under
 * Software\HWC\Security in HKEY_CURRENT_USER, while SetRecord and GetRecord use
 * Software\HWC\Settings. ClearTrailRecord deletes the Security subtree, so the next CheckRegister
 * call starts a new first run.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Resources;
using System.Net;
namespace Security
{
    public class CSecurity
    {
        public bool CheckRegister(object obj)
        {
            if (CheckLisence(obj)) return true;
            DateTime time = DateTime.Today;
            int a = time.Day * 5;
            int b = time.Month * 4;
            int c = time.Year * 3;
            string subKey = @"HKEY_CURRENT_USER\Software\HWC\Security";
            // GetValue returns null when the key or value is absent, which selects the first-run
            // branch.
            string[] ver = (string[])Registry.GetValue(subKey, "sd", null);
            if (ver == null)
            {
                ver = new string[] { a.ToString(), b.ToString(), c.ToString() };
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\HWC\Security", "sd", ver);
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\HWC\Security", "as", "100", RegistryValueKind.QWord);
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\HWC\Security", "r5", "340", RegistryValueKind.QWord);
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\HWC\Security", "7k", "340", RegistryValueKind.QWord);
                MessageBox.Show("Welcome to SelvaTix\nYou have 30-days evaluation period", "SelvaTix", MessageBoxButtons.OK, MessageBoxIcon.Information);
                SetRecord("SPLASH_WINDOW", true);
                return true;
            }
            else
            {
                string ssa = ver[0];
                string ssb = ver[1];
                string ssc = ver[2];
                //else calculate number of days,[dd# = day/5,mm# =month/4,yy#=year/3] ok!
                DateTime old = time;
                try
                {
                    // A stored part that cannot be parsed, or that gives an impossible date,
                    // throws, and the check then fails instead of restarting the trial.
                    old = new DateTime(int.Parse(ssc) / 3, int.Parse(ssb) / 4, int.Parse(ssa) / 5);
                }
                catch
                {
                    return false;
                }
                TimeSpan tss = time.Subtract(old);
                int days = tss.Days;
                // A negative span means today is earlier than the recorded start date.
                if (days < 0)
                {
                    MessageBox.Show("Your computer timer settings is wrong", "SelvaTix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Exactly 30 elapsed days still passes and reports 0 days remaining.
                if (days > 30)
                {
                    MessageBox.Show("Your 30-days evaluation period is expiried", "SelvaTix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    MessageBox.Show("You have " + (30 - days) + " days remaind evaluation time", "SelvaTix", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;
                }
            }
        }
        /// <summary>
        /// Subtracting each part from zero and taking the absolute value gives the plain sum;
        /// {"192","168","1","10"} yields "371". A non-numeric part makes Parse throw.
        /// </summary>
        public string GetKey(string[] ss)
        {
            int ret = 0;
            for (int i = 0; i < (int)ss.Length; i ++)
            {
                ret = ret - int.Parse( ss[i]);
            }
            return "" + Math.Abs(ret);
        }
        /// <summary>
        /// Uses only the first address the DNS lookup returns and splits its text on dots.
        /// </summary>
        public string[] GetIP()
        {
            string strHostName = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);
            IPAddress[] addr = ipEntry.AddressList;
            string str = addr[0].ToString();
            string[] ss = str.Split('.');
            return ss;
        }

        /// <summary>
        /// Computes the same sum as GetKey, but as a long, because CheckLisence compares it with
        /// the stored value.
        /// </summary>
        private long GetSumIP()
        {
            string[] ss = GetIP();
            long ret = 0;
            for (int i = 0; i < (int)ss.Length; i++)
            {
                ret = ret + long.Parse(ss[i]);
            }
            return ret;
        }
        public bool SetLisence(string str)
        {
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\HWC\Security", "7k", str, RegistryValueKind.QWord);
            return true;
        }
        private bool CheckLisence(object obj)
        {
            long key = 0;
            try
            {
                // If the value cannot be read as a long, the method returns false.
                key = (long)Registry.GetValue(@"HKEY_CURRENT_USER\Software\HWC\Security", "7k", long.MinValue);
            }
            catch
            {
                return false;
            }
            ((MenuItem)obj).Enabled = key != GetSumIP();
            return (key == GetSumIP());
        }
        public void ClearTrailRecord()
        {
            RegistryKey testKey = Registry.CurrentUser.OpenSubKey(@"Software\HWC\Security");
            if (testKey != null)
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\HWC\Security");
        }
        public void SetRecord(string strKey, object oValue)
        {
            // Settings live outside the Security subtree, so ClearTrailRecord leaves them in
            // place.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\HWC\Settings", strKey, oValue);
        }
        public object GetRecord(string strKay)
        {
            string strHkey = @"HKEY_CURRENT_USER";
            string strSubKey = @"Software\HWC\Settings";
            string strPath = strHkey + @"\" + strSubKey;
            // A missing value, a null result or a read error all give the string "True", so
            // callers see a default of true.
            object obj = "True";
            try
            {
                obj = Registry.GetValue(strPath, strKay, "True");
                if (obj == null)
                {
                    obj = "True";
                }

            }
            catch
            {
                obj = "True";
            }

            return obj;
        }

    }
}
