/*
 * Saves and loads objects with BinaryFormatter. The static constructor builds paths under
 * Application.persistentDataPath. filePath1 and filePath_Test contain a {0} placeholder that
 * callers fill with string.Format; the player file uses UserItem.instance.version. The public
 * methods forward to the file-based pair. The iOS pair instead moves a Base64 string through
 * IOSNativeBridge.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class BinarySerializer{
    public static string filePath1;
    public static string filePath_Test;
    public static string versionPath;

    static BinarySerializer() {
        filePath1 = Application.persistentDataPath+ "/{0}v01.dat";
        filePath_Test = Application.persistentDataPath + "/{0}v01test.dat";
        versionPath = Application.persistentDataPath + "/versionSnakev01.dat";
    }

    /// <summary>
    /// 反序列化
    /// </summary>
    public static T DeserializeMethod<T>(string path) {
        return DeserializeFile<T>(path);
    }

    /// <summary>
    /// 序列化
    /// </summary>
    public static void SerializeMethod(string path, object obj) {
        SerializeFile(path, obj);
    }

    /// <summary>
    /// 文件方式反序列化
    /// </summary>
    private static T DeserializeFile<T>(string path) {
        //file
        if (!File.Exists(path)) {
            // A missing file yields default(T), which is null for classes, so callers must handle
            // a null result on first launch.
            return default(T);
        }
        using (FileStream fsRead = new FileStream(path, FileMode.Open)) {
            BinaryFormatter bf = new BinaryFormatter();
            // The cast throws InvalidCastException if the file holds another type; errors from a
            // damaged file are not caught here.
            T obj = (T)bf.Deserialize(fsRead);
            return obj;
        }
    }

    /// <summary>
    /// 文件方式序列化
    /// </summary>
    private static void SerializeFile(string path, object obj) {
        // FileMode.Create truncates any existing file before writing.
        FileStream fs = new FileStream(path, FileMode.Create);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(fs, obj);
        fs.Close();
    }

    private static T DeserializeIOS<T>() {
        try {
            string saveData = IOSNativeBridge.GetPrivateData();
            byte[] data = System.Convert.FromBase64String(saveData);
            //Stream目标
            MemoryStream ms = new MemoryStream(data);
            //二进制格式解析
            BinaryFormatter bf = new BinaryFormatter();
            T obj = (T)bf.Deserialize(ms);
            //关闭内存流
            ms.Close();
            return obj;
        } catch(System.Exception e) {
            Debug.Log("Exception occur" + e);
            return default(T);
        }
    }

    private static void SerializeIOS(object obj) {
        //Stream目标
        MemoryStream ms = new MemoryStream();
        //二进制格式解析
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(ms, obj);
        string saveData = System.Convert.ToBase64String(ms.GetBuffer(), 0, ms.GetBuffer().Length);
        IOSNativeBridge.SetPrivateData(saveData);
        //关闭内存流
        ms.Close();
    }
}
