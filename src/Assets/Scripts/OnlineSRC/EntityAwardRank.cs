/*
 * Holds one ranked challenge match in nullable fields, along with its award list, and links it to
 * local data. Track, limit and class tables are searched by GID, and per-match player values live
 * in PlayerPrefs under keys made of matchId, a space and an InterfaceEnum member name.
 * GetPrefabValue and the static getters read those keys; SetPrefabValue grants the current
 * player's awards from awardList and then writes its key, and the static setters store result,
 * car, N2O and crash values. awardList starts null and must be assigned before any method that
 * indexes it without a check. Match times are epoch milliseconds converted to DateTime with a
 * fixed eight-hour shift.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



// == 排行 === 奖励信息 == 

public class EntityAwardRank
{
   //玩家存储的数据的接口枚举
    public enum InterfaceEnum
    {
        /// <summary>
        /// The member names, not their numbers, end up in PlayerPrefs keys, because concatenating
        /// an enum into a string uses its name; renaming a member leaves values saved under the old
        /// name unreachable.
        /// </summary>
        writeAwardInfo = 0x00,
        writeRecode,
        writeCarGid,
        writeN20Count,
        writeCrashCount
    }


    //比赛挑战状态的枚举
    public enum ChallengeState
    {
        MATCH_STATE_UNBEGIN = 0x00, 
        MATCH_STATE_ING, 
        MATCH_STATE_REVIEW,
        MATCH_STATE_AWARD, 
        MATCH_STATE_OVER
    }

    public int? matchId { get; set; } //赛事ID
    public string name { get; set; } //赛事名
    /// <summary>
    /// Epoch milliseconds read by GetMatchBegin and GetMatchEnd, which call .Value and so throw
    /// InvalidOperationException if the field is null.
    /// </summary>
    public long? begin { get; set; } //赛事开始时间
    public long? end { get; set; } //赛事结束时间
    public int? costType { get; set; }  //挑战费用的类型
    public int? costValue { get; set; } //挑战费用
    public int? skillPoint { get; set; } //技术点要求
    /// <summary>
    /// Compared with TrackInfo.GID in GetTrackInfo; a null trackId never matches, so the road name
    /// and image fall back to empty strings.
    /// </summary>
    public int? trackId { get; set; } //赛道ID
    public int? trackLap { get; set; } //赛道圈数
    public int? trackDir { get; set; }
    /// <summary>
    /// carLimitType is matched against LimitInfoData GIDs by GetLimitTypeId, and carLimitValue
    /// against ClassInfoData GIDs by GetLimitClassId.
    /// </summary>
    public int? carLimitType { get; set; } //选车限制的类型
    public int? carLimitValue { get; set; } //选车限制的值
    public int? state { get; set; }
    
    /// <summary>
    /// Null until assigned; only GetEntityAwardRankResultNum and GetEntityAwardRankResult check for
    /// null, and RefershAwardList refills this same instance instead of replacing it.
    /// </summary>
    public List<EntityAwardRankResult> awardList;//奖励列表

    //获取赛事结果的数量
    public int GetEntityAwardRankResultNum()
    {
        if (this.awardList == null)
            return 0;

        return this.awardList.Count;
    }
    //给奖励列表排序
    public void SortAwardList()
    {
        //简单的选择排序
        for (int i = 0; i < GetEntityAwardRankResultNum(); i++)
        {
            for (int j = i; j < GetEntityAwardRankResultNum(); j++)
            {
                if (awardList[i].matchNo > awardList[j].matchNo && awardList[j].matchNo!=0 && awardList[j].isUser==true && awardList[i].isUser==true)
                {
                    EntityAwardRankResult ear = awardList[i];
                    awardList[i] = awardList[j];
                    awardList[j] = ear;
                }
               else if (awardList[i].isUser == true)
					{
						EntityAwardRankResult ear = awardList[i];
						awardList[i] = awardList[j];
						awardList[j] = ear;
					}
            }
        }
    }
    //通过索引返回一个比赛结果
    public EntityAwardRankResult GetEntityAwardRankResult(int index)
    {
        if (awardList == null)
            return null;
        // A negative or out-of-range index returns null instead of throwing.
        if (index < 0 || awardList.Count <= index)
            return null;

        return awardList[index];
    }

    //返回比赛开始时间
    public DateTime GetMatchBegin()
    {
        DateTime dt = new DateTime(1970, 1, 1);
        // Adds a fixed eight hours to the epoch milliseconds, so begin = 3600000 gives 09:00 on
        // the epoch day.
        TimeSpan toNow = TimeSpan.FromMilliseconds(this.begin.Value) + TimeSpan.FromHours(8);
        DateTime newTime = dt + toNow;
        return newTime;
    }

    //返回比赛结束时间
    public DateTime GetMatchEnd()
    {
        DateTime dt = new DateTime(1970, 1, 1);
        // Same conversion as GetMatchBegin, applied to end.
        TimeSpan toNow = TimeSpan.FromMilliseconds(this.end.Value) + TimeSpan.FromHours(8);
        DateTime newTime = dt + toNow;
        return newTime;
    }
    //返回赛道名
    public string GetRoadName()
    {
        // This method and GetRoadImageName both use GetTrackInfo's scan and return string.Empty
        // when no track matches.
        TrackInfo trackInfo = GetTrackInfo();
        if (trackInfo != null)
            return trackInfo.TrackName;

        return string.Empty;
    }
    //返回赛道图名
    public string GetRoadImageName()
    { 
        TrackInfo trackInfo = GetTrackInfo();
        if (trackInfo != null)
            return trackInfo.TrackPic;

        return string.Empty;
    }

    //返回赛道信息
    public TrackInfo GetTrackInfo()
    {
        // Linear scan that returns the first non-null entry whose GID equals trackId, or null
        // after checking every entry.
        for (int i = 0; i < TrackInfoData.datas.Length; ++i)
        {
            TrackInfo ti = TrackInfoData.datas[i];
            if (ti != null && ti.GID == trackId)
                return ti;
        }

        return null;
    }

    //返回prefabs中纪录的值
    public bool GetPrefabValue(InterfaceEnum index)
    {
            // The key is matchId, a space and the member name, so matchId 12 with writeAwardInfo
            // reads "12 writeAwardInfo"; 65535 is the default returned when the key is absent.
            int value = PlayerPrefs.GetInt(this.matchId + " " + index, 65535);
        //没有记录，或者值为0
            if (value == 65535 || value==0)
            {
                return false;
            }
            else
            {
                return true;
            }

     }

    //拿奖励的方法
    public void SetPrefabValue(InterfaceEnum  index, int value)
    {
        // Every row flagged isUser is processed, not just the first; rows with isUser false or
        // null grant nothing.
        for(int i =0;i<awardList.Count;i++)
        {
            if(awardList[i].isUser==true)
            { 
                Debug.Log("awardList[i].awardType=" + awardList[i].awardType + ",awardList[i].awardGid = " + awardList[i].awardGid + ", awardList[i].awardNum=" + awardList[i].awardNum);
                // Only awardType 4 grants anything; awardType.Value throws if awardType is null.
                if (awardList[i].awardType.Value == 4)
                {
                    // GID 40001 is credited through AddCountCoin and 40004 through AddCountN2O,
                    // and each shows a toast on the object tagged PanelRoot; the (int) cast throws
                    // if awardNum is null.
                    if (awardList[i].awardGid.Value == 40001)
                    {
                        GameSettings.AddCountCoin((int)awardList[i].awardNum);
                        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), String.Format(i18n.GetString(450),awardList[i].awardNum.Value));
                    }
                    else if (awardList[i].awardGid.Value == 40004)
                    {
                        GameSettings.AddCountN2O((int)awardList[i].awardNum);
                        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), String.Format(i18n.GetString(454), awardList[i].awardNum.Value));
                    }
                    //解锁皮肤
                    if (awardList[i].awardGid.Value == 40053)
                    {
                        // This chain runs independently of the coin and N2O chain above, and its
                        // GIDs do not overlap with theirs.
                        PaintInfoManager.UnlockAllImmediately(i18n.GetString(483));
                    }    
                    //解锁车辆
                    else if (30001 <= awardList[i].awardGid.Value)
                    {
                        // GIDs 30001 through 30016 inclusive are unlocked as cars; for example,
                        // 30005 passes both bounds, while 30017 fails this inner test and grants
                        // nothing.
                        if (awardList[i].awardGid.Value <= 30016)
                        {
                            CarInfo carInfo = CarInfoManager.GetCarInfoByGID((int)awardList[i].awardGid);
                            carInfo.UnlockCarImmediately(string.Format(i18n.GetString(461), carInfo.CarName));
                        }
                    }
                }
            }
        }
        // Written after all grants with whatever value is passed, so GetPrefabValue afterward
        // reports true only if value is neither 0 nor 65535.
        PlayerPrefs.SetInt(this.matchId + " " + index, value);
    }
    //设置用户成绩接口
    public static void SetUserRecode(int mid,float value)
    {
        // Stored as a float under the writeRecode key; GetUserRecode returns -1 when nothing has
        // been saved.
        PlayerPrefs.SetFloat(mid + " " + EntityAwardRank.InterfaceEnum.writeRecode,value);
     }
    //得到用户成绩
    public  static float GetUserRecode(int mid)
    {
        float value = PlayerPrefs.GetFloat(mid + " " + EntityAwardRank.InterfaceEnum.writeRecode,-1);
        return value;
    }
    //设置选择车辆接口
    public static void SetUserCarGid(int mid, int gid)
    {
        // Uses the same key format as GetPrefabValue; on read, the defaults are -1 for the car GID
        // and 0 for the N2O and crash counts.
        PlayerPrefs.SetInt(mid + " " + EntityAwardRank.InterfaceEnum.writeCarGid, gid);
    }
    //得到用户选择的车辆接口
    public static int GetUserCarGid(int mid)
    {
        int value = PlayerPrefs.GetInt(mid + " " + EntityAwardRank.InterfaceEnum.writeCarGid, -1); ;
        return value;
    }
    //设置n2o接口
    public static void SetUserN2oCount(int mid,int count)
    {
        PlayerPrefs.SetInt(mid + " " + EntityAwardRank.InterfaceEnum.writeN20Count, count);
    }
    //得到N2o接口
    public static int GetUserN2oCount(int mid)
    {
        int value = PlayerPrefs.GetInt(mid + " " + EntityAwardRank.InterfaceEnum.writeN20Count, 0); ;
        return value;
    }
    //设置撞车次数接口
    public static void SetUserCrashCount(int mid,int count)
    {
        PlayerPrefs.SetInt(mid + " " + EntityAwardRank.InterfaceEnum.writeCrashCount, count);
    }
    //得到撞车次数接口
    public static int GetUserCrashCount(int mid)
    {
        int value = PlayerPrefs.GetInt(mid + " " + EntityAwardRank.InterfaceEnum.writeCrashCount, 0); ;
        return value;
    }
//奖品列表里是否包含当前玩家
     public bool isUserHasAward()
    {
        // The first non-null row with isUser true decides the result and later rows are not
        // examined; with no such row the answer is false.
        for (int i = 0; i < awardList.Count; i++)
        { 
        //防止引用为空
            if (awardList[i]!=null)
            { 
                //isUSer不是null且为true
            if (awardList[i].isUser!=null && awardList[i].isUser==true)
                {
                   
                      // awardType 0 means no award; a null awardType compares unequal to 0 and
                      // therefore returns true.
                      return awardList[i].awardType==0?false:true;
                  
                 }
            }
        }
        return false;
     }
     //返回是否为免费赛
     public bool isMatchFree()
     {
     //如果挑战花费等于0，则为免费赛
         if(skillPoint!=null && ArchiveInfoManager.GetCurrentArchivement().Id>=skillPoint)
         {
             // Reached when the current achievement Id is at least skillPoint, for example Id 5
             // against skillPoint 3; a null skillPoint skips this test.
             return true;
        
         }
         // A null costType or costValue compares false here and does not make the match free on
         // its own.
         if(  costType==0 || costValue==0)
         {
             return true;
         }
         return false;
     }
     //获得当前的奖品 
     public string GetHightestAward()
     {
     //返回第一位的奖品就可以了
         return awardList[0].award;
     }
    

     //重置奖励列表
     public  void RefershAwardList(List<EntityAwardRankResult> al)
     {
      
       

        
                // Requires both awardList and al to be non-null; al's entries are copied in order
                // into the kept instance.
                awardList.Clear();
                for (int i = 0; i < al.Count; i++)
                {
                    this.awardList.Add(al[i]);
                }
           
     }

     //选择限制类型
     public int GetLimitTypeId()
     {
         // Returns the Id of the first entry whose GID equals carLimitType, or 0 when none
         // matches, including when carLimitType is null.
         for (int i = 0; i < LimitInfoData.datas.Length; ++i )
         {
             if (LimitInfoData.datas[i].GID == carLimitType)
             { 
                 return LimitInfoData.datas[i].Id;
             }
         }
         return 0;
     }
     //级别限制类型
     public int GetLimitClassId()
     {
         // Same search over ClassInfoData keyed by carLimitValue, also returning 0 when nothing
         // matches.
         for(int i =0;i<ClassInfoData.datas.Length;++i)
         {
             if (ClassInfoData.datas[i].GID == carLimitValue)
             {
                 return ClassInfoData.datas[i].Id;
             }
         }
         return 0;
     }
}
