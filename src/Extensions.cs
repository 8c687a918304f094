/*
 * Static helpers for Unity objects. A file lookup prefers a versioned read-write folder and falls
 * back to streaming assets. A visibility toggle hides an object by shifting its local x far away
 * instead of deactivating it. Two component helpers ensure a component is present or absent.
 */
using System.IO;
using UnityEngine;

public static class Extensions
{
    public static bool GetFullPathForFile(string fileName, out string fullFilePath)
    {
        fullFilePath = fileName;
        // Builds ReadWritePath/main_minor_build/fileName; for example, versions 1, 2 and 3 give
        // .../1_2_3/fileName. Only when that file is missing does the lookup try streaming assets.
        string path = ZaldeVex.ResourcePath.ReadWritePath + "/" + ZaldeVex.XConsts.main_version + "_" + ZaldeVex.XConsts.minor_version + "_" + ZaldeVex.XConsts.build_version + "/" + fileName;
        if (!File.Exists(path))
        {
            path = Application.streamingAssetsPath + "/" + fileName;
            if (!File.Exists(path))
                return false;
        }
        fullFilePath = path;
        return true;
    }

    public static bool GetVisible(this GameObject go)
    {
        if (go.transform.localPosition.x < -100000f)
            return false;
        return true;
    }

    public static void SetVisible(this GameObject go, bool visible)
    {
        Vector3 pos = go.transform.localPosition;
        if (visible)
        {
            if (pos.x < -100000f)
                go.transform.localPosition = new Vector3(pos.x + 120000f, pos.y, pos.z);
        }
        else if (pos.x > -100000f)
        {
            // The shift moves x below the -100000 threshold that GetVisible checks. For example, x
            // = 5 becomes -119995; showing the object adds 120000 back and restores 5.
            go.transform.localPosition = new Vector3(pos.x - 120000f, pos.y, pos.z);
        }
    }

    public static T MakeSureExistComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
            component = go.AddComponent<T>();
        return component;
    }

    public static void MakeSureUnExistComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component != null)
            Object.Destroy(component);
    }
}
