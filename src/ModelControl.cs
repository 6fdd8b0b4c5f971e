/*
 * Plays named animation clips and sound effects for one runner model, switches between animation
 * and a ragdoll body, and swaps the cloth texture. Player calls these methods each frame, and
 * every sound start is skipped while SoundOpen.isSoundOpen is false.
 */
using UnityEngine;

public class ModelControl : MonoBehaviour 
{
	
	public float drag= 2;
	public string runName;
	public string jumpName;
	public string slipeName;
	public string skateName;
	public string idleName;
	public  string deadName;
	public AudioSource hitWallSound;
	public AudioSource slideSound;
	public AudioSource fallSound;
	public AudioSource runSound;
	public AudioSource jumpSound;
	public GameObject  body;
	public GameObject  book;
    public Texture2D[] clothes;
    public Transform clothTrans;

    public Animation ani ;

	Rigidbody[] rigids;
	
	/// <summary>
	/// Every child Rigidbody gets the same drag once at startup; if none are found, the loop does
	/// nothing.
	/// </summary>
	void Awake(){
			
		rigids = GetComponentsInChildren<Rigidbody>();

		if(rigids!=null&&rigids.Length>0)
		{
			for(int i=0;i<rigids.Length;i++)
			{
                rigids[i].drag = drag;
			}
		}
	}
	public void playRun()
	{
		ani.Play(runName);
		// The run sound starts only when it is not already playing, so the per-frame calls from
		// Player do not restart the loop.
		if(!runSound.isPlaying&&SoundOpen.isSoundOpen)
		{
		runSound.Play();
		}
	}
    /// <summary>
    /// The book object is shown only while the idle clip plays.
    /// </summary>
    void Update()
    {
        if (book == null)
        {
            return;
        }
        if (!ani.IsPlaying(idleName))
        {
            book.active = false;
        }
        else
        {
            book.active = true;
        }
    }
	public void playJump()
	{
		ani.Play(jumpName);
		if(runSound.isPlaying&&SoundOpen.isSoundOpen)
		{
		    runSound.Stop();
		}
	}
	public void playSlide()
	{
		ani.Play(slipeName);
		if(runSound.isPlaying&&SoundOpen.isSoundOpen)
		{
		    runSound.Stop();
		}
		if(!slideSound.isPlaying&&SoundOpen.isSoundOpen)
		{
		    slideSound.Play();
		}
	}
	public void playSkate()
	{
		ani.Play(skateName);
	}
	public void playIdle()
	{
		ani.Play(idleName);
	}
    public void StopPlay()
    {
        ani.Stop();
    }
	public void HitWallSound()
	{
		if(hitWallSound.isPlaying)
			return;
		if(SoundOpen.isSoundOpen)
		{
		hitWallSound.Play();
		}
	}
	public void JumpSound()
	{
		if(SoundOpen.isSoundOpen)
		{
		    jumpSound.Play();
		}
	}
	public void FallSound()
	{
		if(!fallSound.isPlaying&&SoundOpen.isSoundOpen)
		{
		fallSound.Play();
		}
	}
	/// <summary>
	/// Stops animation and activates the body hierarchy; DisableRagdoll reverses this and returns
	/// to the idle clip.
	/// </summary>
	public void EnableRagdoll()
	{
    	ani.Stop();
		body.SetActiveRecursively(true);
	}
	public void DisableRagdoll()
	{
        playIdle();
		body.SetActiveRecursively(false);
	}

	public void playDeath()
	{
		if(deadName==null)
        {
            Debug.Log("dead return");
			return;
        }
		ani.Play(deadName);
	}
    /// <summary>
    /// Player's Armor setter passes Mathf.Min(armor, 1), so armor of 1 or more selects clothes[1]
    /// and armor 0 selects clothes[0].
    /// </summary>
    public void ChangeClothes(int index)
    {
        clothTrans.renderer.sharedMaterial.SetTexture("_MainTex", clothes[index]);
    }
}
