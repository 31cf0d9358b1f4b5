/*
 * Holds the scene's audio clips and plays them through the object's AudioSource. BGM methods only
 * assign a clip, and Play must follow to start it. Sound effects are one-shots, and two coroutines
 * fade the volume one step per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 坪倖翠シ卅糞
public class ControllerSound : MonoBehaviour 
{
	// 垪瞳
	private AudioSource bgmSource;		// BGM仟スナ鰓委
	private AudioSource audioSource;	// SE仟スナ鰓委

	// 宙矢
	public AudioClip title;				// Title BGM
	public AudioClip game;				// GAME BGM
	public AudioClip ending;			// Ending BGM

	public AudioClip systemtap;			
	public AudioClip countdown;			
	public AudioClip go;				

	public AudioClip item;				
	public AudioClip crow;				
	public AudioClip cloud;				
	public AudioClip shield;				

	public AudioClip goalgate;			
	public AudioClip result;			// Result SE

	void Awake()
	{
		// スナ鰓委幹秀
		bgmSource = GetComponent<AudioSource>();
		// Both fields get the first AudioSource on the object, so BGM, one-shots and the volume
		// fades share one source.
		audioSource = GetComponent<AudioSource>();
	}

	// 隈BGM⇧被謄夲
	//////////<<BGM><<BGM>//////////
	public void Title()
	{
		bgmSource.clip = title;
	}
	public void Game()
	{
		bgmSource.clip = game;
	}
	public void Ending()
	{
		bgmSource.clip = ending;
	}

	// BGM圻李仔嶄隔嬬倡
	public void Play()
	{
		// Sets looping and restarts whatever clip was last assigned.
		audioSource.loop = true;
		audioSource.Play ();
	}
	//////////<</BGM>><</BGM>//////////

	// 隈SE⇧蒙乂苧何
	//////////<<SE>><<SE>>///////////
	// 育SE
	public void Stop()
	{
		audioSource.loop = true;
		audioSource.Stop ();
	}

	public void Tap()
	{
		// PlayOneShot layers the clip over current playback without replacing the assigned clip.
		audioSource.PlayOneShot (systemtap);
	}

	public void Count()
	{
		audioSource.PlayOneShot (countdown);
	}

	public void Go()
	{
		audioSource.PlayOneShot (go);
	}

	public void Item()
	{
		audioSource.PlayOneShot (item);
	}

	public void Crow()
	{
		audioSource.PlayOneShot (crow);
	}

	public void Cloud()
	{
		audioSource.PlayOneShot (cloud);
	}

	public void Shield()
	{
		audioSource.PlayOneShot (shield);
	}

	public void Gate()
	{
		audioSource.PlayOneShot (goalgate);
	}

	public void Result()
	{
		audioSource.PlayOneShot (result);
	}
	//////////<</SE>><</SE>>///////////

	//////////<<尉喘><<尉喘>>///////////
	// BGM秦惚
	public IEnumerator BgmFeadOut(int volume)
	{
		// With 30, the volume steps 30/30, 29/30 … 1/30 over 30 frames, then ends at 0. A value of
		// 0 or less skips the loop.
		for (int vol = volume; vol > 0; vol--) 
		{
			audioSource.volume = (float)vol / volume;
			yield return null;
		}

		audioSource.volume = 0;
	}
	// BGM及秦惚
	public IEnumerator BgmFeadIn(int volume)
	{
		// Steps 0, 1/n … (n−1)/n, then snaps to 1.
		for (int vol = 0; vol < volume; vol++) 
		{
			audioSource.volume =(float)vol / volume;
			yield return null;
		}

		audioSource.volume = 1;
	}
	//////////<</尉喘>><</尉喘>>///////////
}
