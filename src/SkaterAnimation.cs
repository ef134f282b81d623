/*
 * Wraps an Animator. The setters pass values to named parameters, and each trick coroutine raises
 * isDoingATrick for a fixed time while its animation runs. Skater starts these coroutines on this
 * component, and it polls IsDoingATrick both to block new tricks and to detect landings.
 */
using UnityEngine;
using System.Collections;

public class SkaterAnimation : MonoBehaviour {

    public Animator animator;

    /// <summary>
    /// A shared flag. If two coroutines overlap, each one clears it when it ends, even while the
    /// other is still running.
    /// </summary>
    public bool isDoingATrick;
    private SkaterInput input;

	// Use this for initialization
	void Start () {
        input = GetComponent<SkaterInput>();
	}
	
	// Update is called once per frame
	void Update () {	
	}

    public void SetHorizontalAnimation(float horizontal) {
        this.animator.SetFloat("Horizontal", horizontal);
    }

    public void SetVerticalAnimation(float vertical)
    {
        this.animator.SetFloat("Vertical", vertical);
    }

    public void SetDuckAnimation(float angle)
    {
        this.animator.SetFloat("DuckAngle", angle);
    }
     
    public void SetOllieDown()
    {
        this.animator.SetBool("OllieDown", true);
    }

    public void SetOllieDown(bool isDown)
    {
        this.animator.SetBool("OllieDown", isDown);
    }

    public void SetFall()
    {
        this.animator.SetTrigger("Fall");
    }

    public void SetFallReset()
    {
        this.animator.SetTrigger("FallReset");
    }


	/// <summary>
	/// Clears the OllieDown set when the button was pressed, then raises OllieUp for 0.7 seconds.
	/// </summary>
	public IEnumerator DoOllie () {
        this.isDoingATrick = true;
        this.animator.SetBool("OllieDown", false);
        this.animator.SetBool("OllieUp", true);
        
        yield return new WaitForSeconds (0.7f);
        this.animator.SetBool("OllieUp", false);
        this.isDoingATrick = false;
	}
	
	public IEnumerator DoNoHander () {
        this.isDoingATrick = true;
        this.animator.SetTrigger("NoHander");

		yield return new WaitForSeconds (0.7f);
        this.isDoingATrick = false;
	}

	public IEnumerator DoNoFooter () {
        this.isDoingATrick = true;
        this.animator.SetTrigger("NoFooter");
        
		yield return new WaitForSeconds (0.7f);
        this.isDoingATrick = false;
	}

	/// <summary>
	/// The two waits add up to 1.2 seconds with the flag raised.
	/// </summary>
	public IEnumerator DoKickFlip () {
        this.isDoingATrick = true;
		this.animator.SetTrigger("KickFlip");
		yield return new WaitForSeconds (0.2f);
		
		yield return new WaitForSeconds (1);
        this.isDoingATrick = false;
	}

	public IEnumerator DoPopShoveIt () {
        this.isDoingATrick = true;
		this.animator.SetTrigger("PopShoveIt");
		yield return new WaitForSeconds (0.2f);
		
		yield return new WaitForSeconds (1);
        this.isDoingATrick = false;
	}
	
	IEnumerator DoFall () {
        this.isDoingATrick = true;
        this.animator.SetTrigger("Fall");
	
	yield return new WaitForSeconds (3);
        this.isDoingATrick = false;
}

    public bool IsDoingATrick()
    {
        return this.isDoingATrick;
    }
}
