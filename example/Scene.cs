/*
 * Builds the whole game scene in code, then starts it. Load clears the engine and points the prefs
 * at the given file, and Build creates every object and sets every field the scripts read. Only
 * then does Engine.Play wake the active objects, so Awake and OnEnable see a complete scene. Obj
 * and Add make named objects under a parent with a chosen activity, while Level and Plots lay out
 * ten levels whose content depends on the index modulo 5 and on whether it is 5 or more.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the game's scene in code, as the editor would have saved it (objects,
/// components, inspector fields), and plays it. Clips and sprites are blank placeholders.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Five texts, doubled in Build so that every dialog index of the ten levels reaches one: level
    /// index 7 gets messages[2].
    /// </summary>
    static readonly string[] messages =
    {
        "Plough the field: walk over every patch.",
        "Plant the seeds: walk over every plot.",
        "Pick the plants: walk to each picking point.",
        "Spray the crop: walk to each target.",
        "Finish the farm work.",
    };

    public static void Load(string prefsPath)
    {
        Engine.Reset(prefsPath);
        Build();
        Engine.Play();
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static void Build()
    {
        var mainCamera = Add<Camera>("Main Camera");
        mainCamera.gameObject.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0, 10, -10);
        var hudCamera = Add<Camera>("HUDCamera").gameObject;

        Add<AdsManager>("AdsManager");
        var mediation = Add<NativeMediation>("NativeMediation");
        mediation.appId = "test-app-id";
        mediation.interstitialAdUnitId = "test-interstitial-unit";
        mediation.rewardedAdUnitId = "test-rewarded-unit";
        mediation.testDeviceId = "test-device";
        mediation.chartboostAppId = "test-chartboost-app";
        mediation.chartboostAppSignature = "test-chartboost-signature";

        var sounds = Add<SoundsManager>("SoundsManager");
        sounds.GetComponent<AudioSource>().clip = new AudioClip { name = "Music" };
        // Three pooled sources, Sound1 to Sound3; the tests show that a fourth sound at the same
        // moment is dropped while all three are busy.
        sounds.ASPool = Enumerable.Range(1, 3).Select(i => Add<AudioSource>("Sound" + i, sounds.gameObject)).ToArray();
        // A clip's length sets how long PlayOneShot keeps a pooled source busy: a Tap frees its
        // source after 0.2 s, a Success after 1.5 s.
        sounds.soundClips = new[]
        {
            new SoundsManager.SoundClip { type = SOUNDCLIP.UITAP, clip = new AudioClip { name = "Tap", length = 0.2f } },
            new SoundsManager.SoundClip { type = SOUNDCLIP.SUCCESS, clip = new AudioClip { name = "Success", length = 1.5f } },
        };

        // The prefab sits under an inactive holder, as an asset outside the scene would.
        var plant = Add<WeedPlant>("Plant", Obj("Prefabs", null, false));
        // The prefab's picking point starts inactive, unlike the point that a repeated Level3
        // places directly in the scene.
        plant.pickingPoint = PickingPoint("PickingPoint", plant.gameObject, false);

        var game = Add<GameManager>("GameManager");
        game.HUDCamera = hudCamera;
        game.levels = Enumerable.Range(0, 10).Select(i => Level(i, plant)).ToArray();

        var ui = Add<UIManager>("UIManager");
        var title = Add<TitleUI>("TitleUI", ui.gameObject);
        title.settingsPopup = Add<SettingsUI>("SettingsPopup", title.gameObject, false).gameObject;

        var selection = Add<SelectionUI>("SelectionUI", ui.gameObject, false);
        var starOn = new Sprite { name = "StarOn" };
        var starOff = new Sprite { name = "StarOff" };
        for (int i = 1; i <= 10; i++)
        {
            // LevelButtonN gets levelIndex N, while its level sits at game.levels[N - 1].
            var button = Add<UILevel>("LevelButton" + i, selection.gameObject);
            button.gameObject.AddComponent<Animator>();
            button.levelIndex = i;
            button.star1 = Add<Image>("Star1", button.gameObject);
            button.star2 = Add<Image>("Star2", button.gameObject);
            button.star3 = Add<Image>("Star3", button.gameObject);
            // The cover is built active on every button; the tests see it hidden on unlocked
            // buttons, so which of cover and stars shows is settled at run time.
            button.lockedCover = Obj("Locked", button.gameObject);
            button.starEnabled = starOn;
            button.starDisabled = starOff;
        }

        var gameplay = Add<GamePlayUI>("GameplayUI", ui.gameObject, false);
        gameplay.progress = Add<Text>("Progress", gameplay.gameObject);
        gameplay.gameplayActionsPanel = Obj("ActionsPanel", gameplay.gameObject);
        // The dialog is a child of GameplayUI, so it can only be active while that panel is.
        var dialog = Add<DialogController>("Dialog", gameplay.gameObject, false);
        dialog.message = Add<Text>("Message", dialog.gameObject);
        dialog.messages = messages.Concat(messages).ToArray();

        ui.titleUI = title.gameObject;
        ui.selectionUI = selection.gameObject;
        ui.gameplayUI = gameplay.gameObject;
        ui.levelCompleteUI = Add<LevelCompleteUI>("LevelCompleteUI", ui.gameObject, false).gameObject;
        ui.dialogController = dialog;
        ui.gamePlayUIHandler = gameplay;
    }

    /// <summary>
    /// Level objects 0-4 hold Level1-Level5 and 5-9 hold them again, with what each script counts
    /// to 100% at its step there.
    /// </summary>
    static GameObject Level(int index, WeedPlant plant)
    {
        // Each level root starts inactive, so only a level made active later wakes its scripts and
        // its farmer.
        var level = Obj("Level" + (index + 1), null, false);
        var farmer = Obj("Farmer", level);
        // The tag and the collider are what the touch command looks for and sends as the trigger's
        // collider.
        farmer.tag = "Player";
        farmer.AddComponent<BoxCollider>();
        var controller = farmer.AddComponent<FarmerController>();
        controller.farmerAnimator = farmer.AddComponent<FarmerAnimator>();
        controller.weedPlantPrefab = plant;
        // Indexes 5 to 9 repeat the five scripts with doubled work where it is counted, such as
        // 200 patches instead of 100.
        bool repeat = index >= 5;
        switch (index % 5)
        {
            case 0:
                level.AddComponent<Level1>().farmer = farmer;
                // With 100 patches the tests see two touched patches give 2%, and with 200 three
                // give 1%, so each patch is worth half as much on the repeat.
                for (int n = 1; n <= (repeat ? 200 : 100); n++)
                {
                    Obj("Patch" + n, level).AddComponent<PloughPatch>().gameObject.AddComponent<Renderer>();
                }
                break;
            case 1:
                level.AddComponent<Level2>().farmer = farmer;
                // The first pass leaves the plots empty for the farmer to fill; the repeat places
                // a plant in each at build time.
                Plots(level, repeat ? 200 : 100, repeat ? plant : null);
                break;
            case 2:
                level.AddComponent<Level3>().farmer = farmer;
                Plots(level, 20, repeat ? plant : null);
                if (repeat)
                {
                    // 19 plants' points at 5% reach 95%: the scene carries one point of its own.
                    PickingPoint("PickingPoint", level, true);
                }
                break;
            case 3:
                level.AddComponent<Level4>().farmer = farmer;
                Plots(level, 20, plant);
                for (int n = 1; n <= 20; n++)
                {
                    var target = Add<SprayAction>("Target" + n, level);
                    target.gameObject.AddComponent<BoxCollider>();
                    var spin = target.gameObject.AddComponent<Rotator>();
                    // At 90 with direction 1 about y, the test sees a target turn 90 degrees about
                    // y in one second.
                    spin.speed = 90;
                    spin.direction = 1;
                    spin.y = true;
                }
                break;
            default:
                // Level5 and Level10 have only the farmer; their progress comes from calls to
                // OnUpdateProgress, 5% each in the tests.
                level.AddComponent<Level5>().farmer = farmer;
                break;
        }
        return level;
    }

    /// <summary>Plots whose plants the farmer creates, or with plants placed in the scene where plant is given.</summary>
    static void Plots(GameObject level, int count, WeedPlant plant)
    {
        for (int n = 1; n <= count; n++)
        {
            var plot = Add<PlanterPatch>("Plot" + n, level);
            plot.gameObject.AddComponent<BoxCollider>();
            Obj("PlantPoint", plot.gameObject);
            if (plant != null)
            {
                // The clone is placed at the plot's position and then moved under the plot, so
                // that the path PlotN/Plant(Clone) finds it.
                plot.plant = Object.Instantiate(plant, plot.transform.position, Quaternion.identity);
                plot.plant.transform.parent = plot.transform;
            }
        }
    }

    static GameObject PickingPoint(string name, GameObject parent, bool active)
    {
        var point = Obj(name, parent, active);
        point.AddComponent<BoxCollider>();
        point.AddComponent<PickingAction>();
        point.AddComponent<LookAtCamera>();
        return point;
    }
}
