/*
 * Reads and writes file lists made of comma-separated lines, each holding a relative path, a
 * version string, a size and an optional fourth field. ParseFilelist reads the lines and hands
 * each one to ParseInfo. ParseInfo copies the line into a shared static char buffer and scans it
 * once to fill a FileInfo, splitting the path into basename, format suffix and extension on the
 * way. SaveLocalFilelist writes the path, version and size back out through FormatLine. Smaller
 * helpers split, query, remove or append format markers in a name, and pack a dotted version into
 * one uint.
 */
using System.Collections.Generic;
using System.Text;
using System;
using System.IO;

namespace resource
{
    
    /// <summary>
    /// One file-list entry. basepath is set by ParseFilelist, not by ParseInfo.
    /// </summary>
    public class FileInfo
    {
        public string basepath;
        public string rel_pathname;
        public string version_str;
        public int size;
        /// <summary>
        /// Set from a fourth field that starts with "0.", and otherwise res_ver is set, so a line
        /// fills at most one of the two.
        /// </summary>
        public int pv;
        public uint res_ver;

        public int version;
		public string basename;
        /// <summary>
        /// The name part from the last pair of adjacent dashes up to the extension, for example
        /// "--hd" for "ui/icon--hd.png".
        /// </summary>
        public string fmts;
        public string ext;

        public bool valid;               //in packge

        public bool is_dynamic_added;
        public LostType lost_type;
        public string lost_msg;

        public override string ToString()
        {
            return string.Format("FileInfo, rel_pathname:{0}, version:{1}, size:{2}, res_ver:{3}, basepath:{4}, basename:{5}, fmts:{6}, ext:{7}", 
                rel_pathname, version_str, size, res_ver, basepath, basename, fmts, ext);
        }

        public string VersionInfo
        {
            get { return string.Format("version:{0}, size:{1}", version_str, size); }
        }

        public bool HasError
        {
            // ParseInfo(string) rejects any entry that has an empty path or basename, a missing
            // version or a size of 0.
            get { return string.IsNullOrEmpty(rel_pathname) || string.IsNullOrEmpty(basename) || version_str == null || size == 0; }
        }

        public string GetDownloadUrl()
        {
            return WWWLoaderEx.GetVersionedUrl(basepath, rel_pathname, version_str);
        }

        /// <summary>
        /// Only the version string and size are compared; pv and res_ver play no part.
        /// </summary>
        public bool IsVersionMatch(FileInfo other)
        {
            return version_str == other.version_str && size == other.size;
        }
    }


	public static class FileListUtils
    {
        /// <summary>
        /// Drops the directory and the last extension, then splits at the last "--".
        /// "ui/icon--hd.png" gives basename "icon" and fmts "--hd"; without "--", fmts is null.
        /// </summary>
        public static void SplitBaseNameFormat(string fname, out string basename, out string fmts)
        {
            fname = Path.GetFileNameWithoutExtension(fname);

            int index = fname.LastIndexOf("--");

            if (index >= 0)
            {
                basename = fname.Substring(0, index);
                fmts = fname.Substring(index);
            }
            else
            {
                basename = fname;
                fmts = null;
            }

        }

		/////////格式<prefix><param>--<prefix><param>
		public static string GetFormat(string fmts, string prefix) 
		{
			// Returns the text from the first occurrence of prefix up to, but not including, the
			// next '-' (or to the end). In "--q80--x", prefix "q" gives "q80"; an absent prefix
			// gives null.
			int index = fmts.IndexOf(prefix);
			if ( index >= 0)
			{
				int index2 = fmts.IndexOf('-', index+1);
				if (index2 > 0)
				{
					return fmts.Substring(index, index2 - index);
				}
				else
				{
					return fmts.Substring(index);
				}
			}

			return null;
		}

		public static bool HasFormat(string fmts, string prefix)
		{
			int index = fmts.IndexOf(prefix);
			
			return index >= 0;
		}

		public static string RemoveFormat(string fmts, string prefix)
		{
			// Removes the span that GetFormat would return and keeps the dashes around it, so
			// "--q80--x" without "q" becomes "----x". An absent prefix returns fmts unchanged.
			int index = fmts.IndexOf(prefix);
			if (index >= 0)
			{
				int index2 = fmts.IndexOf('-', index+1);
				if (index2 > 0)
				{
					return fmts.Remove(index, index2 - index);
				}
				else
				{
					return fmts.Remove(index);
				}
			}

			return fmts;
		}
		
		public static string AddFormat(string fmts, string prefix)
		{
			// A null fmts starts from a single "-", so AddFormat(null, "hd") gives "-hd".
			if (fmts == null)
				fmts = "-";
            return fmts + prefix;
		}

		/// <summary>
		/// Writes only path, version and size for each entry, in the dictionary's enumeration
		/// order. ParseFilelist can read these three-field lines back.
		/// </summary>
		public static string SaveLocalFilelist(Dictionary<string, FileInfo> dict)
		{
            var sb = new StringBuilder();
            foreach (var info in dict.Values)
            {
                sb.Append(FormatLine(info.rel_pathname, info.version_str, info.size));
            }
            return sb.ToString();
		}

        public static string FormatLine(string pathname, string version, int size)
        {
            // Each line ends with Environment.NewLine, and StringReader.ReadLine in ParseFilelist
            // accepts both "\n" and "\r\n".
            return string.Format("{0},{1},{2}{3}", pathname, version, size, Environment.NewLine);
        }

        //格式：character/zhouyu2/zhouyu2.prefab,test|,358|,res_ver
        public static Dictionary<string, FileInfo> ParseFilelist(string basepath, string text, string skip_prefix)
        {
            // Reading stops at the first empty line or the end of the text, so anything after a
            // blank line is ignored. One unparsable line makes the whole result null rather than a
            // partial dictionary. If a relative path appears twice, the later line wins.
            StringReader reader = new StringReader(text);

            var list = new Dictionary<string, FileInfo>();
            while (true)
            {
                string line = reader.ReadLine();
                if (string.IsNullOrEmpty(line))
                {
                    break;
                }

                if (skip_prefix != null && line.StartsWith(skip_prefix))
                {
                    continue;
                }

                FileInfo info = ParseInfo(line);
                if (info == null)
                {
                    list = null;
                    break;
                }
                info.basepath = basepath;
                list[info.rel_pathname] = info;
            }
            return list;
        }

        /// <summary>
        /// Scratch buffer reused by every ParseInfo(string) call. ParseInfo writes a '\0' at index
        /// count, so a line must be at most 1023 characters.
        /// </summary>
        static char[] _line_buff = new char[1024];
        public static FileInfo ParseInfo(string line)
        {
            if (string.IsNullOrEmpty(line))
                return null;
            char[] arr = _line_buff;
            int idx = 0;
            int count = line.Length;
            line.CopyTo(0, arr, 0, count);

            var info = ParseInfo(arr, idx, count);
            // Lines that scan to null or fail HasError are logged and reported as null.
            if (info == null || info.HasError)
            {
                Log.LogError("parse line failed! line:{0}, info:{1}", line, info);
                info = null;
            }
            return info;
        }

        /// <summary>
        /// Writes a '\0' just past the range and scans it in one pass. The first loop reads the
        /// path up to ','. The next two loops read the version and the size. Any text left over is
        /// the optional fourth field.
        /// </summary>
        public static FileInfo ParseInfo(char[] buff, int idx, int count)
        {
            FileInfo info = new FileInfo();
            int end = idx +count;
            buff[end] = '\0';

            int last_path_start = idx;
            int last_name_start = idx;

            int fmt_ver_start = -1;
            int last_fmt_or_ver = -1;

            int ext_start = -1;
            int ext_start2 = -1;
            int fmts_pos = -1;

            int temp;
            string strTemp;

            char ch;
            while (true)
            {
                ch = buff[idx++];
                // A '/' restarts the name, so the extension and first-dot markers count only
                // within the last path segment.
                if (ch == '/')
                {
                    last_name_start = idx;
                    ext_start = -1;
                    ext_start2 = -1;
                    continue;
                }

                if (ch == '-')
                {
                    // idx already points past this '-', so idx-2 is the previous character. Two
                    // adjacent dashes mark the start of the format suffix, and the last such pair
                    // wins.
                    if (fmt_ver_start == idx - 2)
                    {
                        fmts_pos = fmt_ver_start;
                    }
                    fmt_ver_start = idx - 1;
                    continue;
                }

                if (ch == '.')
                {
                    ext_start = idx - 1;
                    if (ext_start2 < 0)
                        ext_start2 = ext_start;
                    continue;
                }

                // For "ui/icon--hd.png,v1,120" this gives rel_pathname "ui/icon--hd.png", ext
                // ".png", fmts "--hd", and basename "icon": the text after the '/' up to the first
                // dot or the dashes.
                if (ch == ',')
                {
                    temp = idx - 1;
                    info.rel_pathname = new string(buff, last_path_start, temp - last_path_start);

                    if (ext_start > 0)
                    {
                        info.ext = new string(buff, ext_start, temp - ext_start);
                        temp = ext_start;
                    }

                    if (fmts_pos > 0)
                    {
                        info.fmts = new string(buff, fmts_pos, temp - fmts_pos);
                        temp = fmts_pos;
                    }
                    // ext_start2 is the first dot after the last '/', so "a.b.png" gives ext
                    // ".png" but basename "a".
                    if (ext_start2 >= 0 && temp > ext_start2)
                    {
                        temp = ext_start2;
                    }

                    info.basename = new string(buff, last_name_start, temp- last_name_start);
                    break;
                }

                // Reaching the end without a ',' means there is no version field, so the line is
                // rejected.
                if (idx >= end)
                    return null;
            }

            int ver_start = idx;
            while (true)
            {
                ch = buff[idx++];
                if (ch == ',')
                {
                    temp = idx - 1;
                    strTemp = new string(buff, ver_start, temp - ver_start);
                    info.version_str = strTemp;
                    break;
                }
                if (idx >= end)
                    return null;
            }

            int size_start = idx;
            // This loop has no end check and relies on the '\0' at buff[end] when size is the last
            // field. int.Parse throws on a non-numeric size rather than returning null.
            while (true)
            {
                ch = buff[idx++];
                if (ch == ',' || ch == '\0')
                {
                    temp = idx - 1;
                    strTemp = new string(buff, size_start, temp - size_start);
                    info.size = int.Parse(strTemp);
                    break;
                }
            }
            
            // A three-field line ends here, leaving pv and res_ver at 0.
            if (idx >= end)
                return info;

            int last_param_start = idx;
            temp = end;
            strTemp = new string(buff, last_param_start, temp - last_param_start);
            // "0.12" sets pv to 12. Anything else, such as "1.2.3", is packed into res_ver by
            // ParseVer.
            if (strTemp.StartsWith("0."))
            {
                info.pv = int.Parse(strTemp.Substring(2));
            }
            else
            {
                info.res_ver = ParseVer(strTemp);
            }

            return info;
        }

        public static uint ParseVer(string str)
        {
            uint ver = 0;
            string[] arr = str.Split('.');
            if (arr.Length > 0)
            {
                ver |= (uint.Parse(arr[0]) << 24);
                if (arr.Length > 1)
                {
                    ver |= (uint.Parse(arr[1]) << 16);
                    if (arr.Length > 2)
                    {
                        ver |= (uint.Parse(arr[2]) << 8);
                        if (arr.Length > 3)
                        {
                            ver |= uint.Parse(arr[3]);
                        }
                    }
                }
            }

            return ver;
        }
    }

}
