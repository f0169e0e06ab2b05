/*
 * Drives the end-of-run screen: ShowPanel activates the panel and, one second later, shows
 * imgCrashed and sets Time.timeScale to 0, while btnCancel swaps imgCrashed for imgOver. Show2 is
 * a second entry point that activates the panel straight into imgOver, and UpdateOverInfo fills
 * the result labels. Most buttons become ViewEvent messages, but btnMenu loads scene 0 directly.
 */
using UnityEngine;
using StartMenuTools;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OverView : ViewMono {
       protected override void Awake() {
              base.Awake();
              gameObject.AddComponent<OverViewPresenter>();
       }

       protected override bool HandButton(GameObject btn) {
              if (base.HandButton(btn)) {
                     return true;
              }
              switch (btn.name) {
                     case "btnCancel":
                            btnCancelActive();
                            break;
                     case "btnFree":
                            OnSendMessage(ViewEvent.FreeCoins);
                            break;
                     case "btnRank":
                            OnSendMessage(ViewEvent.Rank);
                            break;
                     case "btnMenu":
                            // Leaves the panel without sending an event; the pause set by Show
                            // persists until something such as MenuView resets Time.timeScale.
                            SceneManager.LoadScene(0);
                            break;
                     case "btnRestart":
                            OnSendMessage(ViewEvent.Restart);
                            break;
                     case "btnLevel":
                            OnSendMessage(ViewEvent.Achievement);                            
                            break;
                     case "btnTG":
                            OnSendMessage(ViewEvent.Game1);
                            break;
                     case "btnRate":
                            OnSendMessage(ViewEvent.Rate);
                            break;
                     case "btnShare":
                            OnSendMessage(ViewEvent.Share);
                            break;
              }
              return true;
       }

       public void btnCancelActive() {
              ImgDict["imgCrashed"].gameObject.SetActive(false);
              ImgDict["imgOver"].gameObject.SetActive(true);
       }

       public override void ShowPanel() {
              base.ShowPanel();
              // Invoke runs on scaled time, so if Time.timeScale is already 0 when the panel
              // shows, Show is delayed until time resumes.
              Invoke("Show", 1f);
       }

       void Show() {
              ImgDict["imgCrashed"].gameObject.SetActive(true);
              Time.timeScale = 0;
       }

       public void Show2() {
              ViewObject.gameObject.SetActive(true);
              ImgDict["imgBroken"].gameObject.SetActive(false);
              ImgDict["imgOver"].gameObject.SetActive(true);
              Time.timeScale = 0;
       }

       /// <summary>
       /// Distance and top speed are rounded to one decimal, e.g. dis 3.26 shows as 3.3, while miss
       /// is printed unrounded. The integer fields are turned into strings by concatenating
       /// string.Empty.
       /// </summary>
       public void UpdateOverInfo(int score, int coins, int hightScore, float dis, float miss, float highSpeed) {
              TextDict["txtScore"].text = score + string.Empty;
              TextDict["txtCoins"].text = coins + string.Empty;
              TextDict["txtHightScore"].text = hightScore + string.Empty;
              TextDict["txtDistance"].text = System.Math.Round(dis, 1).ToString();
              TextDict["txtMiss"].text = miss.ToString();
              TextDict["txtHighSpeed"].text = System.Math.Round(highSpeed, 1).ToString();
       }
}
