using System;
using System.Collections.Generic;

namespace BritetorSpace
{
    /// <summary>
    /// Splits a string field by field. Each GetNext takes a set of delimiter characters; empty
    /// fields are skipped, and null is returned when nothing is left.
    /// </summary>
    public class StrToken
    {
        string mStr;
        int mPos;

        public StrToken(string s)
        {
            mStr = s ?? "";
            mPos = 0;
        }

        public string GetNext(string delimiters)
        {
            while (mPos < mStr.Length && delimiters.IndexOf(mStr[mPos]) >= 0)
            {
                mPos++;
            }
            if (mPos >= mStr.Length)
            {
                return null;
            }
            int start = mPos;
            while (mPos < mStr.Length && delimiters.IndexOf(mStr[mPos]) < 0)
            {
                mPos++;
            }
            return mStr.Substring(start, mPos - start);
        }
    }

    public static class BritetorFunc
    {
        /// <summary>The integers among the fields of s; fields that are no integer are left out.</summary>
        public static List<int> GetIntegerByToken(string s, string delimiters)
        {
            List<int> ret = new List<int>();
            StrToken st = new StrToken(s);
            string f;
            while ((f = st.GetNext(delimiters)) != null)
            {
                int v;
                if (int.TryParse(f.Trim(), out v))
                {
                    ret.Add(v);
                }
            }
            return ret;
        }
    }
}
