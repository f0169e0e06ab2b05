using System;
using UnityEngine;

public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter, CarsView>
{
    /// <summary>
    /// Coins for claiming each sign-in day; each claim also gives one ticket.
    /// </summary>
    static readonly int[] SignCoins = { 100, 200, 300, 500 };
    public const string NoCoins = "Not enough coins";
    public const string CarLocked = "Buy this car first";
    public const string NoTickets = "No tickets left";

    /// <summary>
    /// The car shown, and the colour it is painted.
    /// </summary>
    int index;
    Color painted;

    GameContext Context
    {
        get { return GameContext.gameContext; }
    }

    Car ShownCar
    {
        get { return Context.cars[index]; }
    }

    /// <summary>
    /// Shows the chosen car, the coins and tickets, and the sign-in panel while a day is left.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        index = Context.CarIndex;
        ShowCar();
        UpdateCoins();
        if (Context.SignDays < SignCoins.Length)
        {
            ViewComponent.ShowSign(Context.SignDays, true, Context.LastSign);
            ViewComponent.StopCoroutine("UpdateSignTime");
            ViewComponent.StartCoroutine("UpdateSignTime");
        }
    }

    void ShowCar()
    {
        ViewComponent.ShowCar(index);
        Paint(Context.GetCarColor(index));
        ViewComponent.UpdateInfo(ShownCar);
    }

    void Paint(Color color)
    {
        painted = color;
        ViewComponent.CurrCarObj.GetComponent<Renderer>().material.color = color;
    }

    public void UpdateCoins()
    {
        ViewComponent.UpdatePlayerCoin(Context.Coins);
        ViewComponent.UpdatePlayerTickets(Context.Tickets);
    }

    void Tip(string message)
    {
        TipViewPresenter.Instance.UpdateTipMessage(message);
    }

    /// <summary>
    /// Every event ends with the click sound.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        int count = Context.cars.Length;
        switch (ve)
        {
            case ViewEvent.Back:
                HidePanel();
                MenuViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.Next:
                if (ShownCar.Locked)
                {
                    Tip(CarLocked);
                    break;
                }
                Context.CarIndex = index;
                MapViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.NextCar:
                index = (index + 1) % count;
                ShowCar();
                break;
            case ViewEvent.PreCar:
                index = (index + count - 1) % count;
                ShowCar();
                break;
            case ViewEvent.BuyCar:
                BuyCar();
                break;
            case ViewEvent.Upgrade:
                Upgrade((int)o);
                break;
            case ViewEvent.ShowColor:
                ViewComponent.OnBtnShowColor();
                break;
            case ViewEvent.ChangeColor:
                Paint((Color)o);
                break;
            case ViewEvent.ApplyColor:
                Context.SetCarColor(index, painted);
                break;
            case ViewEvent.ColorRest:
                Paint(Context.GetCarColor(index));
                break;
            case ViewEvent.Sign:
                int day = (int)o;
                Context.Coins += SignCoins[day];
                Context.Tickets++;
                Context.SignDays = day + 1;
                Context.LastSign = DateTime.Now;
                UpdateCoins();
                break;
            case ViewEvent.Bonus:
                if (Context.Tickets <= 0)
                {
                    Tip(NoTickets);
                    break;
                }
                Context.Tickets--;
                UpdateCoins();
                ViewComponent.bonus.StartBonusGame();
                break;
            case ViewEvent.Game3:
                PopularizeViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.Set:
                SetViewPresenter.Instance.ShowSeting();
                break;
            default:
                GameManager.Execute(ve, Context.GetBestScore(Context.ModeIndex), UpdateCoins);
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }

    void BuyCar()
    {
        Car car = ShownCar;
        if (!car.Locked)
            return;
        if (!Context.Pay(car.price))
        {
            Tip(NoCoins);
            return;
        }
        car.Locked = false;
        ViewComponent.UpdateInfo(car);
        UpdateCoins();
    }

    /// <summary>
    /// Raises one stat of the shown car a level, for the price of that level.
    /// </summary>
    void Upgrade(int stat)
    {
        Car car = ShownCar;
        int coins = car.NextCoins(stat);
        if (car.Locked)
            Tip(CarLocked);
        else if (coins == 0)
            return;
        else if (!Context.Pay(coins))
            Tip(NoCoins);
        else
        {
            car.Upgrade(stat);
            ViewComponent.UpdateInfo(car);
            UpdateCoins();
        }
    }
}
