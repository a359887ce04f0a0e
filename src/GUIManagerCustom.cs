/*
 * HUD for the custom items. On start it resets the level's items and shows the sword count. It
 * greys out and disables the knife-throw button while no swords remain. RefreshStarsItem bounces
 * in the icon for the newest collected star.
 */
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.CorgiEngine;
using UnityEngine.UI;
using MoreMountains.Tools;

public class GUIManagerCustom : Singleton<GUIManagerCustom>
{
    public Text swordText;
    public GameObject buttonShotKnife;
    public List<GameObject> listStars;
    void Start()
    {
        GameManagerCustom.Instances.ResetItem();
        RefreshSwordsItem();
    }
    public virtual void RefreshSwordsItem()
    {
        if (GameManagerCustom.Instances.Swords <= 0)
        {
            buttonShotKnife.GetComponent<Image>().color = Color.black;
            buttonShotKnife.GetComponent<MMTouchButton>().enabled = false;
        }
        else
        {
            buttonShotKnife.GetComponent<Image>().color = Color.white;
            buttonShotKnife.GetComponent<MMTouchButton>().enabled = true;
        }
        swordText.text = GameManagerCustom.Instances.Swords.ToString();
    }
    public virtual void RefreshStarsItem()
    {
        // Stars is used as a 1-based index: with Stars at 2, listStars[1] scales up, so Stars must
        // be between 1 and the list size.
        LeanTween.scale(listStars[GameManagerCustom.Instances.Stars - 1], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBounce);
    }
}
