/*
 * Keeps one password in a static field, which the static constructor loads from pw.mma under
 * QUADATIA_IO.CurrentPath the first time the class is used. If that file is missing, the built-in
 * default is stored and written out at once. ChangePW changes only the value in memory, so SavePW
 * must be called afterwards for the change to last.
 */
using System.Text;
using System.IO;

namespace QUADATIA.UI.Controls
{
    public static class UserLogin
    {
        private const string defaultpw = "123456";
        private static string pw = null;
        public static string PW
        {
            get { return pw; }
        }
       
        static UserLogin()
        {
            LoadPW();
        }
        public static void ChangePW(string newPW)
        {
            if (newPW != pw)
            {
                // Null becomes an empty string, so a change never leaves PW null.
                if (newPW == null)
                {
                    pw = string.Empty;
                    return;
                }
                pw = newPW;
            }
        }
        public static void LoadPW()
        {
            // The file name is appended to CurrentPath with no separator added.
            string filename = QUADATIA.QUADATIA_IO.CurrentPath + "pw.mma";
            if (!File.Exists(filename))
            {
                pw = defaultpw;
                UserLogin.SavePW();
                return;
            }
            FileStream f = File.Open(filename, FileMode.Open);
            int s = (int)f.Length;
            byte[] b = new byte[s];
            f.Read(b, 0, s);
            // Decoded with the system default encoding, the same one SavePW writes with.
            pw = System.Text.Encoding.Default.GetString(b, 0, s);
            f.Close();
        }
        public static void SavePW()
        {
            string path = QUADATIA.QUADATIA_IO.CurrentPath + "pw.mma";
            FileStream f = File.Create(path);
            byte[] b = System.Text.Encoding.Default.GetBytes(pw);
            f.Write(b, 0, b.Length);
            f.Close();
        }
    }
}
