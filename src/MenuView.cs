/*
 * Sends a ViewEvent for each main-menu button and, on play, hides its own root object after
 * sending Next. Unlike the other views here, it adds its presenter component in Start rather than
 * Awake, so the presenter is attached only after every Awake in the scene has run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class MenuView : ViewMono {
       public const string btnMore = "btnMore";
       public const string btnPlay = "btnPlay";
       public const string btnExit = "btnExit";
       public const string btnRate = "btnRate";
       public const string btnShare = "btnShare";
       public const string btnRank = "btnRank";
       public const string btnLevel = "btnLevel";
       public const string btnSet = "btnSet";
       public const string btnGetFree = "btnGetFree";
       public const string btnGame1 = "btnGame1";
       public const string txtTickets = "txtTickets";

       protected override void Awake() {
              base.Awake();
       }

       void Start() {
              gameObject.AddComponent<MenuViewPresenter>();
       }

       /// <summary>
       /// Time.timeScale is global and survives scene loads, so setting it to 1 here undoes a pause
       /// left by another view, such as the 0 set when OverView shows its crash image. InitPanel
       /// runs at the end of the base Awake.
       /// </summary>
       protected override void InitPanel() {
              base.InitPanel();
              Time.timeScale = 1;
       }

       protected override bool HandButton(GameObject btn) {
              if (base.HandButton(btn)) {
                     return true;
              }
              switch (btn.name) {
                     case btnMore:
                            OnSendMessage(ViewEvent.MoreGame);
                            break;
                     // The delegate call is synchronous and Next is sent before ViewObject is
                     // deactivated, so a handler reacting to it still sees the menu active.
                     case btnPlay:
                            OnSendMessage(ViewEvent.Next);
                            ViewObject.SetActive(false);
                            break;
                     case btnExit:
                            OnSendMessage(ViewEvent.Exit);
                            break;
                     case btnRate:
                            OnSendMessage(ViewEvent.Rate);
                            break;
                     case btnShare:
                            OnSendMessage(ViewEvent.Share);
                            break;
                     case btnRank:
                            OnSendMessage(ViewEvent.Rank);
                            break;
                     case btnLevel:
                            OnSendMessage(ViewEvent.Level);
                            break;
                     case btnSet:
                            OnSendMessage(ViewEvent.Set);
                            break;
                     case btnGetFree:
                            OnSendMessage(ViewEvent.FreeCoins);
                            break;
                     case btnGame1:
                            OnSendMessage(ViewEvent.Game1);
                            break;
              }
              return true;
       }
}
