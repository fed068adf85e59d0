/*
 * Central sound player kept as a single instance across scene loads. Gameplay and UI code reach it
 * through Instance, and each Play method fires a one-shot clip on the AudioSource set aside for
 * that kind of sound. SetMusicState mutes or unmutes all ten listed sources together.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    //AudioObjects
    public AudioClip[] gunSounds;
    public AudioClip meeled1Sound;
    public AudioClip[] playerDieSound;
    public AudioClip[] zombieAttackSound;
    public AudioClip zombieRaiseSound;
    public AudioClip zombieDieSound;
    public AudioClip bombExplosion;
    public AudioClip coinAddSound;
    public AudioClip outOfBullet;
    public AudioClip click;


    //AudioSource
    public AudioSource characterAttack;
    public AudioSource playerGetHurt;
    public AudioSource zombieDead;
    public AudioSource zombieAttack;
    public AudioSource zombieRaise;
    public AudioSource coinAdd;
    public AudioSource explosion;
    public AudioSource uiClick;
    public AudioSource mainmusic;
    public AudioSource hellicopters;
    public GameObject hellicopter;

    //Instance
    private static AudioManager instance;
    /// <summary>
    /// Null until the first AudioManager has run Awake, so anything that calls it before then gets
    /// null.
    /// </summary>
    public static AudioManager Instance
    {
        get
        {
            return instance;
        }
    }
    private void Awake()
    {
        //Create singleton
        if(instance == null){
            instance = this;
            DontDestroyOnLoad(gameObject);
        }else{
            DestroyImmediate(gameObject);
            return;
        }
    }
    //Methods
    public void PlayGunSound(int _index)
    {
        // _index must be a valid index into gunSounds. The clip plays at 0.7 volume on the attack
        // source, which the melee and empty-gun sounds also use.
        characterAttack.PlayOneShot(gunSounds[_index],0.7f);
    }
    public void BasketStick()
    {
        characterAttack.PlayOneShot(meeled1Sound, 1);
    }
    public void PlayAudioZombieRise()
    {
        zombieRaise.PlayOneShot(zombieRaiseSound, 0.5f);
    }
    public void PlayZombieAttack()
    {
        // The int overload of Random.Range excludes its upper bound, so only entries 0 and 1 of
        // zombieAttackSound are ever picked.
        int _ran = UnityEngine.Random.Range(0, 2);
        zombieAttack.PlayOneShot(zombieAttackSound[_ran],1);
    }
    public void PlayZombieDie()
    {
        zombieDead.PlayOneShot(zombieDieSound, 1);
    }
    public void PlayExplosionBomb()
    {
        explosion.PlayOneShot(bombExplosion, 1);
    }
    public void PlayPlayerDie(int _index)
    {
        playerGetHurt.PlayOneShot(playerDieSound[_index],1);
    }
    public void AddCoin()
    {
        coinAdd.PlayOneShot(coinAddSound, 1);
    }
    public void OutOfAmmo()
    {
        characterAttack.PlayOneShot(outOfBullet,1);
    }
    public void PlayClick()
    {
        uiClick.PlayOneShot(click, 1);
    }
    public void SetMusicState(bool _state)
    {
        // True unmutes and false mutes; the music and helicopter sources follow the same flag as
        // the effects.
        characterAttack.mute = !_state;
        playerGetHurt.mute = !_state;
        zombieDead.mute = !_state;
        zombieAttack.mute = !_state;
        zombieRaise.mute = !_state;
        coinAdd.mute = !_state;
        explosion.mute = !_state;
        uiClick.mute = !_state;
        mainmusic.mute = !_state;
        hellicopters.mute = !_state;
    }
}
