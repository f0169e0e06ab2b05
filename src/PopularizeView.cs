/*
 * Shows a randomly chosen promotion each time the panel opens, taking the icon, TGXc sprite and
 * name from parallel arrays. It reports the chosen index with Game3 when its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopularizeView : ViewMono {
       public Image TGIcon;
       public Image TGXc;
       public int index;
       public Sprite[] icons;
       public Sprite[] xcs;
       public string[] tgNane;

       protected override void Awake() {
              base.Awake();
              gameObject.AddComponent<PopularizeViewPresenter>();
       }

       protected override bool HandButton(GameObject btn) {
              switch (btn.name) {
                     case "btnClose":
                            HidePanel();
                            break;
                     case "btnGame3":
                            OnSendMessage(ViewEvent.Game3, index);
                            break;
              }
              SoundManager.Instance.PlayAudio("click");
              return true;
       }

       public override void ShowPanel() {
              base.ShowPanel();
              // Random.Range with ints excludes the upper bound, so index runs from 0 to
              // icons.Length - 1; xcs and tgNane need at least as many entries.
              index = Random.Range(0, icons.Length);
              TGIcon.sprite = icons[index];
              TGXc.sprite = xcs[index];
              TextDict["txtTgName"].text = tgNane[index];
       }
}
