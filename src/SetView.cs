/*
 * A settings panel that sends Sound, Mirrors, AutoAcc and Back events for its buttons and forwards
 * the camera and control dropdown indices. Its Update methods let a caller show the current on/off
 * state of each setting. Closing sends Back and then deactivates the whole ViewObject, and
 * ShowSetWindow reopens both the view and its imgSet image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetView : ViewMono {
       public const string imgSet = "imgSet";
       public const string off = "off";
       public const string on = "on";
       public Slider sensitivity;
       public Dropdown dropCamera;
       public Dropdown dropControl;

       protected override void Awake() {
              base.Awake();
              // A new DropdownEvent replaces each dropdown's onValueChanged, discarding any
              // Inspector-set listeners before the single forwarding method is attached.
              Dropdown.DropdownEvent dec = new Dropdown.DropdownEvent();
              dropCamera.onValueChanged = dec;
              dec.AddListener(DropCameraChange);
              Dropdown.DropdownEvent dec1 = new Dropdown.DropdownEvent();
              dropControl.onValueChanged = dec1;
              dec1.AddListener(DropControlChange);
              gameObject.AddComponent<SetViewPresenter>();
       }

       protected override bool HandButton(GameObject btn) {
              if (base.HandButton(btn)) {
                     return true;
              }
              switch (btn.name) {
                     case "btnSound":
                            OnSendMessage(ViewEvent.Sound);
                            break;
                     case "btnMirrors":
                            OnSendMessage(ViewEvent.Mirrors);
                            break;
                     // Unlike the pause panel, closing here hides the whole ViewObject, not just
                     // imgSet.
                     case "btnClose":
                            OnSendMessage(ViewEvent.Back);
                            ViewObject.SetActive(false);
                            break;
                     case "btnAutoAcc":
                            OnSendMessage(ViewEvent.AutoAcc);
                            break;
                     default:
                            break;
              }
              return true;
       }

       public void DropControlChange(int i) {
              OnSendMessage(ViewEvent.ControlChange, i);
       }

       public void DropCameraChange(int i) {
              OnSendMessage(ViewEvent.CameraChange, i);
       }

       public void UpdateSound(bool b) {
              TextDict["txtSound"].text = b ? off : on;
              ImgDict["imgSound"].gameObject.SetActive(b);
       }

       public void UpdateMirrors(bool b) {
              TextDict["txtMirrors"].text = b ? on : off;
              ImgDict["imgMirrors"].gameObject.SetActive(!b);
       }

       public void UpdateAutoAcc(bool b) {
              TextDict["txtAutoAcc"].text = b ? on : off;
              ImgDict["imgAutoAcc"].gameObject.SetActive(b);
       }

       /// <summary>
       /// Both ViewObject and imgSet are activated, because an inactive parent would keep imgSet
       /// invisible even when imgSet itself is active.
       /// </summary>
       public void ShowSetWindow() {
              ViewObject.SetActive(true);
              ImgDict[imgSet].gameObject.SetActive(true);
       }
}
