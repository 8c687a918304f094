/*
 * Declares the data shapes for a key/value configuration read from JSON. KeyValuesInfo holds a
 * list of KeyValuesNode string pairs, marked Serializable so Unity's serializer can fill their
 * public fields. KeyValuesUpdate is a read-only key and value pair, and JsonAnlysisException
 * carries an optional message.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace ZaldeVex.UIFormawork
{
    #region Json解析 KeyValues配置文件

    [Serializable]
    internal class KeyValuesInfo
    {
        public List<KeyValuesNode> ConfigInfo;
    }

    [Serializable]
    internal class KeyValuesNode
    {
        public string Key;
        public string Value;
    }

    public class KeyValuesUpdate
    {
        private string _Key = null;   //可能是 [数组索引 int] 或者 [属性名  string]
        private object _Values = null;
        /// <summary>
        /// Both fields are set only here and exposed through getters alone, so a pair cannot change
        /// after construction.
        /// </summary>
        public KeyValuesUpdate(string key, object valueObj)
        {
            _Key = key;
            _Values = valueObj;
        }

        public string Key
        {
            get { return _Key; }
        }

        public object Values
        {
            get { return _Values; }
        }
    }
    #endregion


    public class JsonAnlysisException : Exception
    {
        public JsonAnlysisException() : base() { }

        public JsonAnlysisException(string exceptionMessage)
            : base(exceptionMessage)
        { }
    }
}
