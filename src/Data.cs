/*
 * Holds one achievement's definition: a name, two description strings, three progress thresholds
 * and three coin rewards. The fields are set only by the constructor and exposed through read-only
 * properties, so a built instance never changes. The claim popup reads members with these names:
 * RewardNum1 to 3 for the payout and InforInt1 to 3 for the claim threshold, for tiers 0, 1 and 2.
 */
using UnityEngine;

public class Data
{
    /// <summary>
    /// 成就名字
    /// </summary>
    private string name;
    /// <summary>
    /// 成就说明1
    /// </summary>
    private string information1;
    /// <summary>
    /// 成就说明2
    /// </summary>
    private string information2;
    /// <summary>
    /// 成就数据1
    /// </summary>
    private int inforInt1;
    /// <summary>
    /// 成就数据2
    /// </summary>
    private int inforInt2;
    /// <summary>
    /// 成就数据3
    /// </summary>
    private int inforInt3;
    /// <summary>
    /// 奖励数量1
    /// </summary>
    private int rewardNum1;
    /// <summary>
    /// 奖励数量2
    /// </summary>
    private int rewardNum2;
    /// <summary>
    /// 奖励数量3
    /// </summary>
    private int rewardNum3;
    /// <summary>
    /// Arguments are stored as given with no checks: a null string stays null, and thresholds or
    /// rewards may be any int, including zero or negative.
    /// </summary>
    public Data(string name, string information1, string information2,
                int inforInt1, int inforInt2, int inforInt3,
                int rewardNum1, int rewardNum2, int rewardNum3)
    {
        this.name = name;
        this.information1 = information1;
        this.information2 = information2;
        this.inforInt1 = inforInt1;
        this.inforInt2 = inforInt2;
        this.inforInt3 = inforInt3;
        this.rewardNum1 = rewardNum1;
        this.rewardNum2 = rewardNum2;
        this.rewardNum3 = rewardNum3;
    }

    public string Name
    {
        get
        { return name; }
    }
    public string Information1
    {
        get
        { return information1; }
    }
    public int InforInt1
    {
        get
        { return inforInt1; }
    }
    public int InforInt2
    {
        get
        { return inforInt2; }
    }
    public int InforInt3
    {
        get
        { return inforInt3; }
    }
    public int RewardNum1
    {
        get
        { return rewardNum1; }
    }
    public string Information2
    {
        get { return information2; }
    }
    public int RewardNum2
    {
        get
        { return rewardNum2; }
    }
    public int RewardNum3
    {
        get
        { return rewardNum3; }
    }
}
