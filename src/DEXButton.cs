/*
 * Spends one stat point to raise DEX and critical chance by one each, then refreshes the three
 * labels. With no points left a click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class DEXButton : MonoBehaviour
{
    
    Text dexText, criText, pointText;
    private void Awake()
    {
        dexText = GameObject.Find("DEXText").GetComponent<Text>();
        criText = GameObject.Find("CRIText").GetComponent<Text>();
        pointText = GameObject.Find("PointText").GetComponent<Text>();
    }
    public void OnClick()
    {
        if (Status.instance.point > 0)
        {
            Status.instance.dex += 1;
            Status.instance.cri += 1;
            Status.instance.point -= 1;

            dexText.text = "DEX : " + Status.instance.dex;
            // CRI is shown as a percent because Enemy.DamageEnemy doubles damage when a 0–99 roll
            // falls below it.
            criText.text = "CRI : " + Status.instance.cri + "%";
            pointText.text = "Point : " + Status.instance.point;
        }
    }
}
