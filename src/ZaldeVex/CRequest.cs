using UnityEngine;


namespace ZaldeVex
{
    /// <summary>
    /// 数据请求完成回调通知
    /// </summary>
    /// <param name="path">请求路径</param>
    /// <param name="ob">数据</param> 
    public delegate void REQUEST_FINISH_CALLBACK(string path, object ob);


    /// <summary>
    /// 数据请求错误回调通知
    /// </summary>
    /// <param name="path">请求路径</param>
    /// <param name="error">错误信息</param>
    public delegate void REQUEST_ERROR_CALLBACK(string path, string error);


    /// <summary>
    /// 数据解密
    /// </summary>
    /// <param name="datas">加密数据</param>
    public delegate byte[] DecryptBytesFunc(byte[] datas);


    /// <summary>
    /// 数据加密类型
    /// </summary>
    public enum EncryptType
    { 
        /// <summary>
        /// Normal is 0, so an unset EncryptType field reads as Normal.
        /// </summary>
        Normal,
        Encrypt,
    }


    /// <summary>
    /// 资源类型
    /// </summary>
    public enum ResourceType
    {
        /// <summary>
        /// None is 0, so an unset ResourceType field reads as None rather than any web resource.
        /// </summary>
        None,
        //预制体
        Web_Prefab,
        //图片
        Web_Texture,
        //AB包
        Web_AssetBundle,
        //string类型数据
        Web_Text_Str,
        //byte类型数据
        Web_Text_Byte,
		//音频类型数据
		Web_AudioClip,
		//视屏资源
		Web_MovieTexture,
	}
}
