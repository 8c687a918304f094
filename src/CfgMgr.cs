/*
 * Loads protobuf config tables once, when the class is first used, and caches each parsed table
 * and its Version by type name. A table is read from a file under the persistent data folder if
 * present, else from a bundled Resources asset. SaveTable swaps in a table from bytes and writes
 * them where the next load looks first, and the GetRecordById extensions build id lookups that
 * cacheTable clears on every load.
 */
using Google.Protobuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Config;

public static class CfgMgr
{
    private static Dictionary<string, object> tables = new Dictionary<string, object>();
    /// <summary>
    /// Holds one file per table, named by the table name alone with no extension, e.g.
    /// .../cfgdata/shop.
    /// </summary>
    private static string path = Application.persistentDataPath + "/cfgdata/";
    
    private const string cfgPath = "Config/";
    private static Dictionary<string, long> tableVersion = new Dictionary<string, long>();

    static CfgMgr()
    {
        if (!Directory.Exists(path))
            Directory.CreateDirectory(path);
        // TableNames is declared further down, but its initializer still runs before this body, so
        // the list already exists here.
        TableNames.Add("shop");
        TableNames.Add("string_resource");

        foreach (var name in TableNames)
        {
            Stream stream = null;
            if (File.Exists(path + name))
                stream = new FileStream(path + name, FileMode.Open);
            else
            {
                var asset = Resources.Load(cfgPath + name) as TextAsset;
                stream = new MemoryStream(asset.bytes);
            }

            // Each name must equal a class name in the Config namespace, e.g. "shop" resolves to
            // Config.shop.
            var t = Type.GetType("Config." + name);
            cacheTable(t, stream);
            stream.Close();
        }
    }

    public static List<string> TableNames = new List<string>();

    public static T GetTable<T>()
    {
        // Keys are short type names, the same t.Name that cacheTable stores, so
        // GetTable<Config.shop>() looks up "shop".
        var name = typeof(T).Name;
        if (tables.ContainsKey(name))
        {
            return (T)tables[name];
        }
        else
        {
            throw new Exception("no static config table:" + name);
        }
    }

    public static long GetTableVersion(string name)
    {
        if (tableVersion.ContainsKey(name))
        {
            return tableVersion[name];
        }
        else
        {
            throw new Exception("no static config table:" + name);
        }
    }

    public static void SaveTable(string name, byte[] data)
    {
        using (var stream = new MemoryStream(data))
        {
            var t = Type.GetType("Config." + name);
            // Parsing runs before the file is written, so bytes that fail to parse throw here and
            // leave the saved file untouched.
            cacheTable(t, stream);
            if (File.Exists(path + name))
            {
                File.Delete(path + name);
            }
            using (var file = new FileStream(path + name,FileMode.Create))
            {
                file.Write(data, 0, data.Length);
            }
        }
    }

    private static void cacheTable(Type t, Stream sm)
    {
        // 从文件或者流中初始化一个表结构原型
        var obj = t.Assembly.CreateInstance(t.ToString()) as IMessage; 
        obj.MergeFrom(sm);
        // 提取出版本号并存储好
        var field = t.GetProperty("Version");
        var value = field.GetValue(obj, null);
        // The unboxing cast requires Version to be a long property; any other type throws
        // InvalidCastException.
        tableVersion[t.Name] = (long)value;
        //take it
        tables[t.Name] = obj;
        // The id maps below were built from the table this one replaces.
        shop_map.Clear();
        string_resource_map.Clear();
    }

    private static Dictionary<int, Config.shop.Types.Record> shop_map = new Dictionary<int, Config.shop.Types.Record>();
    public static Config.shop.Types.Record GetRecordById(this Config.shop obj, int id)
    {
        // The map is rebuilt when the record count changes or the table is replaced, and a later
        // duplicate id overwrites an earlier one.
        if (shop_map.Count != obj.Records.Count)
        {
            shop_map.Clear();
            foreach (var data in obj.Records)
            {
                shop_map[data.Id] = data;
            }
        }
        // An id absent from the table throws KeyNotFoundException. With three records whose ids
        // are 1, 2, 2 the map holds two entries, so the counts never match and each call rebuilds
        // it.
        return shop_map[id];
    }

    private static Dictionary<int, Config.string_resource.Types.Record> string_resource_map = new Dictionary<int, Config.string_resource.Types.Record>();
    public static Config.string_resource.Types.Record GetRecordById(this Config.string_resource obj, int Id)
    {
        // Follows the same rules as the shop map: a rebuild on a count change or a new table, and a
        // throw on an unknown id.
        if (string_resource_map.Count != obj.Records.Count)
        {
            string_resource_map.Clear();
            foreach (var data in obj.Records)
            {
                string_resource_map[data.Id] = data;
            }
        }
        return string_resource_map[Id];
    }
}
