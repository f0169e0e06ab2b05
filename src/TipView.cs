/*
 * Displays a tip: UpdateTipMess writes the given string into the txtMessage label, replacing its
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipView : ViewMono {
       public const string txtMessage = "txtMessage";

       protected override void Awake() {
              base.Awake();
              gameObject.AddComponent<TipViewPresenter>();
       }    

       public void UpdateTipMess(string message) {
              TextDict[txtMessage].text = message;
       }   
}
