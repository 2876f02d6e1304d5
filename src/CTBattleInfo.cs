/*
 * Holds the setup for one battle: a premier ID, the opponent's ID, level, gender, icon and name,
 * and both sides' pet lists. The constructor sets nothing, and every property is read-only, so
 * Init is the only way to fill or replace the values. Calling Init again overwrites all eight
 * fields together.
 */
using UnityEngine;
using System;
/// <summary>
/// 智力闯关-对战信息.
/// </summary>
public class CTBattleInfo
{
    private Int64 mPremierID;
    private int mDstUserID;

    private int mDstUserLvl;            //对方等级
    private byte mGender;
    private string mIcon;
    private string mRoleName;
    private protocol.PtIntList mSrcUserDogList;
    private protocol.PtCntUserDogList mDstUserDogList;

    /// <summary>
    /// Until Init runs, the numeric getters return 0 and the reference getters return null.
    /// </summary>
    public CTBattleInfo()
    {

    }

    /// <summary>
    /// 初始化,必须调用,否则无法获取数据.
    /// </summary>
    public void Init(Int64 premierID, int dstUserID, protocol.PtIntList srcUserDogList, protocol.PtCntUserDogList dstUserDogList, int lvl, byte gender, string icon, string name)
    {
        this.mDstUserLvl = lvl;
        this.mDstUserID = dstUserID;
        this.mPremierID = premierID;
        this.mSrcUserDogList = srcUserDogList;
        this.mDstUserDogList = dstUserDogList;
        mGender = gender;
        mIcon = icon;
        mRoleName = name;
    }

    /// <summary>
    /// RANK赛ID
    /// </summary>
    public Int64 PremierID
    {
        get { return mPremierID; }
    }

    /// <summary>
    /// 本人参战宠物列表
    /// </summary>
    public protocol.PtIntList SrcUserDogList
    {
        get { return mSrcUserDogList; }
    }


    /// <summary>
    /// Returns the value passed to Init as lvl.
    /// </summary>
    public int DstUserLvl
    {
        get { return mDstUserLvl; }
    }

    /// <summary>
    /// 对方参战宠物列表
    /// </summary>
    public protocol.PtCntUserDogList DstUserDogList
    {
        get { return mDstUserDogList; }
    }

    /// <summary>
    /// 对方用户ID
    /// </summary>
    public int DstUserID
    {
        get { return mDstUserID; }
    }

    public byte Gender
    {
        get { return mGender; }
    }

    public string Icon
    {
        get { return mIcon; }
    }
    public string RoleName
    {
        get { return mRoleName; }
    }
}
