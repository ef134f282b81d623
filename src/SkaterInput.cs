/*
 * Samples CrossPlatformInputManager each frame into public fields that Skater reads. The axes are
 * floats; the ButtonDown and ButtonUp fields are true only on the frame of the press or release;
 * the GetButton fields stay true while the button is held.
 */
using UnityEngine;

public class SkaterInput : MonoBehaviour {

    public float horizontalInput;
    public float verticalInput;
    public bool ollieButtonDown;
    public bool ollieButtonUp;
    public bool kickFlipButtonDown;
    public bool popShoveItButtonDown;
    public bool noHander;
    public bool noFooter;
    public bool deckSpin;
    public bool barSpin;

    void Update()
    {
        horizontalInput = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        verticalInput = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");

        ollieButtonDown = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Ollie");
        ollieButtonUp = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Ollie");
        kickFlipButtonDown = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("KickFlip");
        popShoveItButtonDown = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("PopShoveIt");
        noHander = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("NoHander");
        noFooter = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("NoFooter");
        deckSpin = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("DeckSpin");
        barSpin = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("BarSpin");
    }

    /// <summary>
    /// Skater uses this to treat a press after a trick has ended as a fall. ollieButtonDown is only
    /// a single-frame edge, but the other four count on every held frame, and the kick flip and pop
    /// shove-it buttons are not included.
    /// </summary>
    public bool IsButtonPressed()
    {
        return ollieButtonDown || noHander || noFooter || deckSpin || barSpin;
    }
}
