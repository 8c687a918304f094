using System.Collections.Generic;

namespace ZaldeVex.UIFormawork
{
    /// <summary>
    /// 配置管理
    /// </summary>
    public interface IConfigManager
    {
        //应用设置
        Dictionary<string, string> AppSetting { get; }

        //应用设置的最大数量
        int GetAppSettingMaxNumber();
    }
}
