using UnityEngine;
/// <summary>
/// 宠物对组
/// </summary>
public class ContestDog
{
    /// <summary>
    /// dogItemID identifies the pet's package item, and dogID identifies the pet itself.
    /// </summary>
    public int dogItemID;       //包内物品ID
    public int dogID;           //宠物ID
    public int Charm;           //魅力
    public int Stamina;         //体力
    public int Agile;           //灵活
    public int RobFatigue;      //抢食降低体力值
    public int BornMotion;      //诞生动作

    //性格代号
    public byte Traits1;

    /// <summary>
    /// These start null and must be assigned before the contest scene uses them.
    /// </summary>
    public AllPetManager petManager;
    public GameObject petControl;
    public protocol.PtCntUserDogMotionList motionList;
}
