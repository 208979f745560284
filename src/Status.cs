/*
 * Keeps one Status object alive across scene loads that holds the player's level, attributes, HP
 * and experience and mirrors them into UI texts and fill bars found by name. Awake sets up the
 * shared instance, caches the UI, shows the starting values and hides the status panel. Update
 * toggles the panel with the "Status" button, levels up once exp reaches maxExp, and redraws
 * everything through StatusUpdate every frame. PlayerHPBar changes HP and turns damage taken into
 * exp, and other scripts also add exp through instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//Status class control the status of the Player

public class Status : MonoBehaviour{
    public int playerLevel = 1;
    public int str = 1;
    public int dex = 1;
    public int vit = 1;
    public int luk = 1;
    public int dmg = 1;
    public int def = 1;
    public int cri;
    public int eva;
    public int exp;
    public int point;
    public int maxExp = 100;
    public int HP = 100;
    public int maxHP = 100;
    public static Status instance = null;

    Text levelText;
    Text strText;
    Text dmgText;
    Text dexText;
    Text criText;
    Text vitText;
    Text defText;
    Text lukText;
    Text evaText;
    Text pointText;
    Text expText;
    Text HPText;

    Image expBar;
    public Image HPBar;

    GameObject statusBackground;

    public bool showStatus;

    void Awake(){
        if (instance == null){
            instance = this; //instance will refer to this Status
        }else if (instance != this){
            Destroy(gameObject); //keep this one per game
        }
        DontDestroyOnLoad(gameObject);

        // Each named object must exist when Awake runs, because a failed GameObject.Find returns
        // null and the GetComponent call on it throws.
        levelText = GameObject.Find("PlayerLevelText").GetComponent<Text>();
        strText = GameObject.Find("STRText").GetComponent<Text>();
        dmgText = GameObject.Find("DMGText").GetComponent<Text>();
        dexText = GameObject.Find("DEXText").GetComponent<Text>();
        criText = GameObject.Find("CRIText").GetComponent<Text>();
        vitText = GameObject.Find("VITText").GetComponent<Text>();
        defText = GameObject.Find("DEFText").GetComponent<Text>();
        lukText = GameObject.Find("LUKText").GetComponent<Text>();
        evaText = GameObject.Find("EVAText").GetComponent<Text>();
        pointText = GameObject.Find("PointText").GetComponent<Text>();
        HPText = GameObject.Find("HPText").GetComponent<Text>();
        expText = GameObject.Find("EXPBarText").GetComponent<Text>();
        HPBar  = GameObject.Find("HPBar").GetComponent<Image>();
        expBar = GameObject.Find("EXPBar").GetComponent<Image>();

        levelText.text = "Level : " + playerLevel;
        strText.text = "STR : " + str;
        dmgText.text = "DMG : " + dmg;
        dexText.text = "DEX : " + dex;
        criText.text = "CRI : " + cri + "%";
        vitText.text = "VIT : " + vit;
        defText.text = "DEF : " + def;
        lukText.text = "LUK : " + luk;
        evaText.text = "EVA : " + eva + "%";
        pointText.text = "Point : " + point;
        HPText.text = HP + " / " + maxHP;
        // Here exp shows as a count, but StatusUpdate later replaces it with a percentage.
        expText.text = exp + " / " + maxExp;
        HPBar.fillAmount = (float)HP / maxHP;
        expBar.fillAmount = (float)exp / maxExp;
        // The panel is looked up before it is hidden, since GameObject.Find skips inactive
        // objects; Update then toggles it through this cached reference.
        statusBackground = GameObject.Find("StatusBackground");
        statusBackground.SetActive(false);
    }

    void Update(){
        if( Input.GetButtonDown("Status") ) {
            showStatus = !showStatus;
        }
        if(showStatus){
            statusBackground.SetActive(true);
        }else{
            statusBackground.SetActive(false);
        }

        // At most one level per frame, with the leftover exp carried over. Example: level 1,
        // maxExp 100, exp 130 gives exp 30, maxExp 150, level 2 and one point; maxExp uses the
        // level before the increment.
        if(exp >= maxExp){
            exp -= maxExp;
            maxExp = 100 + (50 * playerLevel);
            playerLevel += 1;
            point += 1;
        }

        StatusUpdate();
    }

    public void StatusUpdate(){         //Status in canvas
        levelText.text = "Level : " + playerLevel;
        strText.text = "STR : " + str;
        dmgText.text = "DMG : " + dmg;
        dexText.text = "DEX : " + dex;
        criText.text = "CRI : " + cri + "%";
        vitText.text = "VIT : " + vit;
        defText.text = "DEF : " + def;
        lukText.text = "LUK : " + luk;
        evaText.text = "EVA : " + eva + "%";
        pointText.text = "Point : " + point;
        // Shows exp as a percentage with up to two decimals, e.g. exp 30 of 150 gives "20 % ".
        expText.text = string.Format("{0:0.##}", (float)exp/maxExp * 100.0) + " % ";
        HPText.text = HP + " / " + maxHP;
        HPBar.fillAmount = (float)HP / maxHP;
        expBar.fillAmount = (float)exp / maxExp;

    }

    /// <summary>
    /// Gains are capped at maxHP, so HP 90 plus 20 gives 100. Negative changes are applied
    /// unchanged.
    /// </summary>
    public void PlayerHPBar(int healthChange){
        if (HP + healthChange >= maxHP){    //if HP would reach maxHP, cap it at maxHP
            HP = maxHP;
        }
        else{
            HP += healthChange;
        }
        // Damage taken becomes exp: a change of -15 adds 15 exp, which Update may turn into a
        // level.
        if (healthChange < 0){              //if healthChange is negative, player takes damage and gets exp
            exp += healthChange * -1;
        }

    }

}
