using UnityEngine;


/// <summary>
/// This removes prefab Game Object if player has already bought
/// </summary>
public class RemoveIfBought : MonoBehaviour {

    /// <summary>
    /// When set, the object is destroyed in the unbought version instead, and kept in the bought
    /// one.
    /// </summary>
    public bool removeIfNotBought;


    void Awake()
    {
        // When bought, the object is destroyed unless it is marked removeIfNotBought.
        if (XPSettings.isBoughtVersion && !removeIfNotBought)
        {
            Destroy(this.gameObject);
        }


        //If the version is not bought, and this is removeIfNotBought
        if( removeIfNotBought && !XPSettings.isBoughtVersion)
        {
            Destroy(this.gameObject);
        }
    }
}
