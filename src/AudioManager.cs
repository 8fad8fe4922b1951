/*
 * Plays the game's music and sound effects through a set of AudioSources, and each Play method
 * loads its clip onto its source only while effects are on. Start publishes the static instance
 * and reads the saved effects and music flags from SaveManager. ChangeAudioState and
 * ChangeMusicState flip those flags, stop the sources involved and save. The explosion, second
 * explosion and punker clips all share ExplodePlayer.
 */
using System;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource musicPlayer;
    public AudioSource buttonPlayer;
    public AudioSource ScorePlayer;
    public AudioSource FailPlayer;
    public AudioSource SpringPlayer;
    public AudioSource QuietSpringPlayer;
    public AudioSource CrouchingPlayer;
    public AudioSource GameMusicPlayer;
    public AudioSource ExplodePlayer;
    public AudioSource PurchasePlayer;
    public AudioSource LaserPlayer;

    public AudioClip menuClickClip;
    public AudioClip successJump;
    public AudioClip[] fail;
    public AudioClip[] spring;
    public AudioClip[] crouching;
    public AudioClip explode;
    public AudioClip explode2;
    public AudioClip purchase;
    public AudioClip punker;
    public AudioClip laser;

    float timer;
    float timer2;

    public bool audioEnabled;
    public bool musicEnabled;

    /// <summary>
    /// Assigned in Start, so Instance returns null until this component's Start has run, and a
    /// later AudioManager's Start replaces it.
    /// </summary>
    static AudioManager instance;

    public static AudioManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Holds the index of the clip last drawn from each array, starting at 0. Each Play method
    /// checks the stored element first and then draws a new index.
    /// </summary>
    int springChoice = 0;
    int failChoice = 0;
    int crouchChoice = 0;

    void Start()
    {
        instance = this;

        // Only a saved 1 turns effects on; 0 or any other value leaves them off.
        if (SaveManager.audioEnabled == 1)
        {
            audioEnabled = true;
        }
        else
        {
            audioEnabled = false;
        }

        if (SaveManager.musicEnabled == 1)
        {
            musicEnabled = true;
            // Only the menu music starts here; GameMusicPlayer starts with each round, and
            // ChangeMusicState starts it again only while a round is on.
            if (musicPlayer)
                musicPlayer.Play();
        }
        else
        {
            musicEnabled = false;
        }
       
    }

    public void ChangeAudioState()
    {
        // Turning effects off stops every effect source but leaves both music sources playing.
        // Turning them back on starts nothing; the next Play call is heard.
        if(audioEnabled == true)
        {
            //Disables audio
            audioEnabled = false;
            SaveManager.audioEnabled = 0;
            if(buttonPlayer)
                buttonPlayer.Stop();
            if(ScorePlayer)
                ScorePlayer.Stop();
            if(FailPlayer)
                FailPlayer.Stop();
            if(SpringPlayer)
                SpringPlayer.Stop();
            if (QuietSpringPlayer)
                QuietSpringPlayer.Stop();
            if(CrouchingPlayer)
                CrouchingPlayer.Stop();
            if(ExplodePlayer)
                ExplodePlayer.Stop();
            if(PurchasePlayer)
                PurchasePlayer.Stop();
            if(LaserPlayer)
                LaserPlayer.Stop();
        }
        else
        {
            audioEnabled = true;
            SaveManager.audioEnabled = 1;
        }
        // Runs after either branch, so the new flag is written out whichever way it flipped.
        SaveManager.SaveData();
    }

    public void ChangeMusicState()
    {
        if(musicEnabled == true)
        {
            musicEnabled = false;
            SaveManager.musicEnabled = 0;
            if(musicPlayer)
                musicPlayer.Stop();
            if(GameMusicPlayer)
                GameMusicPlayer.Stop();
        }
        else
        {
            musicEnabled = true;
            SaveManager.musicEnabled = 1;
            if(musicPlayer)
                musicPlayer.Play();
            // Without the gameOn check, switching music back on from a menu would also start the
            // round music.
            if(GameMusicPlayer && Gameplay.gameOn)
                GameMusicPlayer.Play();
        }
        SaveManager.SaveData();
    }

	public void PlayMenuClick()
	{
        if (menuClickClip && audioEnabled)
        {
            buttonPlayer.clip = menuClickClip;
            buttonPlayer.Play();
        }
	}

	public void PlayFail()
	{
        // The null check tests the element picked on the previous call (index 0 on the first
        // call), not the one about to be drawn.
        if (fail[failChoice] && audioEnabled)
        {
            // Random.Range with int arguments excludes the upper bound, so this yields 0 or 1 and
            // only the first two clips are ever picked.
            failChoice = UnityEngine.Random.Range(0, 2);
            FailPlayer.clip = fail[failChoice];
            FailPlayer.Play();
        }
	}

	public void PlaySpring()
	{
		// This shares springChoice with PlayQuietSpring, so either method's draw decides which
		// element the other checks first.
		if (spring[springChoice] && audioEnabled)
		{
			springChoice = UnityEngine.Random.Range(0, 2);
			SpringPlayer.clip = spring[springChoice];
			SpringPlayer.Play();
		}
	}

    public void PlayQuietSpring()
    {
        if (spring[springChoice] && audioEnabled)
        {
            springChoice = UnityEngine.Random.Range(0, 2);
            QuietSpringPlayer.clip = spring[springChoice];
            QuietSpringPlayer.Play();
        }
    }

    public void StopCrouch()
    {
        // Runs whatever audioEnabled is, so a crouch sound can be cut even after effects were
        // turned off.
        CrouchingPlayer.Stop();
    }
	public void PlayCrouch()
	{
        if (crouching[crouchChoice] && audioEnabled)
        {
            crouchChoice = UnityEngine.Random.Range(0, 2);
            CrouchingPlayer.clip = crouching[crouchChoice];
            CrouchingPlayer.Play();
        }
	}

	public void PlayPoint()
	{
        if (successJump && audioEnabled)
        {
            ScorePlayer.clip = successJump;
            ScorePlayer.Play();
        }
	}

	public void PlayPurchase()
	{
		if (purchase && audioEnabled)
		{
			PurchasePlayer.clip = purchase;
			PurchasePlayer.Play();
		}
	}

	public void PlayLaser()
	{
        if (laser && audioEnabled)
        {
            LaserPlayer.clip = laser;
            LaserPlayer.Play();
        }
	}

    public void PlayExplode()
    {
        // ExplodePlayer is also used by PlayExplode2 and PlayPunker, so starting any of the three
        // replaces whichever clip is playing.
        if (explode && audioEnabled)
        {
            ExplodePlayer.clip = explode;
            ExplodePlayer.Play();
        }
    }

    public void PlayExplode2()
    {
        if (explode2 && audioEnabled)
        {
            ExplodePlayer.clip = explode2;
            ExplodePlayer.Play();
        }
    }

    /// <summary>
    /// StopExplode and StopPunker stop the same source, so either one silences whichever of the
    /// three clips is playing.
    /// </summary>
    public void StopExplode()
    {
        ExplodePlayer.Stop();
    }

    public void PlayPunker()
    {
        if (punker && audioEnabled)
        {
            ExplodePlayer.clip = punker;
            ExplodePlayer.Play();
        }
    }

    public void StopPunker()
    {
        ExplodePlayer.Stop();
    }

    public void Update()
    {

        // Each timer grows by frame time and stops once it passes 1. At 60 fps that takes 61
        // frames, ending just above 1.
        if (timer <= 1)
            timer += Time.deltaTime;
        if (timer2 <= 1)
            timer2 += Time.deltaTime;
    }
}
