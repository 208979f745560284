/*
 * Spends one stat point to raise VIT and defence by one each, then refreshes the three labels.
 * With no points left a click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class VITButton : MonoBehaviour
{
    Text vitText, defText, pointText;
    private void Awake()
    {
        vitText = GameObject.Find("VITText").GetComponent<Text>();
        defText = GameObject.Find("DEFText").GetComponent<Text>();
        pointText = GameObject.Find("PointText").GetComponent<Text>();
    }
    public void OnClick()
    {
        if (Status.instance.point > 0)
        {
            Status.instance.vit += 1;
            // Each point of def cuts enemy hit damage by one, down to a minimum of 1.
            Status.instance.def += 1;
            Status.instance.point -= 1;

            vitText.text = "VIT : " + Status.instance.vit;
            defText.text = "DEF : " + Status.instance.def;
            pointText.text = "Point : " + Status.instance.point;
        }
    }
}
