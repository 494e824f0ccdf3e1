using System;
using System.Collections.Generic;

namespace Utility
{
    /// <summary>
    /// A pair of strings; a list shows the first.
    /// </summary>
    [Serializable]
    public class TwoStrings
    {
        public string m_str1;
        public string m_str2;

        public TwoStrings(string str1, string str2)
        {
            m_str1 = str1;
            m_str2 = str2;
        }

        public override string ToString()
        {
            return m_str1;
        }
    }

    [Serializable]
    public class TwoStringsInt
    {
        public string m_str1;
        public string m_str2;
        public int m_int;

        public TwoStringsInt(string str1, string str2, int i)
        {
            m_str1 = str1;
            m_str2 = str2;
            m_int = i;
        }
    }

    /// <summary>
    /// A value with the text that shows it.
    /// </summary>
    public class IntString
    {
        public int m_iValue;
        public string m_string;

        public IntString(int iValue, string s)
        {
            m_iValue = iValue;
            m_string = s;
        }

        public override string ToString()
        {
            return m_string;
        }
    }

    /// <summary>
    /// A list of strings that compares them ignoring case.
    /// </summary>
    public class CaseLessList : List<string>
    {
        public bool InList(string s)
        {
            return Exists(x => string.Compare(x, s, true) == 0);
        }

        /// <summary>
        /// Adds the string unless it is in the list already.
        /// </summary>
        public void AddString(string s)
        {
            if (!InList(s))
                Add(s);
        }
    }
}
