/*
 * Holds the battle voice clips and sound effects and plays them through one AudioSource, with each
 * public method playing one clip, often picked at random from an array. Other scripts, such as the
 * skills script, call these methods directly, and clips can overlap because PlayOneShot does not
 * stop sounds that are already playing.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class AudioScript : MonoBehaviour
{
    [Header("Audio Source")]
    public AudioSource audSource;  //store our audio source

    [Header("攻撃セリフ")]
    public AudioClip[] warriorAttackQuips; //Attack quips
    public AudioClip[] archerAttackQuips; 
    public AudioClip[] bossAttackQuips;

    [Header("スキルセリフ")]
    public AudioClip[] warriorSkillQuips; //var for Skill quips
    public AudioClip[] archerSkillQuips;
    public AudioClip[] mageSkillQuips;


    [Header("戦闘開始セリフ")]
    public AudioClip[] playerStartQuips; //Start of battle quips
    public AudioClip bossStartQuip; 

    [Header("勝利セリフ")]
    public AudioClip warriorWinQuip; //var for Win quips
    public AudioClip archerWinQuip;
    public AudioClip mageWinQuip;
    public AudioClip bossWinQuip;

    [Header("被ダメージセリフ")]
    public AudioClip[] playerHurtSFX; //Getting hurt by boss
    public AudioClip bossHurtSFX; //Getting hurt by player

    [Header("Attack SFX")]
    public AudioClip archerBowstringSFX; //Archer shooting arrow
    public AudioClip[] bossAttackSFX;
    

    /// <summary>
    /// Destroys the first object tagged GameMusic, so music kept alive from earlier scenes stops
    /// when this object wakes.
    /// </summary>
    private void Awake()
    {
       Destroy(GameObject.FindWithTag("GameMusic"));

    }
    /// <summary>
    /// Replaces any source assigned in the inspector with the one on this object; Start runs after
    /// Awake, so a call made before Start uses the inspector value.
    /// </summary>
    void Start()
    {
        audSource = GetComponent<AudioSource>();
    }

    public void PlayHurtNoise()
    {
        // Random.Range with integers excludes its upper bound, so this picks index 0, 1 or 2 and
        // the array needs at least three clips; the same rule sets how many clips each method
        // below needs.
        audSource.PlayOneShot(playerHurtSFX[Random.Range(0,3)]);
    }

    public void PlayBattleStartQuip() //for the sound at start of gameplay
    {
        // Picks only index 0 or 1, played at half volume scale.
        audSource.PlayOneShot(playerStartQuips[Random.Range(0,2)],.5f);
    }

    public void PlayRandomWarriorAttackQuip()
    {
       
        audSource.PlayOneShot(warriorAttackQuips[Random.Range(0,3)],.5f);
    }

    public void PlayRandomWarriorSkillQuip()
    {
        
        audSource.PlayOneShot(warriorSkillQuips[Random.Range(0,2)],.5f);
    }

    public void PlayWarriorWinQuip()
    {
        audSource.PlayOneShot(warriorWinQuip, .5f);
    }

    public void PlayRandomArcherAttackQuip()
    {
        
        audSource.PlayOneShot(archerAttackQuips[Random.Range(0,3)],.5f);
    }

    public void PlayRandomArcherSkillQuip()
    {
        // Quip and bowstring start in the same call, so they overlap, and the bowstring plays at
        // full volume.
        audSource.PlayOneShot(archerSkillQuips[Random.Range(0,2)],.5f);
        audSource.PlayOneShot(archerBowstringSFX);
    }

    public void PlayArcherWinQuip()
    {
        audSource.PlayOneShot(archerWinQuip, .5f);
    }

    public void PlayRandomMageSkillQuip()
    {
        audSource.PlayOneShot(mageSkillQuips[Random.Range(0,2)],.5f);
    }

    public void PlayMageWinQuip()
    {
        audSource.PlayOneShot(mageWinQuip, .5f);
    }

    public void PlayBossIntro()
    {
        audSource.PlayOneShot(bossStartQuip, .5f);
    }

}
