/*
 * Reads and writes single values in an ini-style text file, reloading the whole file on every
 * call, so nothing is cached between calls. FindSection finds the "[section]" header, ignoring
 * case and surrounding spaces. FindKey then scans only the lines after that header, up to the next
 * line starting with "[". Reads and writes share this lookup. Every write rewrites the complete
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MMS_ALARM
{
    /// <summary>
    /// 사용자 정보파일(ini) 리드/라이트
    /// [section] 줄과 key=value 줄로 된 일반 텍스트 파일을 직접 읽고 쓴다.
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// The file need not exist yet: a read then returns "" and the first write creates it.
        /// </summary>
        private string _path;

        public IniFile(string path)
        {
            this._path = path;
        }

        /// <summary>
        /// 값 읽기 (파일, 섹션, 키가 없으면 빈 문자열)
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            if (!File.Exists(this._path))
            {
                return "";
            }

            string[] lines = File.ReadAllLines(this._path);
            int index = FindKey(lines, FindSection(lines, section), key);

            // Only the first '=' splits key from value, so "a=b=c" read with key "a" gives "b=c",
            // trimmed.
            return index < 0 ? "" : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 값 쓰기 (파일, 섹션이 없으면 만들고 다른 섹션과 키는 그대로 둔다)
        /// </summary>
        public void IniWriteValue(string section, string key, string value)
        {
            // A missing file counts as empty, so the first write produces a "[section]" line
            // followed by "key=value".
            List<string> lines = new List<string>(File.Exists(this._path) ? File.ReadAllLines(this._path) : new string[0]);
            int sectionIndex = FindSection(lines, section);

            if (sectionIndex < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int index = FindKey(lines, sectionIndex, key);

                if (index < 0)
                {
                    // A new key goes directly under the header, so keys added one after another
                    // appear in reverse order.
                    lines.Insert(sectionIndex + 1, key + "=" + value);
                }
                else
                {
                    lines[index] = key + "=" + value;
                }
            }

            File.WriteAllLines(this._path, lines.ToArray());
        }

        private static int FindSection(IList<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // When a section header appears twice, the first one wins and the later one is
                // never searched.
                if (string.Equals(lines[i].Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int FindKey(IList<string> lines, int sectionIndex, string key)
        {
            if (sectionIndex < 0)
            {
                return -1;
            }

            // Lines without '=' or starting with '=' are skipped by the equal > 0 check below.
            for (int i = sectionIndex + 1; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
            {
                int equal = lines[i].IndexOf('=');
                if (equal > 0 && string.Equals(lines[i].Substring(0, equal).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
