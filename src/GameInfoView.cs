/*
 * Write-only setters push in-race values into HUD texts and images, formatting each one, and two
 * methods switch the high-speed and time panels. A GameInfoViewPresenter component is attached to
 * the same object at wake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class GameInfoView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<GameInfoViewPresenter>();

    }
    public Color ImgTimeBgColor
    {
        set
        {
            ImgDict["imgTimeBg"].color = value;
        }
    }
    /// <summary>
    /// 计时器
    /// </summary>
    public float Time
    {
        // Inside this class the name Time means this property, so Unity's Time class must be
        // written as UnityEngine.Time here.
        set
        {
            TextDict["txtTime"].text = value.ToString();
        }
    }

    /// <summary>
    /// 距离
    /// </summary>
    public float Distance
    {
        set
        {
            // Rounds to two places before display: 12.3456 shows as 12.35.
            TextDict["txtDis"].text = Math.Round(value, 2).ToString();
        }
    }


    /// <summary>
    /// 分数
    /// </summary>
    public int Score
    {
        set
        {
            TextDict["txtScore"].text = value.ToString();
            TextDict["txtPassScore"].gameObject.SetActive(false);
            // Turning txtPassScore off and on again re-runs whatever starts on its activation each
            // time the score is set.
            TextDict["txtPassScore"].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 当前速度
    /// </summary>
    public float CurrentSpeed
    {
        set
        {
            // The cast truncates: 87.9 shows as 87.
            TextDict["txtCurrentSpeed"].text = ((int)value).ToString();
        }
    }

    /// <summary>
    /// 挡位
    /// </summary>
    public int Gear
    {
        set
        {
            // Gear is zero-based; gear 0 shows as 1.
            TextDict["txtCurrentGear"].text = (value + 1).ToString();
        }
    }

    /// <summary>
    /// 最高速度
    /// </summary>
    public float HighSpeedOnce
    {
        set
        {
            TextDict["txtHighSpeed"].text = Math.Round(value, 1).ToString();
        }
    }

    /// <summary>
    /// 显示最高速度的开关
    /// </summary>
    public void ShowOrHideHighSpeed(bool b)
    {
        if (b)
        {
            if (!ImgDict["imgHighSpeed"].gameObject.activeSelf)
                ImgDict["imgHighSpeed"].gameObject.SetActive(true);
        }
        else
        {
            if (ImgDict["imgHighSpeed"].gameObject.activeSelf)
                ImgDict["imgHighSpeed"].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 计时器与距离开关
    /// </summary>
    public void ShowTimeOrDisantce(bool b)
    {
        ImgDict["imgTime"].gameObject.SetActive(b);
    }

}
