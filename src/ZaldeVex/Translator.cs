/*
 * Looks up localized text from the string_resource config table by key and expands placeholders in
 * it. The table is loaded into a dictionary on the first GetText call. The current language names
 * the record property that is read through reflection. In the text, "#{}" takes the next argument
 * and "#{KEY}" is translated recursively. Keys not in the table go to CustomKeyParser instead.
 */
#define UNITY

using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Text;

using Config;

namespace ZaldeVex
{
    public class Translator
    {
        /// <summary>
        /// Set by ReloadLanguage. GetText reloads the table while it is false.
        /// </summary>
        private bool mLanguageTableIsLoaded = false;
        private Dictionary<string, string_resource.Types.Record> mLanguageTable 
            = new Dictionary<string, string_resource.Types.Record>();
        protected CustomKeyParser m_customKeyParser = new CustomKeyParser();

        /// <summary>
        /// Must match a property name on the record type, because GetText reads the property with
        /// this name.
        /// </summary>
        protected string m_currentLanguage = "En";

        public static Translator Instance = new Translator();

        public string GetCurrentLanguage()
        {
            return m_currentLanguage;
        }

        /// <summary>
        /// Null or empty values are ignored. The table is not reloaded, since each record carries
        /// the text for every language.
        /// </summary>
        public void SetCurrentLanguage(string language)
        {
            if (string.IsNullOrEmpty(language))
            {
                return;
            }

            Debug.LogFormat("SetCurrentLanguage: {0}", language);

            if (m_currentLanguage != language)
            {
                m_currentLanguage = language;
            }
        }

        public void ReloadLanguage()
        {
            mLanguageTable.Clear();

            string_resource table = CfgMgr.GetTable<string_resource>();
            foreach (var record in table.Records)
            {
                // Records with an empty key are skipped.
                if (record.Key != string.Empty)
                {
                    // For a duplicate key, the key is logged as an error and the later record
                    // replaces the earlier one.
                    if (mLanguageTable.ContainsKey(record.Key))
                    {
                        Debug.LogError(record.Key);
                        mLanguageTable[record.Key] = record;
                    }
                    else
                    {
                        mLanguageTable.Add(record.Key, record);
                    }
                }
            }
            Debug.Log("End ReloadLanguage");
            mLanguageTableIsLoaded = true;
        }

        /// <summary>
        /// Returns null for an unknown key, which sends GetText to the custom key parser.
        /// </summary>
        private string_resource.Types.Record GetLanguageRecord(string key)
        {
            if (mLanguageTable.ContainsKey(key))
            {
                return mLanguageTable[key];
            }

            return null;
        }

        public string GetText(string keyword, params object[] values)
        {
            if (! mLanguageTableIsLoaded)
            {
                ReloadLanguage();
            }

            string_resource.Types.Record record = GetLanguageRecord(keyword);
            if (record == null)
            {
                return m_customKeyParser.DoParse(keyword, values);
            }

            StringBuilder formattedText = new StringBuilder();
            string availableText = Convert.ToString(record.GetType().GetProperty(m_currentLanguage).GetGetMethod().Invoke(record, null));
            // Position in values of the next argument that a "#{}" placeholder takes.
            int index = 0;
            for (int i = 0; i < availableText.Length; i++)
            {
                if (availableText[i] != '#')
                {
                    formattedText.Append(availableText[i]);
                    continue;
                }

                int next = i + 1;
                // A '#' not followed by '{' is copied as is.
                if (next >= availableText.Length || availableText[ next ] != '{')
                {
                    formattedText.Append(availableText[i]);
                    continue;
                }

                int from = next + 1;
                int to = Int32.MaxValue;
                next = from;
                while (next < availableText.Length)
                {
                    if (availableText[next] == '}')
                    {
                        to = next;
                        break;
                    }

                    next++;
                }

                // With no closing brace, only the '#' is copied and scanning resumes at '{', so
                // the rest appears literally.
                if (to >= availableText.Length)
                {
                    formattedText.Append(availableText[i]);
                    continue;
                }

                // For example, "Score #{} of #{}" with values 3 and 5 yields "Score 3 of 5".
                // Placeholders beyond the number of values produce nothing.
                if (from == to) // 对应的字符串中，#{} 里面没有内容，就代表向 values 取值
                {
                    if (index < values.Length)
                    {
                        formattedText.Append(values[index++]);
                    }
                }
                else
                {
                    // The inner key is translated with the same values, but the nested call starts
                    // its own index at 0, so its "#{}" placeholders read from values[0] again.
                    string toParse = availableText.Substring(from, to - from);
                    formattedText.Append(GetText(toParse, values));
                }

                // Jumps to the closing brace. The loop's i++ then continues just after it.
                i = to;
            }

            return formattedText.ToString();
        }

        /// <summary>
        /// Logs the translations of three fixed keys.
        /// </summary>
        public void Test()
        {
            string test1 = Translator.Instance.GetText("TEST1");
            string test2 = Translator.Instance.GetText("TEST2");
            string nestTest = Translator.Instance.GetText("NEST_TEST");

            Debug.Log(test1);
            Debug.Log(test2);
            Debug.Log(nestTest);
        }
    }
}
