/*
 * Keeps a shared, in-memory list of recently used files, each with a last-use time and a pin flag,
 * and mirrors it to an .inf file under CData.DataFolder. LoadUsedFile fills the list from that
 * file. UpdateUsedFile records an open, ChangePin toggles pinning and Delete removes an entry.
 * Each of these changes ends in Write, which sorts the list and rewrites the whole file. Callers
 * index entries by position, so an index refers to the order last written: pinned entries first,
 * then newest first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// 最近使ったファイル情報
    /// </summary>
    public class CUsedFile
    {
        /// <summary>
        /// Shared by all callers; entries are appended on load and on the first use of a file, and
        /// are reordered only by Sort.
        /// </summary>
        private static List<CUData> UsedFile = new List<CUData>() { };

        /// <summary>
        /// ファイル名を取得
        /// </summary>
        /// <param name="n">ファイルリストのN番目</param>
        public static string GetFileName(int n)
        {
            // n indexes the list in its current sorted order; an n outside 0..Count-1 throws.
            return UsedFile[n].FileName;
        }

        /// <summary>
        /// 記録ファイル数を取得
        /// </summary>
        public static int GetDataCount()
        {
            return UsedFile.Count;
        }

        /// <summary>
        /// ピンの状態を変更
        /// </summary>
        public static void ChangePin(int n)
        {
            // An index at or past Count is ignored, and nothing is saved.
            if (UsedFile.Count > n)
            {
                if (UsedFile[n].Pin)
                {
                    UsedFile[n].Pin = false;
                }
                else
                {
                    UsedFile[n].Pin = true;
                }

                // An empty name skips the lookup in UpdateUsedFile and only re-sorts and saves,
                // which moves the entry into or out of the pinned group.
                UpdateUsedFile("");
            }
        }

        /// <summary>
        /// Nファイル情報を取得
        /// </summary>
        public static string[] GetDisplayData(int n)
        {
            string[] str = null;

            if (n < UsedFile.Count)
            {
                // The slots hold the file name, the directory, the age label, "1" when pinned or
                // an empty string otherwise, and the last-use time as text.
                str = new string[5];

                str[0] = Path.GetFileName(UsedFile[n].FileName);
                str[1] = Path.GetDirectoryName(UsedFile[n].FileName);

                // ts measures elapsed time, while the calendar-day difference below picks the
                // yesterday-style labels; a file used at 23:50 yesterday and viewed at 00:10 is
                // only 20 minutes old, so it falls through to 20分前.
                TimeSpan ts = DateTime.Now - UsedFile[n].UsedDateTime;
                DateTime dt = UsedFile[n].UsedDateTime;

                string s = "";

                if (UsedFile[n].Pin)
                {
                    s = "固定";
                }
                else if (ts.Days >= 1)
                {
                    DateTime dt1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    DateTime dt0 = new DateTime(UsedFile[n].UsedDateTime.Year, UsedFile[n].UsedDateTime.Month, UsedFile[n].UsedDateTime.Day);
                    TimeSpan ts0 = dt1 - dt0;
                    // After more than three calendar days, the label comes from week ranges instead
                    // of day counts.
                    if (ts0.Days > 3)
                    {
                        DateTime Today = DateTime.Today;
                        // Subtracting DayOfWeek (Sunday is 0) gives the most recent Sunday, so
                        // weeks start on Sunday; on a Wednesday that is three days back, and each
                        // older label moves the boundary back seven more days.
                        if (Today.AddDays(-(int)Today.DayOfWeek) <= dt)
                        {
                            s = "今週";
                        }
                        else if (Today.AddDays(-(int)Today.DayOfWeek - 7) <= dt)
                        {
                            s = "先週";
                        }
                        else if (Today.AddDays(-(int)Today.DayOfWeek - 14) <= dt)
                        {
                            s = "先々週";
                        }
                        else
                        {
                            s = "しばらくぶり";
                        }
                    }
                    else if (ts0.Days == 1)
                    {
                        s = "昨日";
                    }
                    else if (ts0.Days == 2)
                    {
                        s = "一昨日";
                    }
                    else if (ts0.Days == 3)
                    {
                        s = "一昨昨日";
                    }
                }
                else if (ts.Hours >= 1)
                {
                    // This branch is reached only when ts.Days is 0, so Hours is the whole hour
                    // count from 1 to 23; 90 minutes shows as 1時間前.
                    s = ts.Hours.ToString() + "時間前";
                }
                else
                {
                    // Under an hour only the minute component is shown, so anything under a minute
                    // shows 0分前.
                    s = ts.Minutes.ToString() + "分前";
                }

                str[2] = s;
            }


            if (UsedFile[n].Pin)
            {
                str[3] = "1";
            }
            else
            {
                str[3] = "";
            }

            str[4] = UsedFile[n].UsedDateTime.ToString();

            return str;
        }

        /// <summary>
        /// ファイル情報を削除
        /// </summary>
        public static void Delete(string fnm)
        {
            // Only the first matching entry is removed, and the break ends the loop right after
            // the removal, before the enumerator can see the changed list.
            foreach (CUData data in UsedFile)
            {
                if (CHanyou.isSameFileName(data.FileName, fnm))
                {
                    UsedFile.Remove(data);
                    break;
                }
            }

            // The file is rewritten even when no entry matched.
            Write();
        }

        /// <summary>
        /// 使用ファイルリストを読む
        /// </summary>
        public static void LoadUsedFile()
        {
            bool open = false;

            StreamReader fs = null;

            try
            {
                // Each line holds the last-use time, the full path and an optional pin flag,
                // separated by tabs, as Write produces them; the file is read as UTF-16 to match
                // Write.
                fs = new StreamReader(CData.DataFolder + "\\usedFile.inf", Encoding.Unicode);
                open = true;

                // Entries are appended to whatever the list already holds.
                while (fs.Peek() > -1)
                {
                    BritetorSpace.StrToken tok = new BritetorSpace.StrToken(fs.ReadLine());
                    string work = tok.GetNext("\t");

                    if (work != null)
                    {
                        string name = tok.GetNext("\t");

                        // Lines naming files that no longer exist are dropped here, and they
                        // disappear from disk at the next Write.
                        if (name != null && File.Exists(name))
                        {
                            CUData use = new CUData();

                            use.FileName = name;
                            // A time that fails to parse throws into the catch below, which ends
                            // loading at that line; entries already added stay in the list.
                            use.UsedDateTime = DateTime.Parse(work);

                            string pin = tok.GetNext("\t");
                            // A missing flag or any value other than "1" means unpinned, so
                            // two-field lines still load.
                            if (pin == null)
                            {
                                use.Pin = false;
                            }
                            else if (pin == "1")
                            {
                                use.Pin = true;
                            }
                            else
                            {
                                use.Pin = false;
                            }
                            

                            UsedFile.Add(use);
                        }
                    }
                }

                fs.Close();
            }
            catch
            {
                // open tells whether the reader exists; a missing file fails in the constructor,
                // leaving nothing to close and the list unchanged.
                if (open)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 使用ファイルリストをソートする
        /// </summary>
        static private void Sort()
        {
            // List.Sort is not stable, so entries with the same pin state and identical times may
            // swap places.
            Comparison<CUData> cmp = new Comparison<CUData>(Compare);

            // ソート
            UsedFile.Sort(cmp);
        }

        /// <summary>
        /// ファイル名と時刻を書く
        /// </summary>
        public static void UpdateUsedFile(string fl)
        {
            // Path.GetExtension includes the dot, so only names with a five-character extension
            // are recorded, and other names return without saving. An empty name skips this check
            // and the lookup and just sorts and saves.
            if (fl != "" && Path.GetExtension(fl).Length != 6)
            {
                return;
            }

            CUData data = null;

            if (fl != "")
            {
                // A path that does not exist is not recorded, and nothing is written.
                if (!File.Exists(fl))
                {
                    return;
                }

                foreach (CUData d in UsedFile)
                {
                    // Names built with '\\' and names from the file dialogs ('/' under Mono) are the same file.
                    if (CHanyou.isSameFileName(fl.Replace('\\', '/'), d.FileName.Replace('\\', '/')))
                    {
                        data = d;
                        break;
                    }
                }

                // A new entry starts unpinned; an existing one only has its time refreshed and
                // keeps its stored path spelling and its pin.
                if (data == null)
                {
                    data = new CUData();
                    data.FileName = fl;
                    data.UsedDateTime = DateTime.Now;
                    UsedFile.Add(data);
                }
                else
                {
                    data.UsedDateTime = DateTime.Now;
                }
            }

            Write();
        }

        /// <summary>
        /// 使用ファイルリストを書く
        /// </summary>
        static private void Write()
        {
            Sort();

            // FileMode.Create replaces any existing file, so after each Write the file holds the
            // whole list in sorted order.
            FileStream fs = File.Open(CData.DataFolder + "\\UsedFile.inf", FileMode.Create);
            StreamWriter sw = new StreamWriter(fs, Encoding.Unicode);

            foreach (CUData d in UsedFile)
            {
                string pin;

                if (d.Pin)
                {
                    pin = "1";
                }
                else
                {
                    pin = "0";
                }

                // The pin is written as "0" or "1", and LoadUsedFile treats only "1" as pinned;
                // the time uses DateTime.ToString, which LoadUsedFile reads back with
                // DateTime.Parse.
                sw.WriteLine(d.UsedDateTime.ToString() + "\t" + d.FileName+"\t"+pin);
            }

            sw.Close();
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// ソートの比較
        /// </summary>
        static private int Compare(CUData a, CUData b)
        {
            // ピンの状態が同じなら日付の大きい順に

            if (a.Pin == b.Pin)
            {
                // The later time sorts first, so pinned entries from Monday and Tuesday come out
                // as Tuesday, then Monday.
                if (a.UsedDateTime < b.UsedDateTime)
                {
                    return 1;
                }
                else if (a.UsedDateTime > b.UsedDateTime)
                {
                    return -1;
                }

                return 0;
            }
            else if (a.Pin)
            {
                // A pinned entry sorts ahead of any unpinned one, whatever their times.
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// ファイル１個分の情報
        /// </summary>
        class CUData
        {
            /// <summary>
            /// Holds the time the file was last used, its full path as recorded, and whether it is
            /// pinned to the top.
            /// </summary>
            public DateTime UsedDateTime;
            public string FileName;
            public bool Pin;
        }
    }

    /// <summary>
    /// カスタムイベントをブリッジするためのイベントデータクラス
    /// </summary>
    public class TEventArgs : EventArgs
    {
        /// <summary>
        /// Carries a number and a string with the event; the constructor leaves both unset.
        /// </summary>
        public int m_num;
        public string m_str;

        public TEventArgs() { }
    }
}
