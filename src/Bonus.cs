/*
 * Runs a bonus spin. StartBonusGame locks both buttons and starts a coroutine that scrolls a row
 * of images at a curve-driven speed, wrapping each one that passes the left edge to the row's end.
 * When the random spin time is up, Check picks the image nearest the check marker and
 * AwardAnimation shows it enlarged, then unlocks everything. isStart stays set from the start to
 * the end of the award, which blocks a second spin or leaving the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Bonus : MonoBehaviour
{
    public Button btnBonusBack;
    public Button btnBonusStart;
    public Image[] imgBonus;
    public Image check;
    public AnimationCurve ac;
    public AnimationCurve ac2;

    private float minx;

    public bool isStart;

    public bool IsOK
    {
        get
        {
            return !isStart;
        }
    }

    public void StartBonusGame()
    {
        if (isStart)
            return;
        isStart = true;
        btnBonusBack.interactable = false;
        btnBonusStart.interactable = false;
        StartCoroutine(StartGame());
    }

    public void BackBonusGame()
    {
        if (isStart)
            return;
        check.transform.parent.gameObject.SetActive(false);
    }

    private IEnumerator StartGame()
    {
        minx = -477;
        float timer = 0;
        // Integer Random.Range excludes its maximum, so s is 200 to 399 and the spin lasts t = 7
        // to 10 seconds.
        float s = Random.Range(200, 400);
        float speed = 0;
        int t = Random.Range(7, 11);
        while (timer <= t)
        {
            // Yielding a plain value resumes on the next frame, so each loop pass is one frame.
            yield return 1f;
            timer += Time.deltaTime;
            // Speed is the curve's distance from 1 times s, so the row stands still wherever the
            // curve equals 1.
            speed = (ac.Evaluate(timer / t) - 1) * s;
            for (int i = 0; i < imgBonus.Length; i++)
            {
                imgBonus[i].rectTransform.Translate(Vector3.left * Time.deltaTime * speed);
            }
            for (int i = 0; i < imgBonus.Length; i++)
            {
                if (imgBonus[i].rectTransform.localPosition.x <= minx)
                {
                    // A wrapped image goes one width of the first image to the right of its left
                    // neighbour, or of the last image when it is the first, which keeps the row
                    // gapless.
                    if (i == 0)
                    {
                        imgBonus[0].rectTransform.localPosition = new Vector3(imgBonus[imgBonus.Length - 1].rectTransform.localPosition.x + imgBonus[0].rectTransform.sizeDelta.x, imgBonus[0].rectTransform.localPosition.y, imgBonus[0].rectTransform.localPosition.z);
                    }
                    else
                    {
                        imgBonus[i].rectTransform.localPosition = new Vector3(imgBonus[i - 1].rectTransform.localPosition.x + imgBonus[0].rectTransform.sizeDelta.x, imgBonus[i - 1].rectTransform.localPosition.y, imgBonus[i - 1].rectTransform.localPosition.z);
                    }
                }
            }
        }
        Check();
    }

    public void Check()
    {
        int a = 0;
        for (int i = 0; i < imgBonus.Length; i++)
        {
            // Only a strictly shorter distance replaces a, so ties keep the lower index.
            if (Vector3.Distance(check.transform.position, imgBonus[i].transform.position) < Vector3.Distance(check.transform.position, imgBonus[a].transform.position))
            {
                a = i;
            }
        }

        ShowAward(imgBonus[a].rectTransform);
    }

    public void ShowAward(RectTransform rct)
    {
        StartCoroutine(AwardAnimation(rct));
    }

    private IEnumerator AwardAnimation(RectTransform rct)
    {
        check.gameObject.SetActive(false);
        rct.SetAsLastSibling();
        Vector3 oldPos = rct.position;
        Vector3 tempPos = check.transform.position;
        Vector3 tempScale = Vector3.one;
        float timer = 0;
        // Over 5 seconds the image slides to the marker in the first 0.5 s and scales by twice
        // ac2's value for 2 s. It holds until 4.5 s, then slides and shrinks back in the last 0.5
        // s.
        while (timer < 5)
        {
            yield return 1f;
            timer += Time.deltaTime;
            if (timer <= 2)
            {
                if (timer < 0.5f)
                {
                    rct.position = Vector3.Lerp(oldPos, tempPos, timer * 2);
                }
                tempScale.x = ac2.Evaluate(timer / 2) * 2;
                tempScale.y = ac2.Evaluate(timer / 2) * 2;
                rct.localScale = tempScale;
            }
            if (timer > 4.5)
            {
                rct.position = Vector3.Lerp(tempPos, oldPos, (timer - 4.5f) * 2);
                rct.localScale = Vector3.Lerp(rct.localScale, Vector3.one, (timer - 4.5f) * 2);
            }
        }
        // Only here is the spin lock cleared.
        isStart = false;
        check.gameObject.SetActive(true);
        btnBonusBack.interactable = true;
        btnBonusStart.interactable = true;
    }
}
