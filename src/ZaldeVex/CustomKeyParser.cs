/*
 * Turns a key string into display text. DoParse first expands "#{name}" placeholders through the
 * translator, then looks the expanded string up in a table of parse callbacks filled by Init. It
 * returns the callback's result or, when none matches, the expanded string itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace ZaldeVex
{
    public class CustomKeyParser
    {
        public delegate string ParseCallBack(string customKeyWord, params object[] values);

        /// <summary>
        /// Keys here must match the string left after placeholder expansion, since DoParse looks up
        /// that string.
        /// </summary>
        protected Dictionary<string, ParseCallBack> m_parserCallBackDict = new Dictionary<string, ParseCallBack>();

        public CustomKeyParser()
        {
            Init();

        }
        protected void Init()
        {
            m_parserCallBackDict["CustomKey"] = ParseKey_CustomKey;
            m_parserCallBackDict["TEST_FORMAT"] = ParseKey_TEST_FORMAT;
        }

        public string DoParse(string customKey, params object[] values)
        {
            customKey = FindKeyWordInKey(customKey);

            ParseCallBack tParseCallBack = null;
            // A key with no entry, or an entry set to null, is returned as it is after expansion.
            if (m_parserCallBackDict.TryGetValue(customKey, out tParseCallBack))
            {
                if (null != tParseCallBack)
                    return tParseCallBack(customKey, values);
            }

            return customKey;
        }
        protected string ParseKey_CustomKey(string customKey, params object[] values)
        {
            return "HelloWorld";
        }

        protected string ParseKey_TEST_FORMAT(string customKey, params object[] values)
        {
            return "PARSED_KEY_FOR_TEST_FORMAT";
        }

        private string FindKeyWordInKey(string key)
        {
            string replaceText = String.Empty;

            // Only the first "#{" and the first '}' in the key are used; if that brace comes
            // before the opening, nothing is replaced.
            int indexBegin = key.IndexOf("#{");
            int indexEnd = key.IndexOf('}');

            if (indexBegin >= 0 && indexEnd > indexBegin)
            {
                System.Text.StringBuilder sbFindKey = new System.Text.StringBuilder();

                for (int index = indexBegin + 2; index < indexEnd; index++)
                {
                    sbFindKey.Append(key[index]);
                }

                replaceText = Translator.Instance.GetText(sbFindKey.ToString());

                // Every occurrence of this placeholder is replaced at once: "a#{X}b#{X}" with X
                // translated to "Y" gives "aYbY".
                key = key.Replace("#{" + sbFindKey.ToString() + "}", replaceText);
            }

            // Recurse to expand the next placeholder; an empty translation ends the recursion and
            // leaves any later placeholders in place.
            if (replaceText != String.Empty)
            {
                key = FindKeyWordInKey(key);
            }

            return key;
        }

        protected string AddKey(string customKey, params object[] values)
        {
            if (values.Length == 0)
            {
                return String.Empty;
            }

            return values[0].ToString();
        }
    }
}
