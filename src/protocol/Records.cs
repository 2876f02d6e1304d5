// The game's own generated protocol, missing from the first commit and written from its callers.
namespace protocol
{
    /// <summary>
    /// Every record here implements IProtoRecord with a Write and a Read that list the same fields
    /// in the same order with matching types. There are no field tags, so a field added to or moved
    /// in one method shifts every later field for the other.
    /// </summary>
    public class PtKeyValueInfo : IProtoRecord
    {
        public string Key;
        public string Value;

        public void Write(ProtoWriter w) { w.Write(Key).Write(Value); }
        public void Read(ProtoReader r) { Key = r.ReadString(); Value = r.ReadString(); }
    }

    /// <summary>
    /// Same shape as PtKeyValueInfo, but both halves are ints, read back with ReadInt.
    /// </summary>
    public class PtIntKeyValueInfo : IProtoRecord
    {
        public int Key;
        public int Value;

        public void Write(ProtoWriter w) { w.Write(Key).Write(Value); }
        public void Read(ProtoReader r) { Key = r.ReadInt(); Value = r.ReadInt(); }
    }

    /// <summary>
    /// List subclasses like this one add no members. They give PtList&lt;T&gt; a concrete type to
    /// name in r.Read&lt;...&gt;() when another record nests the list.
    /// </summary>
    public class PtIntKeyValueList : PtList<PtIntKeyValueInfo> { }

    /// <summary>
    /// Writes UserID, LoginName and Cash in that order; Read takes an int, a string and an int to
    /// match.
    /// </summary>
    public class PtCntUserInfo : IProtoRecord
    {
        public int UserID;
        public string LoginName;
        public int Cash;

        public void Write(ProtoWriter w) { w.Write(UserID).Write(LoginName).Write(Cash); }
        public void Read(ProtoReader r) { UserID = r.ReadInt(); LoginName = r.ReadString(); Cash = r.ReadInt(); }
    }

    /// <summary>
    /// Read calls ReadShort, ReadByte, ReadInt and ReadByte in the same sequence that Write emits
    /// short, byte, int and byte.
    /// </summary>
    public class PtCntUserDogMotionInfo : IProtoRecord
    {
        public short MotionID;
        public byte Level;
        public int SkillExp;
        public byte StrengthLevel;

        public void Write(ProtoWriter w) { w.Write(MotionID).Write(Level).Write(SkillExp).Write(StrengthLevel); }
        public void Read(ProtoReader r) { MotionID = r.ReadShort(); Level = r.ReadByte(); SkillExp = r.ReadInt(); StrengthLevel = r.ReadByte(); }
    }

    public class PtCntUserDogMotionList : PtList<PtCntUserDogMotionInfo> { }

    /// <summary>
    /// All scalar fields are written in one fixed order, followed by the motion list. Bones and
    /// C_MaxBones are shorts, the time fields are strings, and Gender, State, Illness, MarryState
    /// and the other flags are bytes.
    /// </summary>
    public class PtCntUserDogInfo : IProtoRecord
    {
        public int UserDogID;
        public int DogItemID;
        public string NickName;
        public byte Gender;
        public string GetTime;
        public byte State;
        public byte DogQuality;
        public byte Generations;
        public byte NoFullBlood;
        public byte Traits1;
        public string C_Icon;
        /// <summary>
        /// Bones and C_MaxBones are read with ReadShort, the only shorts in this record.
        /// </summary>
        public short Bones;
        public short C_MaxBones;
        public string LastBonesCalcTime;
        public int Maturity;
        public int C_MaxMaturity;
        public int Health;
        public int Food;
        public int Water;
        public int Clean;
        public int Intimacy;
        public byte Illness;
        public int C_BaseCharm;
        public int C_Charm;
        public byte MarryState;
        public int MateUserID;
        public int MateUserDogID;
        public string LastMarryTime;
        public string LastParturitionTime;
        public int FetationHealth;
        /// <summary>
        /// The list starts empty, so a newly built record already has a list to write. Read assigns
        /// a fresh list from the reader instead of filling this instance, so a reference taken to
        /// the old list does not see the entries read.
        /// </summary>
        public PtCntUserDogMotionList MotionList = new PtCntUserDogMotionList();

        /// <summary>
        /// MotionList is written last, after FetationHealth, and Read takes it last as well.
        /// </summary>
        public void Write(ProtoWriter w) { w.Write(UserDogID).Write(DogItemID).Write(NickName).Write(Gender).Write(GetTime).Write(State).Write(DogQuality).Write(Generations).Write(NoFullBlood).Write(Traits1).Write(C_Icon).Write(Bones).Write(C_MaxBones).Write(LastBonesCalcTime).Write(Maturity).Write(C_MaxMaturity).Write(Health).Write(Food).Write(Water).Write(Clean).Write(Intimacy).Write(Illness).Write(C_BaseCharm).Write(C_Charm).Write(MarryState).Write(MateUserID).Write(MateUserDogID).Write(LastMarryTime).Write(LastParturitionTime).Write(FetationHealth).Write(MotionList); }
        public void Read(ProtoReader r) { UserDogID = r.ReadInt(); DogItemID = r.ReadInt(); NickName = r.ReadString(); Gender = r.ReadByte(); GetTime = r.ReadString(); State = r.ReadByte(); DogQuality = r.ReadByte(); Generations = r.ReadByte(); NoFullBlood = r.ReadByte(); Traits1 = r.ReadByte(); C_Icon = r.ReadString(); Bones = r.ReadShort(); C_MaxBones = r.ReadShort(); LastBonesCalcTime = r.ReadString(); Maturity = r.ReadInt(); C_MaxMaturity = r.ReadInt(); Health = r.ReadInt(); Food = r.ReadInt(); Water = r.ReadInt(); Clean = r.ReadInt(); Intimacy = r.ReadInt(); Illness = r.ReadByte(); C_BaseCharm = r.ReadInt(); C_Charm = r.ReadInt(); MarryState = r.ReadByte(); MateUserID = r.ReadInt(); MateUserDogID = r.ReadInt(); LastMarryTime = r.ReadString(); LastParturitionTime = r.ReadString(); FetationHealth = r.ReadInt(); MotionList = r.Read<PtCntUserDogMotionList>(); }
    }

    /// <summary>
    /// Each dog in this list carries its own nested motion list, so one dog's entry varies in
    /// length with its motions.
    /// </summary>
    public class PtCntUserDogList : PtList<PtCntUserDogInfo> { }

    public class PtCntUserDogEquipInfo : IProtoRecord
    {
        public int EquipID;
        public string UniqueID;

        public void Write(ProtoWriter w) { w.Write(EquipID).Write(UniqueID); }
        public void Read(ProtoReader r) { EquipID = r.ReadInt(); UniqueID = r.ReadString(); }
    }

    public class PtCntUserDogPatternInfo : IProtoRecord
    {
        public int PatternID;
        public string PatternPos;

        public void Write(ProtoWriter w) { w.Write(PatternID).Write(PatternPos); }
        public void Read(ProtoReader r) { PatternID = r.ReadInt(); PatternPos = r.ReadString(); }
    }

    public class PtCntUserGoodsInfo : IProtoRecord
    {
        public int GoodsID;
        public string UniqueID;
        public int Num;
        /// <summary>
        /// The enum goes out as its int value through the cast. On Read, any int is cast back
        /// without a range check, so a class number with no named member is stored as it arrives.
        /// </summary>
        public EnumGoodsClass C_GoodsClass;

        public void Write(ProtoWriter w) { w.Write(GoodsID).Write(UniqueID).Write(Num).Write((int)C_GoodsClass); }
        public void Read(ProtoReader r) { GoodsID = r.ReadInt(); UniqueID = r.ReadString(); Num = r.ReadInt(); C_GoodsClass = (EnumGoodsClass)r.ReadInt(); }
    }

    public class PtCntUserGoodsList : PtList<PtCntUserGoodsInfo> { }

    public class PtCntUserGatherInfo : IProtoRecord
    {
        public int GatherItemID;
        public int Num;

        public void Write(ProtoWriter w) { w.Write(GatherItemID).Write(Num); }
        public void Read(ProtoReader r) { GatherItemID = r.ReadInt(); Num = r.ReadInt(); }
    }

    public class PtCntUserGatherList : PtList<PtCntUserGatherInfo> { }

    public class PtCntUserAddBuffInfo : IProtoRecord
    {
        public int BuffGoodsID;
        public int TargetDogID;

        public void Write(ProtoWriter w) { w.Write(BuffGoodsID).Write(TargetDogID); }
        public void Read(ProtoReader r) { BuffGoodsID = r.ReadInt(); TargetDogID = r.ReadInt(); }
    }

    public class PtCntUserAddBuffList : PtList<PtCntUserAddBuffInfo> { }

    /// <summary>
    /// The four nested lists come after all scalar fields, in the order goods bag, gather list, dog
    /// list, add-buff list. Read takes them back in that same order.
    /// </summary>
    public class PtCntUserRoleInfo : IProtoRecord
    {
        public int UserID;
        public string RoleName;
        public byte Level;
        public byte C_IsVip;
        public int PremierCup;
        public int DogSoul;
        public int GuildScore;
        public int Gold;
        public int GoldBag;
        /// <summary>
        /// C_HasDogTitle is a short, read with ReadShort between the int GoldBag and the string
        /// OnceHasDogBreeds.
        /// </summary>
        public short C_HasDogTitle;
        public string OnceHasDogBreeds;
        public string TakeGoldBagTime;
        public string ProtectEndTime;
        public string MemberExpireTime;
        public PtCntUserGoodsList GoodsBag = new PtCntUserGoodsList();
        public PtCntUserGatherList GatherList = new PtCntUserGatherList();
        public PtCntUserDogList DogList = new PtCntUserDogList();
        public PtCntUserAddBuffList AddBuffList = new PtCntUserAddBuffList();

        public void Write(ProtoWriter w) { w.Write(UserID).Write(RoleName).Write(Level).Write(C_IsVip).Write(PremierCup).Write(DogSoul).Write(GuildScore).Write(Gold).Write(GoldBag).Write(C_HasDogTitle).Write(OnceHasDogBreeds).Write(TakeGoldBagTime).Write(ProtectEndTime).Write(MemberExpireTime).Write(GoodsBag).Write(GatherList).Write(DogList).Write(AddBuffList); }
        /// <summary>
        /// Each nested list is replaced by the instance returned from the reader, so the empty
        /// lists created at construction are dropped after a Read.
        /// </summary>
        public void Read(ProtoReader r) { UserID = r.ReadInt(); RoleName = r.ReadString(); Level = r.ReadByte(); C_IsVip = r.ReadByte(); PremierCup = r.ReadInt(); DogSoul = r.ReadInt(); GuildScore = r.ReadInt(); Gold = r.ReadInt(); GoldBag = r.ReadInt(); C_HasDogTitle = r.ReadShort(); OnceHasDogBreeds = r.ReadString(); TakeGoldBagTime = r.ReadString(); ProtectEndTime = r.ReadString(); MemberExpireTime = r.ReadString(); GoodsBag = r.Read<PtCntUserGoodsList>(); GatherList = r.Read<PtCntUserGatherList>(); DogList = r.Read<PtCntUserDogList>(); AddBuffList = r.Read<PtCntUserAddBuffList>(); }
    }

    /// <summary>
    /// The three ints after LastGetTime are written in the order InitConvertRate, then ConvertRate,
    /// with LeftAdScore and TodayAddCash earlier between the two strings.
    /// </summary>
    public class PtAdScoreInfo : IProtoRecord
    {
        public string AdID;
        public int LeftAdScore;
        public int TodayAddCash;
        public string LastGetTime;
        public int InitConvertRate;
        public int ConvertRate;

        public void Write(ProtoWriter w) { w.Write(AdID).Write(LeftAdScore).Write(TodayAddCash).Write(LastGetTime).Write(InitConvertRate).Write(ConvertRate); }
        public void Read(ProtoReader r) { AdID = r.ReadString(); LeftAdScore = r.ReadInt(); TodayAddCash = r.ReadInt(); LastGetTime = r.ReadString(); InitConvertRate = r.ReadInt(); ConvertRate = r.ReadInt(); }
    }

    public class PtAdScoreList : PtList<PtAdScoreInfo> { }

    /// <summary>
    /// The scalar fields come first, with a byte on each side of the two strings, and the ad score
    /// list comes last.
    /// </summary>
    public class PtCntUserSelfInfo : IProtoRecord
    {
        public byte C_TempDiscountAvailableNum;
        public string ChargeTimesSet;
        public string HasFreshCowryTimeSet;
        public byte OpenedDogShowNum;
        public PtAdScoreList C_AdScoreList = new PtAdScoreList();

        public void Write(ProtoWriter w) { w.Write(C_TempDiscountAvailableNum).Write(ChargeTimesSet).Write(HasFreshCowryTimeSet).Write(OpenedDogShowNum).Write(C_AdScoreList); }
        public void Read(ProtoReader r) { C_TempDiscountAvailableNum = r.ReadByte(); ChargeTimesSet = r.ReadString(); HasFreshCowryTimeSet = r.ReadString(); OpenedDogShowNum = r.ReadByte(); C_AdScoreList = r.Read<PtAdScoreList>(); }
    }

    /// <summary>
    /// RoomID is a short, unlike the int ids of the other records, so Read uses ReadShort for it.
    /// </summary>
    public class PtCntUserRoomInfo : IProtoRecord
    {
        public short RoomID;
        public int C_RoomWorth;

        public void Write(ProtoWriter w) { w.Write(RoomID).Write(C_RoomWorth); }
        public void Read(ProtoReader r) { RoomID = r.ReadShort(); C_RoomWorth = r.ReadInt(); }
    }

    /// <summary>
    /// Same field order and types as PtRoomSetChangeInfo, so both encode identically. Editing one
    /// layout does not change the other.
    /// </summary>
    public class PtCntUserRoomSetInfo : IProtoRecord
    {
        public int FurnitureID;
        public string UniqueID;
        public int PosX;
        public int PosY;
        public int PosZ;
        /// <summary>
        /// PosForward is a single byte that follows the three int coordinates.
        /// </summary>
        public byte PosForward;

        public void Write(ProtoWriter w) { w.Write(FurnitureID).Write(UniqueID).Write(PosX).Write(PosY).Write(PosZ).Write(PosForward); }
        public void Read(ProtoReader r) { FurnitureID = r.ReadInt(); UniqueID = r.ReadString(); PosX = r.ReadInt(); PosY = r.ReadInt(); PosZ = r.ReadInt(); PosForward = r.ReadByte(); }
    }

    public class PtRoomSetChangeInfo : IProtoRecord
    {
        public int FurnitureID;
        public string UniqueID;
        public int PosX;
        public int PosY;
        public int PosZ;
        public byte PosForward;

        public void Write(ProtoWriter w) { w.Write(FurnitureID).Write(UniqueID).Write(PosX).Write(PosY).Write(PosZ).Write(PosForward); }
        public void Read(ProtoReader r) { FurnitureID = r.ReadInt(); UniqueID = r.ReadString(); PosX = r.ReadInt(); PosY = r.ReadInt(); PosZ = r.ReadInt(); PosForward = r.ReadByte(); }
    }

    public class PtRoomSetChangeList : PtList<PtRoomSetChangeInfo> { }

    /// <summary>
    /// State is a byte. Comparing it with EnumUserTaskState therefore needs a cast, since the field
    /// is not of that enum type.
    /// </summary>
    public class PtCntUserTaskInfo : IProtoRecord
    {
        public int TaskID;
        public byte State;

        public void Write(ProtoWriter w) { w.Write(TaskID).Write(State); }
        public void Read(ProtoReader r) { TaskID = r.ReadInt(); State = r.ReadByte(); }
    }

    public class PtCntUserTaskList : PtList<PtCntUserTaskInfo> { }

    /// <summary>
    /// The visitor id is written as an int, followed by two strings: the role name and then the
    /// visit time.
    /// </summary>
    public class PtCntUserVisitedLogInfo : IProtoRecord
    {
        public int VisitUserID;
        public string VisitRoleName;
        public string VisitTime;

        public void Write(ProtoWriter w) { w.Write(VisitUserID).Write(VisitRoleName).Write(VisitTime); }
        public void Read(ProtoReader r) { VisitUserID = r.ReadInt(); VisitRoleName = r.ReadString(); VisitTime = r.ReadString(); }
    }

    public class PtCntUserVisitedLogList : PtList<PtCntUserVisitedLogInfo> { }

    /// <summary>
    /// LogID and CommentID are longs, read with ReadLong, and LogContext is an enum sent as an int.
    /// </summary>
    public class PtCntUserGameLogInfo : IProtoRecord
    {
        public long LogID;
        /// <summary>
        /// EnumGameLogContext members take implicit values, so the int sent is the member's
        /// position in that enum: 0 is EGLC_Abortion and 1 is EGLC_BeBreakMarriaged.
        /// </summary>
        public EnumGameLogContext LogContext;
        public string LogParam;
        public string LogTime;
        public int RelatedUserID;
        public string RelatedRoleName;
        public byte RelatedGender;
        public byte RelatedLevel;
        public string RelatedIcon;
        /// <summary>
        /// FriendAudited is a byte between the string RelatedIcon and the long CommentID.
        /// </summary>
        public byte FriendAudited;
        public long CommentID;
        public string CommentMsg;

        public void Write(ProtoWriter w) { w.Write(LogID).Write((int)LogContext).Write(LogParam).Write(LogTime).Write(RelatedUserID).Write(RelatedRoleName).Write(RelatedGender).Write(RelatedLevel).Write(RelatedIcon).Write(FriendAudited).Write(CommentID).Write(CommentMsg); }
        public void Read(ProtoReader r) { LogID = r.ReadLong(); LogContext = (EnumGameLogContext)r.ReadInt(); LogParam = r.ReadString(); LogTime = r.ReadString(); RelatedUserID = r.ReadInt(); RelatedRoleName = r.ReadString(); RelatedGender = r.ReadByte(); RelatedLevel = r.ReadByte(); RelatedIcon = r.ReadString(); FriendAudited = r.ReadByte(); CommentID = r.ReadLong(); CommentMsg = r.ReadString(); }
    }

    public class PtCntUserGameLogList : PtList<PtCntUserGameLogInfo> { }

    /// <summary>
    /// State is the only byte and goes last, after the int id and five strings.
    /// </summary>
    public class PtCntActivityInfo : IProtoRecord
    {
        public int ActivityID;
        public string ActivityName;
        public string CondDescribe;
        public string AwardDescribe;
        public string ActiveParam;
        public string ActivityEndTime;
        public byte State;

        public void Write(ProtoWriter w) { w.Write(ActivityID).Write(ActivityName).Write(CondDescribe).Write(AwardDescribe).Write(ActiveParam).Write(ActivityEndTime).Write(State); }
        public void Read(ProtoReader r) { ActivityID = r.ReadInt(); ActivityName = r.ReadString(); CondDescribe = r.ReadString(); AwardDescribe = r.ReadString(); ActiveParam = r.ReadString(); ActivityEndTime = r.ReadString(); State = r.ReadByte(); }
    }

    public class PtCntActivityList : PtList<PtCntActivityInfo> { }

    /// <summary>
    /// Shares the int, int, int, byte shape with PtLoginValueInfo. Only the first field's name
    /// differs, so the two encode alike.
    /// </summary>
    public class PtInviteValueInfo : IProtoRecord
    {
        public int InviteNum;
        public int GoodsID;
        public int GoodsNum;
        public byte Value;

        public void Write(ProtoWriter w) { w.Write(InviteNum).Write(GoodsID).Write(GoodsNum).Write(Value); }
        public void Read(ProtoReader r) { InviteNum = r.ReadInt(); GoodsID = r.ReadInt(); GoodsNum = r.ReadInt(); Value = r.ReadByte(); }
    }

    public class PtInviteValueList : PtList<PtInviteValueInfo> { }

    public class PtLoginValueInfo : IProtoRecord
    {
        public int ContinuousLoginNum;
        public int GoodsID;
        public int GoodsNum;
        public byte Value;

        public void Write(ProtoWriter w) { w.Write(ContinuousLoginNum).Write(GoodsID).Write(GoodsNum).Write(Value); }
        public void Read(ProtoReader r) { ContinuousLoginNum = r.ReadInt(); GoodsID = r.ReadInt(); GoodsNum = r.ReadInt(); Value = r.ReadByte(); }
    }

    public class PtLoginValueList : PtList<PtLoginValueInfo> { }

    /// <summary>
    /// Each mall record pairs an id with a cash price and a gold price, all three as ints.
    /// </summary>
    public class PtCntDogMallInfo : IProtoRecord
    {
        public int DogItemID;
        public int CurrCashPrice;
        public int CurrGoldPrice;

        public void Write(ProtoWriter w) { w.Write(DogItemID).Write(CurrCashPrice).Write(CurrGoldPrice); }
        public void Read(ProtoReader r) { DogItemID = r.ReadInt(); CurrCashPrice = r.ReadInt(); CurrGoldPrice = r.ReadInt(); }
    }

    public class PtCntDogMallList : PtList<PtCntDogMallInfo> { }

    /// <summary>
    /// Same layout as PtCntDogMallInfo, with GoodsID in the first slot.
    /// </summary>
    public class PtCntGoodsMallInfo : IProtoRecord
    {
        public int GoodsID;
        public int CurrCashPrice;
        public int CurrGoldPrice;

        public void Write(ProtoWriter w) { w.Write(GoodsID).Write(CurrCashPrice).Write(CurrGoldPrice); }
        public void Read(ProtoReader r) { GoodsID = r.ReadInt(); CurrCashPrice = r.ReadInt(); CurrGoldPrice = r.ReadInt(); }
    }

    public class PtCntGoodsMallList : PtList<PtCntGoodsMallInfo> { }

    /// <summary>
    /// Same layout again, with PatternID in the first slot.
    /// </summary>
    public class PtCntPatternMallInfo : IProtoRecord
    {
        public int PatternID;
        public int CurrCashPrice;
        public int CurrGoldPrice;

        public void Write(ProtoWriter w) { w.Write(PatternID).Write(CurrCashPrice).Write(CurrGoldPrice); }
        public void Read(ProtoReader r) { PatternID = r.ReadInt(); CurrCashPrice = r.ReadInt(); CurrGoldPrice = r.ReadInt(); }
    }

    public class PtCntPatternMallList : PtList<PtCntPatternMallInfo> { }

    /// <summary>
    /// Holds the first three fields of PtCntUserGoodsInfo in the same order, without the goods
    /// class.
    /// </summary>
    public class PtCntMailAttachSendInfo : IProtoRecord
    {
        public int GoodsID;
        public string UniqueID;
        public int Num;

        public void Write(ProtoWriter w) { w.Write(GoodsID).Write(UniqueID).Write(Num); }
        public void Read(ProtoReader r) { GoodsID = r.ReadInt(); UniqueID = r.ReadString(); Num = r.ReadInt(); }
    }

    public class PtCntMailAttachSendList : PtList<PtCntMailAttachSendInfo> { }

    /// <summary>
    /// Two ints, ItemID then Num.
    /// </summary>
    public class PtLuckyDrawItemInfo : IProtoRecord
    {
        public int ItemID;
        public int Num;

        public void Write(ProtoWriter w) { w.Write(ItemID).Write(Num); }
        public void Read(ProtoReader r) { ItemID = r.ReadInt(); Num = r.ReadInt(); }
    }

    public class PtLuckyDrawItemList : PtList<PtLuckyDrawItemInfo> { }

    /// <summary>
    /// Identical in field order and types to PtOnlineUserInfo.
    /// </summary>
    public class PtSearchedUserInfo : IProtoRecord
    {
        public int UserID;
        public string RoleName;
        public byte Gender;
        public byte Level;
        public string Icon;

        public void Write(ProtoWriter w) { w.Write(UserID).Write(RoleName).Write(Gender).Write(Level).Write(Icon); }
        public void Read(ProtoReader r) { UserID = r.ReadInt(); RoleName = r.ReadString(); Gender = r.ReadByte(); Level = r.ReadByte(); Icon = r.ReadString(); }
    }

    public class PtSearchedUserList : PtList<PtSearchedUserInfo> { }

    public class PtOnlineUserInfo : IProtoRecord
    {
        public int UserID;
        public string RoleName;
        public byte Gender;
        public byte Level;
        public string Icon;

        public void Write(ProtoWriter w) { w.Write(UserID).Write(RoleName).Write(Gender).Write(Level).Write(Icon); }
        public void Read(ProtoReader r) { UserID = r.ReadInt(); RoleName = r.ReadString(); Gender = r.ReadByte(); Level = r.ReadByte(); Icon = r.ReadString(); }
    }

    public class PtOnlineUserList : PtList<PtOnlineUserInfo> { }

    /// <summary>
    /// The server name string precedes its int online count.
    /// </summary>
    public class PtServerInfo : IProtoRecord
    {
        public string SvrName;
        public int OnlineNum;

        public void Write(ProtoWriter w) { w.Write(SvrName).Write(OnlineNum); }
        public void Read(ProtoReader r) { SvrName = r.ReadString(); OnlineNum = r.ReadInt(); }
    }

    public class PtServerInfoList : PtList<PtServerInfo> { }

    /// <summary>
    /// BabyDogID is a long read with ReadLong, the same type as the id that C2MS_TakeInBabyDog and
    /// C2MS_TakeInDogSoul send.
    /// </summary>
    public class PtUserBabyDogInfo : IProtoRecord
    {
        public long BabyDogID;
        public int DogItemID;
        public int PatternID;
        public string PatternPos;

        public void Write(ProtoWriter w) { w.Write(BabyDogID).Write(DogItemID).Write(PatternID).Write(PatternPos); }
        public void Read(ProtoReader r) { BabyDogID = r.ReadLong(); DogItemID = r.ReadInt(); PatternID = r.ReadInt(); PatternPos = r.ReadString(); }
    }

    /// <summary>
    /// The role and room fields come before the dog fields. RoomTheme is a short and the two
    /// genders are bytes, so Read uses ReadShort and ReadByte for them.
    /// </summary>
    public class PtUserRoleCreateInfo : IProtoRecord
    {
        public string RoleName;
        public byte Gender;
        public string Icon;
        public string Birthday;
        public string RoomName;
        public short RoomTheme;
        public int DogItemID;
        public string DogNickName;
        public byte DogGender;

        public void Write(ProtoWriter w) { w.Write(RoleName).Write(Gender).Write(Icon).Write(Birthday).Write(RoomName).Write(RoomTheme).Write(DogItemID).Write(DogNickName).Write(DogGender); }
        public void Read(ProtoReader r) { RoleName = r.ReadString(); Gender = r.ReadByte(); Icon = r.ReadString(); Birthday = r.ReadString(); RoomName = r.ReadString(); RoomTheme = r.ReadShort(); DogItemID = r.ReadInt(); DogNickName = r.ReadString(); DogGender = r.ReadByte(); }
    }

    /// <summary>
    /// Carries Gender, Icon and Birthday, a subset of PtUserRoleCreateInfo's fields in the same
    /// relative order.
    /// </summary>
    public class PtUserRoleModifyInfo : IProtoRecord
    {
        public byte Gender;
        public string Icon;
        public string Birthday;

        public void Write(ProtoWriter w) { w.Write(Gender).Write(Icon).Write(Birthday); }
        public void Read(ProtoReader r) { Gender = r.ReadByte(); Icon = r.ReadString(); Birthday = r.ReadString(); }
    }

    /// <summary>
    /// There are no explicit values, so EMT_Gold is 0 and EMT_Cash is 1.
    /// </summary>
    public enum EnumMoneyType
    {
        EMT_Gold,
        EMT_Cash,
    }

    /// <summary>
    /// Only the value 1 is named. 0, the default of a C_GoodsClass field that was never set, has no
    /// member.
    /// </summary>
    public enum EnumGoodsClass
    {
        EGC_DogChest = 1,
    }

    // Money as award goods ids, as the award configs give them (PtTaskAwardInfo, PtContinuousLoginAwardInfo).
    public enum EuiparmentDefine
    {
        ED_CASH = 1,
        ED_GOLD = 2,
    }

    /// <summary>
    /// Declares no members, so default(EnumUserRankType) is 0 and every other value must come from
    /// a cast.
    /// </summary>
    public enum EnumUserRankType
    {
    }

    public enum EnumUserTaskState
    {
        /// <summary>
        /// Only the completed state is named, with the value 1.
        /// </summary>
        USER_TASK_STATE_COMPLETED = 1,
    }

    /// <summary>
    /// Values are implicit: PRT_None is 0, EDP_Charm 1, EDP_Agile 2 and EDP_Stamina 3.
    /// </summary>
    public enum EnumDogProp
    {
        PRT_None,
        EDP_Charm,
        EDP_Agile,
        EDP_Stamina,
    }

    /// <summary>
    /// EMAF_NoAgree is 0 and EMAF_Agree is 1.
    /// </summary>
    public enum EnumMarriageAuditFlag
    {
        EMAF_NoAgree,
        EMAF_Agree,
    }

    public enum EnumFreeDogInteractType
    {
        /// <summary>
        /// Only the value 1 is named. Any other value comes from a cast.
        /// </summary>
        EFDIT_CostDiamond = 1,
    }

    /// <summary>
    /// Values are implicit, 0 through 4 in declaration order, starting with EGLT_SelfRec as 0.
    /// </summary>
    public enum EnumGameLogType
    {
        EGLT_SelfRec,
        EGLT_Event,
        EGLT_Expense,
        EGLT_RelationShip,
        EGLT_CommentMe,
    }

    /// <summary>
    /// Members take implicit values in declaration order, from EGLC_Abortion as 0 to
    /// EGLC_WinLbsChallenged as 63. PtCntUserGameLogInfo sends that int, so inserting or reordering
    /// a name shifts every later value.
    /// </summary>
    public enum EnumGameLogContext
    {
        EGLC_Abortion,
        EGLC_BeBreakMarriaged,
        EGLC_BeCopulated,
        EGLC_BirthChild,
        EGLC_BreakMarriage,
        EGLC_BriritixCardExchanged,
        EGLC_BuyBones,
        EGLC_BuyDog,
        EGLC_BuyGoods,
        EGLC_BuyPattern,
        EGLC_CaressDog,
        EGLC_CashBuyGold,
        EGLC_Copulation,
        EGLC_CreateGuild,
        EGLC_DestroyDog,
        EGLC_DisbandGuild,
        EGLC_DogEquipExpired,
        EGLC_DogLevelUp,
        EGLC_DogQualityMix,
        /// <summary>
        /// EGLC_ExchangeBabyDog is 19 and the next member, EGLC_ExchangeDogSoul, is 20.
        /// </summary>
        EGLC_ExchangeBabyDog,
        EGLC_ExchangeDogSoul,
        EGLC_FoodDog,
        EGLC_FreshCowry,
        EGLC_FriendApply,
        EGLC_GoldBagLvlUp,
        EGLC_GoodsExpired,
        EGLC_GuildSignIn,
        EGLC_InheritDog,
        EGLC_JoinGuild,
        EGLC_KickoffGuild,
        EGLC_LoseLbsChallenged,
        EGLC_MakeProposal,
        EGLC_MatchRec,
        EGLC_MateAbortion,
        EGLC_MateBirthChild,
        EGLC_MotionStrength,
        EGLC_OneQuitGuild,
        EGLC_OpenChest,
        EGLC_PassProposal,
        EGLC_PraiseHouse,
        EGLC_QuickFoster,
        EGLC_QuitGuild,
        EGLC_Recharge,
        EGLC_RechargeMonthCard,
        EGLC_RecoveryGoods,
        EGLC_RejectProposal,
        EGLC_RepaireGoods,
        EGLC_Robed,
        EGLC_RoomBonusGoods,
        EGLC_RoomSetExpired,
        EGLC_SendCommentMe,
        EGLC_ShiftDog,
        EGLC_SpointContribute,
        EGLC_TakeCared,
        EGLC_TakeGold,
        EGLC_TakeInBabyDog,
        EGLC_TakeInDogSoul,
        EGLC_TakeSpointAward,
        EGLC_UnlockDogs,
        EGLC_UnlockGoods,
        EGLC_WashDog,
        EGLC_WaterDog,
        EGLC_WeGameRecharge,
        /// <summary>
        /// Last member, with the value 63. A new name appended after it takes 64 without moving any
        /// existing value.
        /// </summary>
        EGLC_WinLbsChallenged,
    }
}
