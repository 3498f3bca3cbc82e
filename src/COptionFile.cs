/*
 * Keeps string settings in a dictionary keyed by name and uses a tab-separated text file in code
 * page 932 as storage. LoadFile records the path and merges each "key<TAB>value" line into the
 * dictionary. Save writes all entries, sorted by key, to the given path or to the last loaded one.
 * The typed SetValue and GetValue overloads convert ints and bools to and from text; bools are
 * stored as "-1" or "0".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using BritetorSpace;

namespace PanelMaker
{
    public class COptionFile
    {
        protected Dictionary<string, string> Data = new Dictionary<string, string>();
        protected string FileName;

        /// <summary>
        /// Returns null rather than an empty array when there are no keys.
        /// </summary>
        public string[] GetAllKeys()
        {
            if (Data.Count == 0)
            {
                return null;
            }

            int p = 0;
            string[] keys = new string[Data.Count];

            foreach(string key in Data.Keys)
            {
                keys[p] = key;
                p++;
            }
            return keys;
        }

        public void DeleteData(string k)
        {
            if (Data.ContainsKey(k))
            {
                Data.Remove(k);
            }
        }

        /// <summary>
        /// Adds to what is already loaded rather than replacing it. A missing or unreadable file
        /// leaves the data unchanged and raises nothing.
        /// </summary>
        public void LoadFile(string fn)
        {
        	FileName = fn;
            StreamReader sr = null;
            bool fflg = false;

            try
            {
                sr = new StreamReader(fn, Encoding.GetEncoding(932));
                fflg = true;

                while (sr.Peek() > -1)
                {
                    string kiroku;

                    kiroku = sr.ReadLine();

                    if (kiroku == "")
                    {
                        continue;
                    }

                    StrToken st = new StrToken(kiroku);
                    string key = st.GetNext("\t");
                    if (key == null)
                    {
                        continue;
                    }
                    string value = st.GetNext("\t");
                    // Lines without a value field are skipped. Fields after the second are
                    // ignored.
                    if (value == null)
                    {
                        continue;
                    }

                    Data[key] = value;
			    }
                sr.Close();
            }
            catch
            {
                if (fflg)
                {
                    sr.Close();
                }
                //do nothing
            }
        }

        /// <summary>
        /// FileMode.Create truncates any existing file. Calling this with no path needs an earlier
        /// LoadFile, which sets FileName.
        /// </summary>
        public void Save(string fn = "")
        {
            if (fn == "")
            {
                fn = FileName;
            }

            FileStream fst = File.Open(fn, FileMode.Create);
            StreamWriter sw = new StreamWriter(fst, Encoding.GetEncoding(932));

            List<string> keys = new List<string>();

            foreach (string key in Data.Keys)
            {
                keys.Add(key);
            }

            // Default culture-sensitive string sort, so the file order doesn't depend on insertion
            // order.
            keys.Sort();

            foreach (string key in keys)
            {
                sw.WriteLine(key + "\t" + Data[key]);
            }
            sw.Close();
            fst.Close();
	        fst.Dispose();
        }

        /// <summary>
        /// Overload resolution picks the bool and int versions for those types, so SetValue(k,
        /// true) stores "-1", not "True".
        /// </summary>
        public void SetValue(string key, object dt)
        {
            Data[key] = dt.ToString();
        }

        public void SetValue(string key, bool dt)
        {
            if (dt)
            {
                Data[key] = "-1";
            }
            else
            {
                Data[key] = "0";
            }
        }

        public void SetValue(string key, int dt)
        {
            Data[key] = dt.ToString();
        }

        /// <summary>
        /// def is returned only when the key is absent. A stored null comes back as "".
        /// </summary>
        public string GetValue(string key, string def)
        {
            if (Data.ContainsKey(key))
            {
                if (Data[key] == null)
                {
                    return "";
                }
                return Data[key];
            }
            return def;
        }

        /// <summary>
        /// A non-numeric stored value throws from Convert here, unlike the bool overload, which
        /// falls back to def.
        /// </summary>
        public int GetValue(string key, int def)
        {
            if (Data.ContainsKey(key))
            {
                return Convert.ToInt32(Data[key]);
            }
            return def;
        }

        /// <summary>
        /// Any nonzero integer counts as true. Text that isn't an integer, such as "True", gives
        /// def.
        /// </summary>
        public bool GetValue(string key, bool def)
        {
            bool ret = false;

            if (Data.ContainsKey(key))
            {
                string val = Data[key];
                try
                {
                    int i = Convert.ToInt32(val);
                    if (i != 0)
                    {
                        ret = true;
                    }
                }
                catch
                {
                    ret = def;
                }
            }
            else
            {
                ret = def;
            }

            return ret;
        }
    }
}
