/*
 * Shows the garage screen. HandButton turns each button click, by object name, into a ViewEvent
 * sent through OnSendMessage, and a CarsViewPresenter component is added to the same object at
 * wake. The selected car is a live prefab instance under CarPos, rebuilt by ShowCar and destroyed
 * when the panel hides. The view also hosts the color and upgrade panels and the bonus panel. It
 * also runs a four-day sign-in panel whose per-second countdown is set by CalculateTime and run by
 * UpdateSignTime through shared fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class CarsView : ViewMono
{
    /// <summary>
    /// Each constant must equal a button object's name, since HandButton switches on btn.name; a
    /// renamed button silently falls through the switch.
    /// </summary>
    public const string btnBack = "btnBack";
    public const string btnNext = "btnNext";
    public const string btnNextCar = "btnNextCar";
    public const string btnPreCar = "btnPreCar";
    public const string btnBuyCar = "btnBuyCar";
    public const string btnGetFree = "btnGetFree";
    public const string btnColorClose = "btnColorClose";
    public const string btnUpSpeed = "btnUpSpeed";
    public const string btnUpBrake = "btnUpBrake";
    public const string btnUpFuel = "btnUpFuel";
    public const string btnUpAcc = "btnUpAcc";
    public const string btnColor = "btnColor";
    public const string btnUp = "btnUp";
    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnSet = "btnSet";
    public const string btnTG = "btnTG";
    public const string btnBonus = "btnBonus";
    public const string btnBonusStart = "btnBonusStart";
    public const string btnBonusBack = "btnBonusBack";
    public const string btnColor1 = "btnColor1";
    public const string btnColor2 = "btnColor2";
    public const string btnColor3 = "btnColor3";
    public const string btnColor4 = "btnColor4";
    public const string btnColor5 = "btnColor5";
    public const string btnColor6 = "btnColor6";
    public const string btnColor7 = "btnColor7";
    public const string btnColor8 = "btnColor8";
    public const string btnColor9 = "btnColor9";
    public const string btnColor10 = "btnColor10";
    public const string btnApplyColor = "btnApplyColor";
    public const string btnRate = "btnRate";

    [SerializeField]
    Transform CarPos;

    public Bonus bonus;


    /// <summary>
    /// Write-only: sets whether the lock overlay object is active.
    /// </summary>
    public bool Lock
    {
        set { objLock.SetActive(value); }
    }

    /// <summary>
    /// 当前车辆
    /// </summary>
    [HideInInspector]
    public GameObject CurrCarObj;

    [SerializeField]
    GameObject objLock;

    protected override void Awake()
    {
        base.Awake();
        // Attaches the presenter to this object at wake, after the base Awake has run.
        gameObject.AddComponent<CarsViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        // When the base handler reports the click as handled, nothing here runs; otherwise the
        // method still returns true, whether or not a case matched.
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case btnBack:
                OnSendMessage.Invoke(ViewEvent.Back, null);
                break;
            case btnNext:
                OnSendMessage.Invoke(ViewEvent.Next, null);
                break;
            case btnNextCar:
                OnSendMessage.Invoke(ViewEvent.NextCar, null);
                break;
            case btnPreCar:
                OnSendMessage.Invoke(ViewEvent.PreCar, null);
                break;
            case btnBuyCar:
                OnSendMessage.Invoke(ViewEvent.BuyCar, null);
                break;
            case btnGetFree:
                OnSendMessage.Invoke(ViewEvent.FreeCoins, null);
                break;
            case btnColorClose:
                // Closing the color panel sends ColorRest and then toggles the panel, which hides
                // it when it is open.
                OnSendMessage.Invoke(ViewEvent.ColorRest, null);
                OnBtnShowColor();
                break;
            case btnUpSpeed:
                // The Upgrade argument picks the stat: 0 speed, 1 brake, 2 fuel, 3 acceleration.
                OnSendMessage.Invoke(ViewEvent.Upgrade, 0);
                break;
            case btnUpBrake:
                OnSendMessage.Invoke(ViewEvent.Upgrade, 1);
                break;
            case btnUpFuel:
                OnSendMessage.Invoke(ViewEvent.Upgrade, 2);
                break;
            case btnUpAcc:
                OnSendMessage.Invoke(ViewEvent.Upgrade, 3);
                break;
            case btnColor:
                OnSendMessage.Invoke(ViewEvent.ShowColor, null);
                break;
            case btnUp:
                OnBtnShowUp();
                break;
            case btnColor1:
                // Each swatch sends the color of its own Image, so the palette is whatever colors
                // those buttons have in the scene.
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor1].GetComponent<Image>().color);
                break;
            case btnColor2:
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor2].GetComponent<Image>().color);
                break;
            case btnColor3:
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor3].GetComponent<Image>().color);
                break;
            case btnColor4:
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor4].GetComponent<Image>().color);
                break;
            case btnColor5:
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor5].GetComponent<Image>().color);
                break;
            case btnColor6:
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor6].GetComponent<Image>().color);
                break;
            case btnColor7:
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor7].GetComponent<Image>().color);
                break;
            case btnColor8:
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor8].GetComponent<Image>().color);
                break;
            case btnColor9:
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor9].GetComponent<Image>().color);
                break;
            case btnColor10:
                OnSendMessage.Invoke(ViewEvent.ChangeColor, ButtonDict[btnColor10].GetComponent<Image>().color);
                break;
            case btnApplyColor:
                OnSendMessage.Invoke(ViewEvent.ApplyColor, null);
                break;
            case btnRate:
                OnSendMessage.Invoke(ViewEvent.Rate, null);
                break;
            case btnShare:
                OnSendMessage.Invoke(ViewEvent.Share, null);
                break;
            case btnRank:
                OnSendMessage.Invoke(ViewEvent.Rank, null);
                break;
            case btnLevel:
                OnSendMessage.Invoke(ViewEvent.Level, null);
                break;
            case btnSet:
                OnSendMessage.Invoke(ViewEvent.Set, null);
                break;
            // These names are matched as literals instead of constants.
            case "btnGame3":
                OnSendMessage.Invoke(ViewEvent.Game3, null);
                break;
            case "btnSign0":
                // btnSign0 sends its message before closing the sign panel, while the others close
                // it first; every sign button also stops the countdown.
                OnSendMessage.Invoke(ViewEvent.Sign, 0);
                OnBtnSign();

                break;
            case "btnSign1":
                OnBtnSign();
                OnSendMessage.Invoke(ViewEvent.Sign, 1);
                break;
            case "btnSign2":
                OnBtnSign();
                OnSendMessage.Invoke(ViewEvent.Sign, 2);
                break;
            case "btnSign3":
                OnBtnSign();
                OnSendMessage.Invoke(ViewEvent.Sign, 3);
                break;
            case "btnSign4":
                OnBtnSign();
                OnSendMessage.Invoke(ViewEvent.Sign, 4);
                break;
            case "btnSignClose":
                OnBtnSign();
                break;

            case btnBonus:
                ShowBonus(true);
                break;
            case btnBonusBack:
                ShowBonus(false);
                break;
            case btnBonusStart:
                // Starting the spin goes out as ViewEvent.Bonus instead of calling the bonus field
                // directly.
                OnSendMessage.Invoke(ViewEvent.Bonus, null);
                break;
        }
        return true;
    }

    /// <summary>
    /// 更新玩家金币
    /// </summary>
    public void UpdatePlayerCoin(int coin)
    {
        TextDict["txtPlayerCoin"].text = coin.ToString();
    }

    /// <summary>
    /// 更新玩家代币
    /// </summary>
    /// <param name="tickets"></param>
    public void UpdatePlayerTickets(int tickets)
    {
        TextDict["txtPlayerTickets"].text = tickets.ToString();
    }

    /// <summary>
    /// 显示车辆
    /// </summary>
    /// <param name="id"></param>
    public void ShowCar(int id)
    {
        //删除之前的车辆
        DestroyCar();
        //实化化车辆
        CurrCarObj = Instantiate(GameContext.gameContext.prefabs[id]);
        // Turning off the prefab's AudioListener keeps the preview from adding a second listener
        // to the scene.
        CurrCarObj.GetComponent<AudioListener>().enabled = false;
        // Kinematic so physics does not move the displayed car.
        CurrCarObj.GetComponent<Rigidbody>().isKinematic = true;
        // With worldPositionStays false the prefab keeps its local values, which the next two
        // lines reset so the car sits at the CarPos origin at unit scale.
        CurrCarObj.transform.SetParent(CarPos,false);
        CurrCarObj.transform.localScale = Vector3.one;
        CurrCarObj.transform.localPosition = Vector3.zero;
       
    }

    /// <summary>
    /// 显示玩家车辆的开关
    /// </summary>
    public void ActiveDown()
    {
        // SetActive is called only when the state changes; the same holds for DisActiveDown.
        if (!CarPos.gameObject.activeSelf)
            CarPos.gameObject.SetActive(true);
    }

    /// <summary>
    /// 禁用玩家车辆的开关
    /// </summary>
    public void DisActiveDown()
    {
        if (CarPos.gameObject.activeSelf)
            CarPos.gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新车辆信息
    /// </summary>
    /// <param name="car"></param>
    public void UpdateInfo(Car car)
    {
        //价格
        TextDict["txtCarCoin"].text = car.price.ToString();
        //最大速度
        TextDict["txtMaxSpeed"].text = car.MaxSpeed.ToString();
        //最大燃油值
        TextDict["txtMaxFuel"].text = car.Fuel.ToString();
        //刹车力值
        TextDict["txtBrake"].text = car.Brake.ToString();
        //加速值
        TextDict["txtAcc"].text = car.Acc.ToString();
        //升级最大速度消耗的金币
        if (car.NextSpeedCoins != 0)
            TextDict["txtSpeedUpCoins"].text = car.NextSpeedCoins.ToString();
        else
            TextDict["txtSpeedUpCoins"].text = "Max";
        //升级刹车力消耗的金币
        if (car.NextBrakeCoins != 0)
            TextDict["txtBrakeUpCoins"].text = car.NextBrakeCoins.ToString();
        else
            TextDict["txtBrakeUpCoins"].text = "Max";
        //升级最大燃油值消耗的金币
        if (car.NextFuelCoins != 0)
            TextDict["txtFuelUpCoins"].text = car.NextFuelCoins.ToString();
        else
            TextDict["txtFuelUpCoins"].text = "Max";
        //升级加速值消耗的金币
        if (car.NextAccCoins != 0)
            TextDict["txtAccUpCoins"].text = car.NextAccCoins.ToString();
        else
            TextDict["txtAccUpCoins"].text = "Max";
        //最大速度
        ImgDict["imgSpeed"].fillAmount = car.MaxSpeed / 200f;
        //刹车力值
        ImgDict["imgBrake"].fillAmount = car.Brake / 20f;
        //最大油量
        ImgDict["imgFuel"].fillAmount = car.Fuel / 10f;
        //加速值
        ImgDict["imgAcc"].fillAmount = car.Acc / 10f;
        //是否锁定
        Lock = car.Locked;
    }

    /// <summary>
    /// 释放当前车辆
    /// </summary>
    public void DestroyCar()
    {
        if (null != CurrCarObj)
        {
            //释放实例化的车辆
            Destroy(CurrCarObj);
            // Destroy takes effect at the end of the frame, so the reference is cleared now to
            // keep later checks from treating the car as still present.
            CurrCarObj = null;
        }

    }
    public override void ShowPanel()
    {
        // The car anchor is re-enabled after the base shows the panel; HidePanel undoes both in
        // reverse order.
        base.ShowPanel();
        ActiveDown();
    }
    /// <summary>
    /// The car instance is destroyed and its anchor disabled before the base hides the panel, so
    /// after a later ShowPanel a new ShowCar is needed to display a car.
    /// </summary>
    public override void HidePanel()
    {
        //释放车辆
        DestroyCar();

        //禁用玩家车辆的开关
        DisActiveDown();

        base.HidePanel();
    }

    #region 升级界面的方法
    void OnBtnShowUp()
    {
        // Opening the upgrade panel closes the color panel, but OnBtnShowColor opens the color
        // panel without closing this one.
        if (ImgDict["imgUp"].gameObject.activeSelf)
        {
            ImgDict["imgUp"].gameObject.SetActive(false);
        }
        else
        {
            ImgDict["imgUp"].gameObject.SetActive(true);
            ImgDict["imgColor"].gameObject.SetActive(false);
        }
    }
    public void OnBtnShowColor()
    {
        if (ImgDict["imgColor"].gameObject.activeSelf)
        {
            ImgDict["imgColor"].gameObject.SetActive(false);
        }
        else
        {
            ImgDict["imgColor"].gameObject.SetActive(true);
        }
    }
    #endregion

    #region 签到界面的方法
    public void OnBtnSign()
    {
        CarPos.gameObject.SetActive(true);
        ImgDict["imgSign"].gameObject.SetActive(false);
        // Stopping by name only affects a coroutine that was started with the same name string.
        StopCoroutine("UpdateSignTime");
    }

    /// <summary>
    /// num is the count of days already claimed. Days below num show their claimed image, later
    /// days show a timer text, and all sign buttons start hidden until CalculateTime, or num being
    /// 0, enables one.
    /// </summary>
    public void ShowSign(int num, bool b, DateTime last)
    {
        CarPos.gameObject.SetActive(false);
        ImgDict["imgSign"].gameObject.SetActive(true);
        for (int i = 0; i < 4; i++)
        {
            ButtonDict["btnSign" + i].gameObject.SetActive(false);
            TextDict["txtSign" + i].gameObject.SetActive(false);
            if (i < num)
            {
                ImgDict["imgGetSign" + i].gameObject.SetActive(true);
            }
            else
            {
                TextDict["txtSign" + i].gameObject.SetActive(true);
            }
        }
        if (num == 0)
        {
            // With no day claimed yet, the first day's button is shown at once.
            ButtonDict["btnSign" + 0].gameObject.SetActive(true);
        }
        CalculateTime(last, num);
    }

    /// <summary>
    /// Countdown state shared by CalculateTime, which sets it, and UpdateSignTime, which displays
    /// it and counts it down.
    /// </summary>
    int h, m, s;
    int dayNum;
    DateTime now;

    public void CalculateTime(DateTime last, int num)
    {
        // A num above 3 returns at once, leaving h, m, s and dayNum from the previous call.
        if (num > 3)
            return;
        dayNum = num;
        now = DateTime.Now;
        // TimeSpan.Days counts whole days, so the next button opens only a full 24 hours after
        // last.
        if ((now - last).Days >= 1)
        {
            ButtonDict["btnSign" + num].gameObject.SetActive(true);
            // Nothing is left to count, so the first tick hides the timers.
            h = m = s = 0;
        }
        else
        {
            // Otherwise h, m and s become the time left until last's clock time comes round again.
            // Example: last 10:20:30, now 15:45:50 gives h = 24 - 15 + 10 = 19, then m = 60 - 45 +
            // 20 = 35 with h 18, then s = 60 - 50 + 30 = 40 with m 34, so 18:34:40.
            if (now.Hour > last.Hour)
            {
                h = 24 - now.Hour + last.Hour;
            }
            else if (now.Hour < last.Hour)
            {
                // Example: last 22:00:00 and now 02:00:00 the next day gives h = 20.
                h = last.Hour - now.Hour;
            }
            else
            {
                // Same hour: a full 24 before minutes and seconds are taken off when now is at or
                // past the last claim's minute and second, else less than an hour is left.
                h = now.Minute * 60 + now.Second >= last.Minute * 60 + last.Second ? 24 : 0;
            }
            // When now's minute is past last's, the minutes wrap across the hour and one hour is
            // borrowed.
            if (now.Minute > last.Minute)
            {
                m = 60 - now.Minute + last.Minute;
                h--;
            }
            else
            {
                m = last.Minute - now.Minute;
            }
            // The seconds borrow a minute the same way, and a minute count of -1 borrows an hour
            // and becomes 59.
            if (now.Second > last.Second)
            {
                s = 60 - now.Second + last.Second;
                m--;
                if (m < 0)
                {
                    m = 59;
                    h--;
                }
            }
            else
            {
                s = last.Second - now.Second;
            }
        }
    }

    /// <summary>
    /// Runs until stopped: each second it shows the countdown for every unclaimed day, then
    /// subtracts one second.
    /// </summary>
    public IEnumerator UpdateSignTime()
    {
        while (true)
        {
            for (int i = dayNum; i < 4; i++)
            {
                // Later days add 24 hours per day: with dayNum 1 and h 18, txtSign1 shows 18,
                // txtSign2 42 and txtSign3 66 hours.
                TextDict["txtSign" + i].text = (24 * (i - dayNum) + h).ToString("00")
                                + ":" + m.ToString("00") + ":" + s.ToString("00");
            }
            s--;
            if (s < 0)
            {
                s = 59;
                m--;
                if (m < 0)
                {
                    m = 59;
                    h--;
                    // Once the hours fall below zero, the claim button for dayNum is shown and the
                    // timer texts up to dayNum are hidden. This is checked each time the minutes
                    // wrap, so it repeats every minute while h stays negative.
                    if (h < 0 && dayNum < 4)
                    {
                        ButtonDict["btnSign" + dayNum].gameObject.SetActive(true);
                        for (int i = 0; i <= dayNum; i++)
                        {
                            TextDict["txtSign" + i].gameObject.SetActive(false);
                        }
                    }
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }
    #endregion

    private void ShowBonus(bool isShow)
    {
        if (isShow)
        {
            // Opening the bonus panel hides the car and the main back button; closing restores
            // both.
            CarPos.gameObject.SetActive(false);
            ImgDict["imgBonus"].gameObject.SetActive(true);
            ButtonDict[btnBack].gameObject.SetActive(false);
        }
        else
        {
            CarPos.gameObject.SetActive(true);
            ImgDict["imgBonus"].gameObject.SetActive(false);
            ButtonDict[btnBack].gameObject.SetActive(true);
        }
    }
}
