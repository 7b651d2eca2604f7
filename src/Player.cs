/*
 * Keeps the player's saved progress and currency. The constructor loads each stored value from
 * PreviewLabs.PlayerPrefs, with a default for each one. Every property setter then writes the new
 * value back under its key, so the fields match storage only while changes go through the
 * properties. The level is read from storage on first access instead. Per-level best times and
 * stars use keys made from a prefix plus the level number, and they are only replaced by better
 * results.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// 个人信息
/// </summary>
public class Player{

	public const string STR_LEVEL = "STR_LEVEL";
    public const string STR_BESTTIME = "STR_BESTTIME";
    public const string STR_STAR = "STR_STAR";
	public const string STR_COINS = "STR_COINS";		//钻石
    public const string STR_SGIN = "STR_SGIN";//签到
    public const string STR_TICKETS = "STR_TICKETS";//奖券
    public const string STR_YEAR = "STR_YEAR";//年
    public const string STR_MOU = "STR_MOU";//月
    public const string STR_DAY = "STR_DAY";//日
    public const string STR_HOU = "STR_HOU";//小时
    public const string STR_MIN = "STR_MIN";//分钟
    public const string STR_SCE = "STR_SCE";//秒
    public const string STR_TYPESCORE = "STR_TYPESCORE";//积分

    /// <summary>
    /// Unlike the fields below, car, life and curLevel are never written to storage, so they reset
    /// with each new Player.
    /// </summary>
    public Car car;
    private int score;//积分
    public int life;


    public int curLevel = 1;//表示一般关卡

    /// <summary>
    /// -1 marks the level as not loaded yet; the level getter replaces it with the stored value on
    /// first read.
    /// </summary>
    private int tLevel = -1;//表示经典关卡

    public Player(){
        // Defaults apply only when a key was never stored; e.g. a fresh install starts with 1000
        // coins and 10 tickets.
        coins = PlayerPrefs.GetInt (STR_COINS, 1000);
        signDay = PlayerPrefs.GetInt (STR_SGIN, 0);
        tickets = PlayerPrefs.GetInt (STR_TICKETS, 10);
        year = PlayerPrefs.GetInt(STR_YEAR, 2017);
        month = PlayerPrefs.GetInt(STR_MOU, 5);
        day = PlayerPrefs.GetInt(STR_DAY, 31);
        hour = PlayerPrefs.GetInt(STR_HOU, 15);
        minute = PlayerPrefs.GetInt(STR_MIN, 17);
        second = PlayerPrefs.GetInt(STR_SCE, 0);
        score = PlayerPrefs.GetInt (STR_TYPESCORE, 0);
    }

    public int SignDay
    {
        set
        {
            signDay = value;
            PlayerPrefs.SetInt(STR_SGIN, value);
        }

        get
        {
            return signDay;
        }
    }

    public int Tickets
    {
        set
        {
            tickets = value;
            PlayerPrefs.SetInt(STR_TICKETS, tickets);
        }

        get
        {
            return tickets;
        }
    }

    public int Year
    {
        set
        {
            year = value;
            PlayerPrefs.SetInt(STR_YEAR, year);
        }

        get
        {
            return year;
        }
    }

    public int Month
    {
        set
        {
            month = value;
            PlayerPrefs.SetInt(STR_MOU, month);
        }

        get
        {
            return month;
        }
    }

    public int Day
    {
        set
        {
            day = value;
            PlayerPrefs.SetInt(STR_DAY, day);
        }

        get
        {
            return day;
        }
    }

    public int Hour
    {
        set
        {
            hour = value;
            PlayerPrefs.SetInt(STR_HOU, hour);
        }

        get
        {
            return hour;
        }
    }

    public int Minute
    {
        set
        {
            minute = value;
            PlayerPrefs.SetInt(STR_MIN, minute);
        }

        get
        {
            return minute;
        }
    }

    public int Second
    {
        set
        {
            second = value;
            PlayerPrefs.SetInt(STR_SCE, second);
        }

        get
        {
            return second;
        }
    }

    public int Score
    {
        set
        {
            score = value;
            PlayerPrefs.SetInt(STR_TYPESCORE, value);
        }

        get
        {
            return score;
        }
    }


    private int coins;//钻石

    private int signDay;//签到
    private int tickets;//奖券

    private int year;//年
    private int month;//月
    private int day;//日
    private int hour;//小时
    private int minute;//分钟
    private int second;//秒

    public int Coins
    {
        set
        {
            coins = value;
            PlayerPrefs.SetInt(STR_COINS, value);
            // Only the coins setter calls Flush after writing; the other setters just call SetInt.
            PlayerPrefs.Flush();
        }

        get
        {
            return coins;
        }
    }


    public int level
    {
        set
        {
            tLevel = value;
            PlayerPrefs.SetInt(STR_LEVEL, value);
        }

        get
        {
            if (tLevel == -1)
            {
                //沒初始化
                tLevel = PlayerPrefs.GetInt(STR_LEVEL, 1);
            }
            return tLevel;
        }
    }

    //存储关卡时间
    public void SetBestTime(float t, int level)
    {
        // The key is the prefix plus the level, e.g. level 3 gives STR_BESTTIME3. A missing record
        // reads as float.MaxValue, so any first time is saved, and after that only a strictly
        // smaller time replaces it.
        float tTime = PlayerPrefs.GetFloat(STR_BESTTIME + level, float.MaxValue);
        if (t < tTime)
        {
            PlayerPrefs.SetFloat(STR_BESTTIME + level, t);
        }
    }

    public float GetBestTime(int level)
    {
        // Returns 0 when no time was stored, not the float.MaxValue default SetBestTime compares
        // against.
        return PlayerPrefs.GetFloat(STR_BESTTIME + level, 0);
    }
    //存储关卡星星数
    public void SetStars(int star, int level)
    {
        // Keeps the highest count: e.g. with 2 stored, passing 1 changes nothing and passing 3
        // stores 3; a count of 0 or less is never written.
        int tStar = PlayerPrefs.GetInt(STR_STAR + level, 0);
        if (star > tStar)
        {
            PlayerPrefs.SetInt(STR_STAR + level, star);
        }
    }
    public int GetStars(int level)
    {
        return PlayerPrefs.GetInt(STR_STAR + level, 0);
    }
}
