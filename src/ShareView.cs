/*
 * A dialog with two modes. ShowPanel always opens it in quit mode, with btnYes and btnNo visible
 * and the title QUIT, while HideYesNo hides those buttons and sets the title to MORE. btnYes calls
 * Application.Quit directly, btnNo and btnClose just hide the panel, and btnLeft and btnRight send
 * Game1 and Game2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;

public class ShareView : ViewMono {
       public const string btnLeft = "btnLeft";
       public const string btnRight = "btnRight";
       public const string btnClose = "btnClose";
       public const string btnYes = "btnYes";
       public const string btnNo = "btnNo";
       public const string txtTitle = "txtTitle";
       public const string QUIT = "QUIT";
       public const string MORE = "MORE";


       protected override void Awake() {
              base.Awake();
              gameObject.AddComponent<ShareViewPresenter>();
       }

       public override void ShowPanel() {
              base.ShowPanel();
              ShowYesNo();
       }

       protected override bool HandButton(GameObject btn) {
              if (base.HandButton(btn)) {
                     return true;
              }
              switch (btn.name) {
                     case btnLeft:
                            OnSendMessage(ViewEvent.Game1);
                            break;
                     case btnRight:
                            OnSendMessage(ViewEvent.Game2);
                            break;
                     case btnClose:
                            HidePanel();
                            break;
                     case btnYes:
                            // Application.Quit is ignored when running inside the Unity editor, so
                            // this button has no effect there.
                            Application.Quit();
                            break;
                     case btnNo:
                            HidePanel();
                            break;                     
              }
              return true;
       }

       /// <summary>
       /// SetButtonActive ignores keys missing from ButtonDict, so a layout without these buttons
       /// only changes the title. TextDict has no such check and throws if txtTitle is absent.
       /// </summary>
       public void ShowYesNo() {
              SetButtonActive(btnYes, true);
              SetButtonActive(btnNo, true);
              TextDict[txtTitle].text = QUIT;
       }

       public void HideYesNo() {
              SetButtonActive(btnYes, false);
              SetButtonActive(btnNo, false);
              TextDict[txtTitle].text = MORE;
       }
}
