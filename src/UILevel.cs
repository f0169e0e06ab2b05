/*
 * Fills one level-select cell from a Level with its number, name, stars and lock overlay, then
 * rewires the background button to report the level's index through OnClickLevel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UILevel : MonoBehaviour
{
    [SerializeField]
    Button btnBg;
    /// <summary>
    /// 锁定框
    /// </summary>
    [SerializeField]
    Image imgLock;
    /// <summary>
    /// 星星
    /// </summary>
    [SerializeField]
    Image[] imgStars;
    /// <summary>
    /// 关卡按钮的点击事件
    /// </summary>
    public Action<int> OnClickLevel;
    [SerializeField]
    Text txtLevel;
    [SerializeField]
    Text txtName;

    /// <summary>
    /// 星级
    /// </summary>
    public int Star
    {
        set
        {
            foreach (var item in imgStars)
            {
                item.gameObject.SetActive(false);
            }
            // All stars are hidden first. A value from 1 to the star count then shows that many of
            // the first stars, so 2 of 3 shows stars 0 and 1; any other value leaves none shown.
            if (value > 0 && value <= imgStars.Length)
            {
                for (int i = 0; i < imgStars.Length; i++)
                {
                    imgStars[i].gameObject.SetActive(value > i);
                }
            }
        }
    }

    /// <summary>
    /// 锁定框
    /// </summary>
    public bool Lock
    {
        set { imgLock.gameObject.SetActive(value); }
    }

    /// <summary>
    /// 名字
    /// </summary>
    public string Name
    {
        set { txtName.text = value; }
    }

    /// <summary>
    /// 数字
    /// </summary>
    public int Level
    {
        set
        {
            // Zero or negative values leave the previous text.
            if (value > 0)
                txtLevel.text = value.ToString();
        }
    }

    /// <summary>
    /// 更新按钮UI
    /// </summary>
    /// <param name="lev"></param>
    public void UpdateInfo(Level lev)
    {
        Level = lev.Index;
        Name = lev.Name;
        Star = lev.Star;
        //判断是否解锁
        Lock = lev.Lock;
        // Clearing old listeners keeps a reused cell from also reporting levels it showed before.
        btnBg.onClick.RemoveAllListeners();
        btnBg.onClick.AddListener(() =>
        {
            // OnClickLevel is read at click time, so it may be assigned after UpdateInfo.
            if (OnClickLevel != null)
                OnClickLevel(lev.Index);
        });
    }
}
