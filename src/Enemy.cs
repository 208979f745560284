/*
 * Controls an enemy that registers with GameManager on Start and deals damage equal to the stage
 * level read at that moment. MoveEnemy steps toward the player and skips every second attempt.
 * Bumping the player rolls evasion and applies damage minus defence, with a minimum of 1.
 * DamageEnemy rolls for a critical hit. At zero HP it removes the enemy from GameManager's list,
 * grants experience equal to maxHP and hides the enemy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MovingObject
{
    // 적의 스탯
    public int HP = 8;
    public int maxHP = 8;
    private int damage;

    //적과 플레이어의 애니메이터
    private Animator animator;
    private Transform target;
    private bool skipMove;

    //사운드 클립들
    public AudioClip enemyAttack1;
    public AudioClip enemyAttack2;

    //적 타격당하는거
    private Animator playerAnimator;
    public AudioClip chopSound1;
    public AudioClip chopSound2;

    //체력바
    public GameObject HPBackground;
    public Image HPBar;

    protected override void Start()
    {
        GameManager.instance.AddEnemyToList(this);
        animator = GetComponent<Animator>();

        target = GameObject.FindGameObjectWithTag("Player").transform;
        damage = GameManager.instance.getStageLevel();
        base.Start();
    }
    protected override void AttemptMove<T>(ref int xDir, ref int yDir)
    {
        // A skipped turn clears the flag and a real attempt sets it, so the enemy tries to move on
        // every second call.
        if (skipMove)
        {
            skipMove = false;
            return;
        }
        base.AttemptMove<T>(ref xDir, ref yDir);
        skipMove = true;
    }
    public void MoveEnemy()
    {
        int xDir = 0;
        int yDir = 0;

        // Tests for an exact column match. Horizontal movement comes first, so the enemy lines up
        // on x before it moves along y.
        if (Mathf.Abs(target.position.x - transform.position.x) < float.Epsilon)
        {
            yDir = target.position.y > transform.position.y ? 1 : -1;
        }
        else
        {
            xDir = target.position.x > transform.position.x ? 1 : -1;
        }
        AttemptMove<Player>(ref xDir, ref yDir);
    }

    protected override void OnCantMove<T>(T component, ref int xDir, ref int yDir)
    {
        Player hitPlayer = component as Player;

        int evaVal = Random.Range(0, 100);
        animator.SetTrigger("enemyAttack");
        int hitDamage;
        // Damage minus defence, with a floor of 1: damage 3 against def 5 gives 1, and damage 5
        // against def 2 gives 3.
        if(damage - Status.instance.def <= 0)
        {
            hitDamage = 1;
        }
        else
        {
            hitDamage = damage - Status.instance.def;
        }
        // evaVal runs from 0 to 99, so eva is a percent dodge chance: with eva 10 the hit lands on
        // 90 of 100 rolls. The attack animation and sound play either way.
        if(evaVal >= Status.instance.eva)
        {
            hitPlayer.LoseHealth(hitDamage);           
        }

        SoundManager.instance.RandomizeSfx(enemyAttack1, enemyAttack2);
        
    }

    public void DamageEnemy(int loss, Enemy enemy, ref int x, ref int y)
    {
        int criVal = Random.Range(0, 100);
        SoundManager.instance.RandomizeSfx(chopSound1, chopSound2);
        // With cri 10, rolls 0 to 9 double the loss, a 10% chance.
        if (criVal < Status.instance.cri)
        {
            HP -= loss * 2;
        }
        else
        {
            HP -= loss;
        }
        HPBar.fillAmount = (float)HP / maxHP;

        HPBackground.SetActive(true);
        if (HP <= 0)
        {
            // The caller's direction values are zeroed only when the enemy dies.
            x = 0;
            y = 0;           

            for (int i = 0; i < GameManager.instance.enemies.Count;i++)
            {
                if (GameManager.instance.enemies[i] == enemy)
                {
                    GameManager.instance.enemies.Remove(enemy);
                }
            }
            Status.instance.exp += maxHP;
            this.gameObject.SetActive(false);
        }
    }
}
