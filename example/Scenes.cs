/*
 * Builds each scene in code: Register maps scene names to builder methods for Engine.LoadLevel,
 * and each builder makes objects through Make, adds components, sets their fields and ends with
 * Activate. Make leaves every object inactive and queues the ones meant to start active in
 * toActivate. Activate turns those on in creation order and empties the list, so each builder must
 * end with Activate before another scene is built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code with the components set as the editor's scenes would set them. Each
/// object is built inactive and activated once the whole scene stands, as a loaded scene is.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Objects made since the last Activate that should end up active.
    /// </summary>
    static readonly List<GameObject> toActivate = new List<GameObject>();

    public static void Register()
    {
        Engine.sceneBuilders["MenuChooseCourse"] = MenuChooseCourse;
        Engine.sceneBuilders["Loader"] = Loader;
        Engine.sceneBuilders["ThePark"] = ThePark;
    }

    /// <summary>
    /// Objects made with active set to false stay off after Activate, as DirtBike does in the menu
    /// and both bikes do in ThePark.
    /// </summary>
    static GameObject Make(string name, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // The object is turned off before any component is added, so the fields set after
        // AddComponent are in place when it becomes active.
        gameObject.SetActive(false);
        if (active)
            toActivate.Add(gameObject);
        return gameObject;
    }

    static void Activate(string scene)
    {
        Console.WriteLine("== scene " + scene + " ==");
        toActivate.ForEach(o => o.SetActive(true));
        toActivate.Clear();
    }

    static void MenuChooseCourse()
    {
        GameObject ads = Make("Ads");
        ads.AddComponent<XPBannerAds>();
        ads.AddComponent<XPTimeNagging>();
        GameObject money = Make("MoneyText");
        money.AddComponent<Text>();
        money.AddComponent<DisplayPlayerData>();

        VehicleStats street = Make("StreetBike").AddComponent<VehicleStats>();
        street.isAlreadyUnlocked = true;
        VehicleStats dirt = Make("DirtBike", false).AddComponent<VehicleStats>();
        dirt.cost = 5000;
        dirt.engineTorque = 3000;
        dirt.maximumSpeed = 180;

        GameObject city = Make("TheCity");
        city.AddComponent<RemoveNotUnlocked>();
        city.AddComponent<LevelStats>().firstPrize = 2000000;
        Make("ThePark").AddComponent<LevelStats>().isAlreadyUnlocked = true;

        Make("UpgradeButton").AddComponent<RemoveIfBought>();
        Make("PaidExtras").AddComponent<RemoveIfBought>().removeIfNotBought = true;
        Make("MenuButton").AddComponent<AdsMenu>();
        Activate("MenuChooseCourse");
    }

    static void Loader()
    {
        Make("Loader").AddComponent<LoadingCountDown>();
        Activate("Loader");
    }

    static BoxCollider Box(string name, Vector3 position, Vector3 size)
    {
        BoxCollider box = Make(name).AddComponent<BoxCollider>();
        box.transform.position = position;
        box.size = size;
        return box;
    }

    /// <summary>
    /// The child also goes through Make, so it is queued and activated with the rest of the scene.
    /// </summary>
    static Transform Child(string name, Transform parent)
    {
        Transform child = Make(name).transform;
        child.parent = parent;
        return child;
    }

    static void ThePark()
    {
        Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400));
        // A 45 degree ramp whose foot is 40 units ahead of the rider.
        BoxCollider ramp = Box("Ramp", new Vector3(0, 0, 40), new Vector3(10, 1, 20));
        // A rotation of -45 degrees about x turns the box's forward end upwards: (0, 0, 1) becomes
        // about (0, 0.71, 0.71).
        ramp.transform.rotation = Quaternion.Euler(-45, 0, 0);
        ramp.gameObject.layer = 8;
        Box("Obstacle", new Vector3(0, 0.5f, 10), new Vector3(4, 1, 1)).isTrigger = true;

        GameObject rider = Make("Rider");
        rider.AddComponent<CharacterController>();
        rider.AddComponent<SkaterInput>();
        SkaterAnimation animation = rider.AddComponent<SkaterAnimation>();
        animation.animator = rider.AddComponent<Animator>();
        Skater skater = rider.AddComponent<Skater>();
        skater.playerRotationSpeed = 120;
        skater.skater = Child("Body", rider.transform);
        skater.barToSpin = Child("Bar", skater.skater);
        skater.deckToSpin = Child("Deck", skater.skater);
        // Trick fields left out keep their defaults, so the half pipe scores 0 points and only the
        // spin has a rotation.
        skater.ollieTrick = new Trick { trickText = "Ollie", points = 100 };
        skater.halfPipeTrick = new Trick { trickText = "Half pipe!", dotAngle = 0.3f };
        skater.oneEightyTrick = new Trick { trickText = "Spin", points = 200, rotation = new Vector3(0, 0, 180), dotAngle = 0.5f };
        skater.noHander = new Trick { trickText = "No hander", points = 150 };
        skater.noFooter = new Trick { trickText = "No footer", points = 150 };
        UIHelper hud = rider.AddComponent<UIHelper>();
        // The two Text objects are separate scene objects, not children of Rider, and the start
        // prints them under the names TrickText and ScoreText when their text changes.
        hud.info = Make("TrickText").AddComponent<Text>();
        hud.score = Make("ScoreText").AddComponent<Text>();
        rider.AddComponent<ManFall>();
        rider.AddComponent<RayCastAnim>();

        // The bike objects are made inactive and handed to LoadNewBike as an array, while the
        // three props are made active.
        Make("Bikes").AddComponent<LoadNewBike>().bikes = new[] { Make("StreetBike", false), Make("DirtBike", false) };
        Make("Props").AddComponent<RandomProp>().props = new[] { Make("Cone"), Make("Bench"), Make("Bin") };
        Make("Leaderboard").AddComponent<XPPostAch>().leaderBoardName = "ThePark";
        Make("MenuButton").AddComponent<AdsMenu>();
        Activate("ThePark");
    }
}
