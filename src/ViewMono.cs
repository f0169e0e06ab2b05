/*
 * Base class for the UI views. On Awake it scans ViewObject's children, including inactive ones,
 * and indexes every Button, Text and Image whose name starts with btn, txt or img, then runs
 * InitPanel. Each indexed button's click goes to the virtual HandButton, where subclasses
 * translate names into ViewEvent messages sent through OnSendMessage. Subclasses look up parts by
 * GameObject name, so names must stay unique and match the keys used in code.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class ViewMono:MonoBehaviour {

       /// <summary>
       /// The optional object carries a payload such as an index or a bool; events without one
       /// receive null.
       /// </summary>
       public delegate void ViewDelegate (ViewEvent ve,object o=null);
       public ViewDelegate OnSendMessage;

       public const string BTN = "btn";
       public const string IMG = "img";
       public const string TXT = "txt";
       /// <summary>
       /// Root of the panel: every lookup scans its children, and ShowPanel and HidePanel toggle
       /// it, so it must be assigned in the Inspector.
       /// </summary>
       [SerializeField]
       protected GameObject ViewObject;
       protected Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();
       protected Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
       protected Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();

       protected virtual void Awake () {
              InitButton();
              InitText();
              InitImg();
              InitPanel();
       }

       protected virtual void InitPanel () {
       }

       protected virtual void InitButton () {
              Button[] btns = ViewObject.transform.GetComponentsInChildren<Button>(true);

              foreach (Button btn in btns) {
                     if (btn.name.StartsWith (BTN)) {
                            // A duplicate name is logged and then Dictionary.Add throws, which
                            // ends Awake early, so later buttons and the text and image scans are
                            // skipped.
                            if (ButtonDict.ContainsKey (btn.name))
                                   Debug.LogError(" Button has key");
                            // The foreach variable is scoped per iteration, so each listener
                            // passes its own button to HandButton.
                            btn.onClick.AddListener (delegate { HandButton (btn.gameObject); });
                            ButtonDict.Add (btn.name, btn);
                     }
              }
       }

       protected virtual Button GetButton (string key) {
              if (ButtonDict.ContainsKey (key)) {
                     return ButtonDict [key];
              }
              return null;
       }

       protected virtual void InitText () {
              Text[] txts = ViewObject.transform.GetComponentsInChildren<Text>(true);
              foreach (Text txt in txts) {
                     if (txt.name.StartsWith (TXT)) {
                            if (TextDict.ContainsKey (txt.name))
                                   Debug.LogError(" TextDict has key:" + txt.name);
                            TextDict.Add (txt.name, txt);
                     }
              }
       }

       protected virtual void InitImg () {
              Image[] imgs = ViewObject.transform.GetComponentsInChildren<Image>(true);              

              foreach (Image img in imgs) {
                     if (img.name.StartsWith(IMG)) {
                            if (ImgDict.ContainsKey (img.name))
                                   Debug.LogError(" ImgDict has key");
                            ImgDict.Add (img.name, img);
                     }
              }
       }

       /// <summary>
       /// Returns true, meaning handled, when no OnSendMessage handler is set, which makes
       /// subclasses return before their switch; false lets them dispatch.
       /// </summary>
       protected virtual bool HandButton (GameObject btn) {
              if (OnSendMessage == null)
                     return true;
              return false;
       }


       protected virtual void SetButtonInteractable (string key, bool flag) {
              if (ButtonDict.ContainsKey (key)) {
                     ButtonDict [key].interactable = flag;
              }
       }

       protected virtual void SetButtonActive (string key, bool flag) {
              if (ButtonDict.ContainsKey (key)) {
                     ButtonDict [key].gameObject.SetActive (flag);
              }
       }

       protected virtual void SetImageState (string key, bool flag) {
              if (ImgDict.ContainsKey (key)) {
                     ImgDict [key].gameObject.SetActive (flag);
              }
       }

       /// <summary>
       /// activeSelf reflects only the object's own flag, so this check skips redundant SetActive
       /// calls even while a parent is inactive.
       /// </summary>
       public virtual void ShowPanel () {

              if (!ViewObject.activeSelf) {
                     ViewObject.SetActive (true);
              }
       }

       public virtual void HidePanel () {
              if (ViewObject.activeSelf) {
                     ViewObject.SetActive (false);
              }
       }
}
