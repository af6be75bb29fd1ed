/*
 * Shared helpers for indexing and searching: the index folder location, the separator characters,
 * normalizing text before it is indexed, and splitting a search key into words.
 */
using System;
using System.IO;

namespace FactoryContentSearchProxy
{
    class Utilities
    {
        const string IndexSubFolder = "{E8A6AF25-6666-8888-AAAA-4898D689A9EB}";
        static char[] splitValue = new char[] { ' ', '-', '+', '(', ')' };
        static DirectoryInfo mIndexDirectory;
        public static DirectoryInfo IndexDirectory
        {
            get
            {
                // Resolved once from the local application data folder plus a fixed subfolder
                // name, then reused on every later call.
                if (mIndexDirectory == null)
                {
                    string strBaseFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    mIndexDirectory = new DirectoryInfo(Path.Combine(strBaseFolder, IndexSubFolder));
                }
                return mIndexDirectory;
            }
        }

        public static char[] SplitChars { get { return splitValue; } }

        public static string GetFormattedIndexString(string strSrc)
        {
            // Padding, splitting and rejoining turn each run of separators into a single space,
            // with one space at each end; for example, A-B (C) becomes " A B C ".
            string strResult = " " + strSrc + " ";

            string[] strings = strResult.Split(SplitChars);
            // String.Split always returns at least one element, so this branch always runs.
            if (strings.Length > 0)
            {
                strResult = " ";
                for (int i = 0, length = strings.Length; i < length; i++)
                {
                    string cStr = strings[i].Trim();
                    if (cStr.Length > 0)
                    {
                        strResult += cStr + " ";
                    }
                }
            }

            return strResult;
        }

        static bool IsEnglishString(string strKey)
        {
            bool result = true;

            char[] keys = strKey.ToCharArray();
            foreach (char c in keys)
            {
                if (c > 255)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        public static string[] SplitKeyToArray(string strKey)
        {
            string[] result = null;

            // When any character is above 255, every character, spaces included, becomes its own
            // entry, so a three-character key gives three one-character strings and callers trim
            // and drop the blank ones. Otherwise the key is split on the split chars and empty
            // pieces are dropped.
            if (!IsEnglishString(strKey))
            {
                char[] keys = strKey.ToCharArray();
                result = new string[keys.Length];
                int i = 0;
                foreach (char c in keys)
                {
                    result[i++] = c.ToString();
                }
            }
            else
            {
                result = strKey.Split(SplitChars, StringSplitOptions.RemoveEmptyEntries);
            }

            return result;
        }

    }
}
