using UnityEngine;
using UnityEngine.UI;

public class Wall : MonoBehaviour
{
    public Sprite dmgSprite;                        // Alternate Sprite to display the Wall which has been damaged by the player
    public AudioClip chopSound1;                    // 1 of 2 Audio Cp's to play when cutting the Wall
    public AudioClip chopSound2;                    // 2 of 2 Audio Cp's to play when cutting the Wall
    public GameObject chest;
    public int HP = 4;
    public int maxHP = 4;

    Transform wallPos;

    SpriteRenderer spriteRenderer;                  // Store a component reference to the attached renderer instead of assigning it
    public GameObject HPBackground;
    public Image HPBar;

    void Awake(){                                   // Store a component reference to the attached renderer instead of assigning it
        spriteRenderer = GetComponent<SpriteRenderer>();
        wallPos = GetComponent<Transform>();
    }

    public void DamageWall (int loss, ref int x, ref int y){         // DamageWall is called when the player attacked a Wall
        SoundManager.instance.RandomizeSfx (chopSound1, chopSound2);    // Call the RandomizeSfx function from the SoundManager to play 1 of 2 choppingsounds

        spriteRenderer.sprite = dmgSprite;                              // Set spriteRenderer to the damaged wall sprite

        // HP is not clamped, so it can go negative and the bar fill then reads below zero.
        HP -= loss;                                                     // Subtract "loss" from the wall's HP
        HPBar.fillAmount = (float)HP / maxHP;
        HPBackground.SetActive(true);
        if (HP <= 0){                                                    // If HP is 0 or less
            // The caller's coordinates are zeroed through ref only when the wall breaks.
            x = 0; y = 0;                                                // set postition to 0 to update graph
            // Experience reward equals the wall's maxHP, so a 4 HP wall gives 4 exp.
            Status.instance.exp += maxHP;                                // add some exp if you defeat wall

            gameObject.SetActive (false);                                // disable the Wall gameObject
            // Range with ints excludes 100, so r lies in 0 to 99 and r < 10 is a 10% chance.
            int r = Random.Range (0, 100);                               // random: about 10% chest appear
            GameManager.instance.playersTurn = false;                    //if defeat wall , player can't take action

            if(r < 10){
                // Uses the wall's position, still readable after SetActive(false), with z forced
                // to 0.
                Vector3 chestPosition = new Vector3(wallPos.position.x, wallPos.position.y, 0f);
                Instantiate(chest, chestPosition, Quaternion.identity);

            }
        }
    }
}
