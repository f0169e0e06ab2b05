/*
 * Turns button presses on a map-and-type selection screen into ViewEvent messages. It also exposes
 * setters that a caller uses to move highlight images, show lock buttons and write coin, price and
 * score labels. Awake runs the base setup first, which fills the name-keyed Button, Text and Image
 * dictionaries, and only then adds MapViewPresenter, so those lookups exist before that component
 * runs. The imgScene and imgType panels are shown one at a time by ShowImgScene and ShowImgType.
 * Showing the whole panel hides carContatiner, and hiding it brings that object back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapView : ViewMono {
       public const string btnMap0 = "btnMap0";
       public const string btnMap1 = "btnMap1";
       public const string btnType0 = "btnType0";
       public const string btnType1 = "btnType1";
       public const string btnType2 = "btnType2";
       public const string btnType3 = "btnType3";
       public const string btnPlay = "btnPlay";
       public const string btnNext = "btnNext";
       public const string btnBack = "btnBack";
       public const string btnBack1 = "btnBack1";
       public const string btnLocked0 = "btnLocked0";
       public const string btnLocked1 = "btnLocked1";
       public const string btnGetFree = "btnGetFree";
       public const string btnGetFreeCoins = "btnGetFreeCoins";
       /// <summary>
       /// Kept inactive while the panel is visible and reactivated when it hides, so it must be
       /// assigned in the Inspector or ShowPanel and HidePanel throw.
       /// </summary>
       public GameObject carContatiner;

       protected override void Awake() {
              base.Awake();
              gameObject.AddComponent<MapViewPresenter>();
       }

       public override void ShowPanel() {
              base.ShowPanel();
              carContatiner.SetActive(false);
       }

       public override void HidePanel() {
              base.HidePanel();
              carContatiner.SetActive(true);
       }

       /// <summary>
       /// Returns early when the base reports no OnSendMessage handler, so nothing is sent.
       /// Otherwise the button's name picks the event and its number suffix becomes the payload,
       /// e.g. btnType2 sends SelectedType with 2. Names matching no case are consumed silently,
       /// and true is always returned.
       /// </summary>
       protected override bool HandButton(GameObject btn) {
              if (base.HandButton(btn)) {
                     return true;
              }
              switch (btn.name) {
                     case btnMap0:
                            OnSendMessage(ViewEvent.SelectedMap, 0);
                            break;
                     case btnMap1:
                            OnSendMessage(ViewEvent.SelectedMap, 1);
                            break;
                     case btnType0:
                            OnSendMessage(ViewEvent.SelectedType, 0);
                            break;
                     case btnType1:
                            OnSendMessage(ViewEvent.SelectedType, 1);
                            break;
                     case btnType2:
                            OnSendMessage(ViewEvent.SelectedType, 2);
                            break;
                     case btnType3:
                            OnSendMessage(ViewEvent.SelectedType, 3);
                            break;
                     case btnPlay:
                            OnSendMessage(ViewEvent.LoadScene);
                            break;
                     case btnNext:
                            OnSendMessage(ViewEvent.Next);
                            break;
                     case btnBack:
                            OnSendMessage(ViewEvent.Back);
                            break;
                     // Switches back to the scene panel locally, without sending an event.
                     case btnBack1:
                            ShowImgScene();
                            break;
                     case btnLocked0:
                            OnSendMessage(ViewEvent.Locked, 0);
                            break;
                     case btnLocked1:
                            OnSendMessage(ViewEvent.Locked, 1);
                            break;
                     case btnGetFree:
                            OnSendMessage(ViewEvent.FreeCoins);
                            break;
              }
              return true;
       }

       /// <summary>
       /// Moves imgMapbg onto the btnMap button with the same index, e.g. i = 1 looks up btnMap1;
       /// an index with no such button throws KeyNotFoundException.
       /// </summary>
       public void SetMapBgPos(int i) {
              ImgDict["imgMapbg"].rectTransform.position = ButtonDict["btnMap" + i].GetComponent<RectTransform>().position;
       }

       public void SetMapBg2Pos(int i) {
              ImgDict["imgMapbg2"].rectTransform.position = ButtonDict["btnType" + i].GetComponent<RectTransform>().position;
       }

       public void UpdatePlayCoins(int coins) {
              TextDict["txtPlayerCoin"].text = coins.ToString();
       }

       /// <summary>
       /// Shows or hides the btnLocked button for the id, so a true b makes that lock overlay
       /// visible and clickable.
       /// </summary>
       public void UpdateImgLocked(int id, bool b) {
              ButtonDict["btnLocked" + id].gameObject.SetActive(b);
       }

       public void UpdateTextPrice(int id, int price) {
              TextDict["txtMapPrice" + id].text = price.ToString();
       }

       public void UpdateTextScore(int id, int score) {
              TextDict["txtTypeScore" + id].text = score.ToString();
       }

       public void ShowImgType() {
              ImgDict["imgType"].gameObject.SetActive(true);
              ImgDict["imgScene"].gameObject.SetActive(false);
       }

       public void ShowImgScene() {
              ImgDict["imgScene"].gameObject.SetActive(true);
              ImgDict["imgType"].gameObject.SetActive(false);
       }
}
