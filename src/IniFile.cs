/*
 * Reads and writes settings in an INI file through the Win32 private profile functions, for
 * subclasses that supply the path. Every value is stored as text: numbers in the invariant
 * culture, booleans as 1 or 0, and rectangles as four fractions of the primary monitor size, so a
 * stored rectangle is rescaled to the current screen size when read. Each typed Read falls back to
 * its default when the key is missing or its text does not parse.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;


namespace Deep
{
    public class IniFile
    {
        /// <summary>
        /// Path of the INI file, passed to every profile call.
        /// </summary>
        protected string PathName { get; private set; }

        [DllImport("kernel32", BestFitMapping = false)]
        private static extern int GetPrivateProfileSection(string section, byte[] bytes, int size, string path);

        [DllImport("kernel32", BestFitMapping = false)]
        private static extern int WritePrivateProfileSection(string section, string keys, string path);

        [DllImport("kernel32", BestFitMapping = false)]
        private static extern int GetPrivateProfileString(string section, string key, string def, byte[] bytes, int size, string path);

        [DllImport("kernel32", BestFitMapping = false)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string path);

        protected IniFile(string pathName)
        {
            PathName = pathName;
        }

        protected string[] ReadSectionKeys(string section)
        {
            var bytes = new byte[1024];
            // A null key makes the call return all key names of the section, each ended by a null
            // character, which the split separates; only as much as fits in the 1024-byte buffer
            // is read.
            string value = Encoding.Default.GetString(bytes, 0, GetPrivateProfileString(section, null, null, bytes, bytes.Length, PathName));
            return value.Split(new[]{'\0'}, StringSplitOptions.RemoveEmptyEntries);
        }

        protected void DeleteSection(string section)
        {
            WritePrivateProfileSection(section, null, PathName);
        }

        protected string Read(string section, string key, string def)
        {
            var bytes = new byte[1024];
            // The return value is the number of characters copied, so only the filled part of the
            // buffer is decoded, in the ANSI code page the call writes. A missing key yields def.
            return Encoding.Default.GetString(bytes, 0, GetPrivateProfileString(section, key, def, bytes, bytes.Length, PathName));
        }

        protected void Write(string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, PathName);
        }

        protected double Read(string section, string key, double def)
        {
            double value;
            // Parsed with float style in the invariant culture, matching what the double Write
            // stores, so "1.5" reads as 1.5 whatever the user's culture.
            return double.TryParse(Read(section, key, string.Empty), System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : def;
        }

        protected void Write(string section, string key, double value)
        {
            Write(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        protected int Read(string section, string key, int def)
        {
            int value;
            return int.TryParse(Read(section, key, string.Empty), System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : def;
        }

        protected void Write(string section, string key, int value)
        {
            Write(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        protected bool Read(string section, string key, bool def)
        {
            // Booleans go through the integer reader: any nonzero integer is true, and text that
            // is not an integer gives the default.
            return Read(section, key, def ? 1 : 0) != 0;
        }

        protected void Write(string section, string key, bool value)
        {
            Write(section, key, value ? 1 : 0);
        }

        /// <summary>
        /// Scales x and width by the primary monitor width, and y and height by its height; each
        /// missing or unparsable word falls back to its field in def, which is itself in fractions.
        /// On a 1920x1080 screen, "0.25 0.5 0.5 0.25" gives a rectangle at (480, 540) of size
        /// 960x270, and the casts truncate toward zero.
        /// </summary>
        protected Rectangle Read(string section, string key, RectangleF def)
        {
			// Splitting on an empty separator array splits on white space.
			var words = Read(section, key, "").Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
            int screenWidth = SystemInformation.PrimaryMonitorSize.Width;
            int screenHeight = SystemInformation.PrimaryMonitorSize.Height;
            double unitary;
            return new Rectangle(
                (int)((words.Length > 0 && double.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out unitary) ? unitary : def.X) * screenWidth),
                (int)((words.Length > 1 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out unitary) ? unitary : def.Y) * screenHeight),
                (int)((words.Length > 2 && double.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out unitary) ? unitary : def.Width) * screenWidth),
                (int)((words.Length > 3 && double.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out unitary) ? unitary : def.Height) * screenHeight));
        }

        protected void Write(string section, string key, Rectangle value)
        {
            double screenWidth = SystemInformation.PrimaryMonitorSize.Width;
            double screenHeight = SystemInformation.PrimaryMonitorSize.Height;
            // Inverse of the rectangle Read: each coordinate is divided by the screen dimension,
            // so that same 1920x1080 rectangle is stored as "0.25 0.5 0.5 0.25".
            Write(section, key, string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", 
                                              value.X/screenWidth,
                                              value.Y/screenHeight,
                                              value.Width/screenWidth,
                                              value.Height/screenHeight));
        }
    }
}
