/*
 * Handles the in-game pause panel. Each button either sends a ViewEvent or toggles one of the
 * imgQuit, imgRestart and imgSet sub-panels locally, so the confirmation dialogs open and close
 * without any message. The two dropdowns forward their selected index as CameraChange and
 * ControlChange events. The Update methods let a caller reflect setting states and the run's
 * statistics in labels and images. Awake wires the dropdowns and fills the lookup dictionaries
 * before PauseViewPresenter is added.
 */
using StartMenuTools;
using UnityEngine;
using UnityEngine.UI;

public class PauseView : ViewMono {
       public Dropdown dropCamera;
       public Dropdown dropControl;
       public Slider AccSilder;

       protected override void Awake() {
              base.Awake();
              // Assigning a fresh DropdownEvent replaces the dropdown's existing onValueChanged,
              // so any listeners set up in the Inspector are dropped and only DropCameraChange and
              // DropControlChange remain.
              Dropdown.DropdownEvent dec = new Dropdown.DropdownEvent();
              dropCamera.onValueChanged = dec;
              dec.AddListener(DropCameraChange);
              Dropdown.DropdownEvent dec1 = new Dropdown.DropdownEvent();
              dropControl.onValueChanged = dec1;
              dec1.AddListener(DropControlChange);
              gameObject.AddComponent<PauseViewPresenter>();
       }

       protected override bool HandButton(GameObject btn) {
              if (base.HandButton(btn)) {
                     return true;
              }
              switch (btn.name) {
                     case "btnResume":
                            OnSendMessage(ViewEvent.Resume);
                            break;
                     case "btnShowQuit":
                            ShowQuit();
                            break;
                     case "btnShowRestart":
                            ShowRestart();
                            break;
                     case "btnShowSet":
                            ShowSet();
                            break;
                     case "btnNoQuit":
                            BtnNoQuit();
                            break;
                     // Quit and restart both send LoadScene; the bool payload tells them apart,
                     // true for quit and false for restart.
                     case "btnYesQuit":
                            OnSendMessage(ViewEvent.LoadScene, true);
                            break;
                     case "btnYesRestart":
                            OnSendMessage(ViewEvent.LoadScene, false);
                            break;
                     case "btnNoRestart":
                            BtnNoRestart();
                            break;
                     case "btnMirrors":
                            OnSendMessage(ViewEvent.Mirrors);
                            break;
                     case "btnSound":
                            OnSendMessage(ViewEvent.Sound);
                            break;
                     // Sends Back first, then closes only the imgSet sub-panel, leaving the pause
                     // panel itself open.
                     case "btnClose":
                            OnSendMessage(ViewEvent.Back);
                            BtnCloseSet();
                            break;
                     case "btnTG":
                            OnSendMessage(ViewEvent.Game1);
                            break;
                     case "btnLevel":
                            OnSendMessage(ViewEvent.Level);
                            break;
                     case "btnRank":
                            OnSendMessage(ViewEvent.Rank);
                            break;
                     case "btnAutoAcc":
                            OnSendMessage(ViewEvent.AutoAcc);
                            break;
                     default:
                            break;
              }
              return true;
       }

       /// <summary>
       /// Receives the dropdown's new option index, e.g. choosing the second entry passes 1.
       /// </summary>
       public void DropControlChange(int i) {
              OnSendMessage(ViewEvent.ControlChange, i);
       }

       public void DropCameraChange(int i) {
              OnSendMessage(ViewEvent.CameraChange, i);
       }

       public void UpdateMirrors(bool b) {
              TextDict["txtMirrors"].text = b ? "On" : "Off";
              ImgDict["imgMirrors"].gameObject.SetActive(b);
       }

       public void UpdateSound(bool b) {
              TextDict["txtSound"].text = b ? "Off" : "On";
              ImgDict["imgSound"].gameObject.SetActive(b);
       }

       public void UpdateAutoAcc(bool b) {
              TextDict["txtAutoAcc"].text = b ? "On" : "off";
              ImgDict["imgAutoAcc"].gameObject.SetActive(b);
       }

       /// <summary>
       /// These methods only toggle sub-panel images, and each opener has a matching closer:
       /// ShowQuit with BtnNoQuit, ShowRestart with BtnNoRestart, and ShowSet with BtnCloseSet.
       /// </summary>
       public void ShowQuit() {
              ImgDict["imgQuit"].gameObject.SetActive(true);
       }

       public void ShowRestart() {
              ImgDict["imgRestart"].gameObject.SetActive(true);
       }

       public void ShowSet() {
              ImgDict["imgSet"].gameObject.SetActive(true);
       }

       public void BtnNoQuit() {
              ImgDict["imgQuit"].gameObject.SetActive(false);
       }

       public void BtnNoRestart() {
              ImgDict["imgRestart"].gameObject.SetActive(false);
       }

       public void BtnCloseSet() {
              ImgDict["imgSet"].gameObject.SetActive(false);
       }

       /// <summary>
       /// Distance and high speed keep one decimal and get a unit suffix, e.g. dis 3.456 becomes
       /// "3.5KM" and high 12 becomes "12.0SEC"; score and miss are plain integers.
       /// </summary>
       public void UpdatePauseInfo(int score, float dis, int miss, float high) {
              TextDict["txtScore"].text = score.ToString();
              TextDict["txtDistance"].text = dis.ToString("0.0") + "KM";
              TextDict["txtMiss"].text = miss.ToString();
              TextDict["txtHightSpeed"].text = high.ToString("0.0") + "SEC";
       }
}
