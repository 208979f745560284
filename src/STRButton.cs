/*
 * Spends one stat point to raise STR and damage by one each, then refreshes the three labels. With
 * no points left a click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class STRButton : MonoBehaviour
{
    Text strText, dmgText, pointText;
    private void Awake()
    {
        // The labels are found by their exact GameObject names, once, in Awake.
        strText = GameObject.Find("STRText").GetComponent<Text>();
        dmgText = GameObject.Find("DMGText").GetComponent<Text>();
        pointText = GameObject.Find("PointText").GetComponent<Text>();
    }
    public void OnClick()
    {
        if (Status.instance.point > 0)
        {
            Status.instance.str += 1;
            Status.instance.dmg += 1;
            Status.instance.point -= 1;

            strText.text = "STR : " + Status.instance.str;
            dmgText.text = "DMG : " + Status.instance.dmg;
            pointText.text = "Point : " + Status.instance.point;
        }
    }
}
