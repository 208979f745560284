/*
 * Spends one stat point to raise LUK and evasion by one each, then refreshes the three labels.
 * With no points left a click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class LUKButton : MonoBehaviour
{
    Text lukText, evaText, pointText;
    private void Awake()
    {
        lukText = GameObject.Find("LUKText").GetComponent<Text>();
        evaText = GameObject.Find("EVAText").GetComponent<Text>();
        pointText = GameObject.Find("PointText").GetComponent<Text>();
    }
    public void OnClick()
    {
        if (Status.instance.point > 0)
        {
            Status.instance.luk += 1;
            Status.instance.eva += 1;
            Status.instance.point -= 1;

            lukText.text = "LUK : " + Status.instance.luk;
            // EVA is shown as a percent because Enemy.OnCantMove lets a hit land only when a 0–99
            // roll reaches it.
            evaText.text = "EVA : " + Status.instance.eva + "%";
            pointText.text = "Point : " + Status.instance.point;
        }
    }
}
