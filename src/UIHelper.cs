/*
 * Each frame, copies Skater's tricksString and score into two Text elements. Skater must be on the
 * same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHelper : MonoBehaviour
{
    public Text info;
    public Text score;
	public Button resetPlayerButton;		// The button to reset player

	private Skater skater;

    void Awake()
    {
        skater = GetComponent<Skater>();
    }

    private void Update()
    {

        info.text = skater.tricksString;
        score.text = "Score : " + skater.score;
    }
}
