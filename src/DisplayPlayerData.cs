/*
 * Each frame, if the object's name contains Money, shows the stored money in its Text, for example
 * 1500000 as $1,500,000.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayPlayerData : MonoBehaviour
{
    public enum DataDisplayType
    {
        money
    }

    void Start()
    {

    }

    void Update()
    {
        if (gameObject.name.Contains("Money"))
        {
            GetComponent<Text>().text = "Total Cash : $" + ConfigurationDirector.Player.Money.ToString("N0");
        }
    }
}
