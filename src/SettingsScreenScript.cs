/*
 * Runs the settings menu: it seeds PlayerPrefs with defaults on first launch, copies the stored
 * values into the menu's sliders, toggles, cameras and audio, and writes each change back as the
 * player edits it. Awake fills in defaults and repairs missing keys before Start runs. Start looks
 * up the UI objects by name, mirrors each stored integer into a bool field and a control, and
 * applies the volume, metaball and animation effects. Most Toggle methods flip their bool field
 * and store 1 or 0, so field and key must stay in step. Resolution, frame-rate and volume handlers
 * turn slider or dropdown values into Screen, Application and AudioListener settings.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityScript.Lang;

/// <summary>
/// Start overwrites most of these references with GameObject.Find lookups. musicVolumeSelector is
/// not looked up, so it must already hold a serialized reference before Start and the mute handlers
/// use it.
/// </summary>
[System.Serializable]
public class SettingsScreenScript : MonoBehaviour
{
    public GameObject menuMusic;
    public Dropdown resolutionDropdown;
    public Slider monitorSelector;
    public Slider targetFPSSelector;
    public Slider lightDetailSelector;
    public Slider mainVolumeSelector;
    public Slider musicVolumeSelector;
    public Text monitorDisplay;
    public Text targetFPSDisplay;
    public Text lightDetailDisplay;
    public Text mainVolumeDisplay;
    public Text musicVolumeDisplay;
    public bool overrideScreenSettings;
    /// <summary>
    /// False until the end of Start; ToggleFullscreen ignores every call made before then.
    /// </summary>
    public bool allowFullscreenSwitch;
    /// <summary>
    /// Each bool mirrors a stored 0/1 key, for example fog with FogSetting. The flip-style Toggle
    /// methods branch on these fields rather than on the UI, so each field must match its key.
    /// </summary>
    public bool fullScreen;
    public bool vsync;
    public bool fog;
    public bool lavaFog;
    public bool bloom;
    public bool companionVignette;
    public bool companionBloom;
    public bool companionSunShafts;
    public bool muteAll;
    public bool menuAnimations;
    public bool metaballs;
    public bool magnets;
    public GameObject metaballCamera;
    /// <summary>
    /// Main Camera's cullingMask as read in Start, before the UseMetaballs branch can change it. It
    /// is restored whenever metaballs are turned on.
    /// </summary>
    public int metaballCullingMask;
    public MusicControl music;

    public virtual void Awake()
    {
        // GetInt returns 0 for a missing key, so this block runs on first launch. It writes every
        // default once, then sets SettingsSet to 1 and saves.
        if (PlayerPrefs.GetInt("SettingsSet") == 0)
        {
            PlayerPrefs.SetInt("FogSetting", 1);
            PlayerPrefs.SetInt("LavaFogSetting", 1);
            PlayerPrefs.SetInt("BloomSetting", 1);
            PlayerPrefs.SetInt("CompanionVignetteSetting", 1);
            PlayerPrefs.SetInt("CompanionBloomSetting", 1);
            PlayerPrefs.SetInt("CompanionSunShaftSetting", 1);
            PlayerPrefs.SetInt("LightDetailSetting", 4);
            PlayerPrefs.SetInt("MuteSetting", 0);
            PlayerPrefs.SetInt("MainVolumeSetting", 100);
            PlayerPrefs.SetInt("MenuAnimationsSetting", 1);
            // Screen, resolution, frame-rate and vsync keys are seeded only off mobile; Start also
            // reads them only off mobile.
            if (!Application.isMobilePlatform)
            {
                PlayerPrefs.SetInt("43Support", 0);
                // Start reads this key to set fullScreen and the Fullscreen Toggle, and 0 means
                // windowed.
                PlayerPrefs.SetInt("Screenmanager Is Fullscreen mode", 0);
                PlayerPrefs.SetInt("ResolutionSetting", 0);
                // 61 is the slider value that UpdateFPSSettings and UpdateTargetFPSDisplay treat
                // as no cap ("Max", targetFrameRate -1).
                PlayerPrefs.SetInt("TargetFPSSetting", 61);
                PlayerPrefs.SetInt("VsyncSetting", 0);
            }
            PlayerPrefs.SetInt("UseMetaballs", 1);
            PlayerPrefs.SetInt("UseMagnets", 1);
            PlayerPrefs.SetInt("MusicVolumeSetting", 100);
            PlayerPrefs.SetInt("LavaFogSetting", 1);
            PlayerPrefs.SetInt("SettingsSet", 1);
            PlayerPrefs.Save();
        }
        // These backfills cover saves where SettingsSet is already 1 but a key is absent. HasKey
        // is needed because GetInt would return 0, which reads as off.
        if (!PlayerPrefs.HasKey("UseMetaballs"))
        {
            PlayerPrefs.SetInt("UseMetaballs", 1);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("UseMagnets"))
        {
            PlayerPrefs.SetInt("UseMagnets", 1);
            PlayerPrefs.Save();
        }
        // Unlike the two backfills above, these are not saved here. They persist at the next
        // PlayerPrefs.Save, such as the one in CloseButton or UpdateWindowSettings.
        if (!PlayerPrefs.HasKey("MusicVolumeSetting"))
            PlayerPrefs.SetInt("MusicVolumeSetting", 100);
        if (!PlayerPrefs.HasKey("LavaFogSetting"))
            PlayerPrefs.SetInt("LavaFogSetting", 1);
        // On the Linux player, a stored width or height of 0 or 1 (0 also when the key is missing)
        // is replaced with 1280x720. That size is then applied at once in windowed mode.
        if (Application.platform == RuntimePlatform.LinuxPlayer) {
            var resolutionIsInvalid = false;
            if (PlayerPrefs.GetInt("Screenmanager Resolution Height") <= 1) {
                PlayerPrefs.SetInt("Screenmanager Resolution Height", 720);
                resolutionIsInvalid = true;
            }
            if (PlayerPrefs.GetInt("Screenmanager Resolution Width") <= 1) {
                PlayerPrefs.SetInt("Screenmanager Resolution Width", 1280);
                resolutionIsInvalid = true;
            }
            if (resolutionIsInvalid) {
                Screen.SetResolution(1280, 720, false);
                Debug.Log("Linux resolution fix applied.");
            }
        }
    }

    public virtual void Start()
    {
        // If any object named JumpPlugin is in the scene, the Privacy Policy Button is destroyed
        // before the rest of the wiring.
        if (GameObject.Find("JumpPlugin"))
            Destroy(GameObject.Find("Privacy Policy Button"));
        // The dropdown and FPS slider are looked up only off mobile, and every later use of them
        // in Start is guarded the same way.
        if (!Application.isMobilePlatform) {
            resolutionDropdown = GameObject.Find("Resolution Dropdown").GetComponent<Dropdown>();
            targetFPSSelector = GameObject.Find("Target FPS Slider").GetComponent<Slider>();
        }
        // Each lookup here uses GameObject.Find with an exact name, and Find only sees active
        // objects. Renaming or deactivating a scene object makes Find return null, and the
        // following GetComponent throws.
        menuMusic = GameObject.Find("Menu Music");
        menuMusic.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("MusicVolumeSetting") / 100;
        // Found by its clone name, so the music object must already be instantiated when this
        // Start runs.
        music = GameObject.Find("Music(Clone)").GetComponent<MusicControl>();
        lightDetailSelector = GameObject.Find("Cat Light Accuracy Slider").GetComponent<Slider>();
        mainVolumeSelector = GameObject.Find("Main Volume Slider").GetComponent<Slider>();
        metaballCamera = GameObject.Find("Metaball Camera");
        // Read before the UseMetaballs branch below, which may set the mask to -1. Reading it
        // afterwards would lose the scene's mask.
        metaballCullingMask = GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask;
        if (!Application.isMobilePlatform)
            targetFPSDisplay = GameObject.Find("Target FPS Display Text").GetComponent<Text>();
        lightDetailDisplay = GameObject.Find("Cat Light Accuracy Display Text").GetComponent<Text>();
        mainVolumeDisplay = GameObject.Find("Main Volume Display Text").GetComponent<Text>();
        musicVolumeDisplay = GameObject.Find("Music Volume Display Text").GetComponent<Text>();
        // Read before the dropdown's handler below writes "43Support" (see the remap at the end).
        bool oldSave = !PlayerPrefs.HasKey("43Support");
        if (!Application.isMobilePlatform) {
            // Assigning a control's value can invoke its onValueChanged handlers, so stored values
            // may be written back here.
            resolutionDropdown.value = PlayerPrefs.GetInt("ResolutionSetting");
            targetFPSSelector.value = PlayerPrefs.GetInt("TargetFPSSetting");
        }
        lightDetailSelector.value = PlayerPrefs.GetInt("LightDetailSetting");
        mainVolumeSelector.value = PlayerPrefs.GetInt("MainVolumeSetting");
        GameObject.Find("Music Volume Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("MusicVolumeSetting");
        UpdateLightDetailDisplay();
        if (!Application.isMobilePlatform) {
            // Only 1 counts as full screen; any other value, including a missing key, gives
            // windowed.
            if (PlayerPrefs.GetInt("Screenmanager Is Fullscreen mode") == 1)
            {
                fullScreen = true;
                GameObject.Find("Fullscreen Toggle").GetComponent<Toggle>().isOn = true;
            }
            else
            {
                fullScreen = false;
                GameObject.Find("Fullscreen Toggle").GetComponent<Toggle>().isOn = false;
            }
        }
        if (!Application.isMobilePlatform) {
            if (PlayerPrefs.GetInt("VsyncSetting") == 1)
            {
                GameObject.Find("Vsync Toggle").GetComponent<Toggle>().isOn = true;
                vsync = true;
            }
            else
            {
                GameObject.Find("Vsync Toggle").GetComponent<Toggle>().isOn = false;
                vsync = false;
            }
        }
        // On, the metaball camera renders, and the main camera gets its saved mask back and clears
        // only depth, so it draws over the image already in the buffer. Off, the metaball camera
        // is disabled, and the main camera renders all layers (-1) over a solid colour.
        if (PlayerPrefs.GetInt("UseMetaballs") == 1)
        {
            GameObject.Find("Metaballs Toggle").GetComponent<Toggle>().isOn = true;
            metaballs = true;
            metaballCamera.SetActive(true);
            GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask = metaballCullingMask;
            GameObject.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        }
        else
        {
            GameObject.Find("Metaballs Toggle").GetComponent<Toggle>().isOn = false;
            metaballs = false;
            metaballCamera.SetActive(false);
            GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask = -1;
            GameObject.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
        }
        if (PlayerPrefs.GetInt("UseMagnets") == 1)
        {
            GameObject.Find("Magnets Toggle").GetComponent<Toggle>().isOn = true;
            magnets = true;
        }
        else
        {
            GameObject.Find("Magnets Toggle").GetComponent<Toggle>().isOn = false;
            magnets = false;
        }
        // Each of these blocks treats only 1 as on. It sets the field together with the Toggle, so
        // later flip-style calls start from the stored state.
        if (PlayerPrefs.GetInt("FogSetting") == 1)
        {
            GameObject.Find("Fog Toggle").GetComponent<Toggle>().isOn = true;
            fog = true;
        }
        else
        {
            GameObject.Find("Fog Toggle").GetComponent<Toggle>().isOn = false;
            fog = false;
        }
        if (PlayerPrefs.GetInt("LavaFogSetting") == 1)
        {
            GameObject.Find("Lava Fog Toggle").GetComponent<Toggle>().isOn = true;
            lavaFog = true;
        }
        else
        {
            GameObject.Find("Lava Fog Toggle").GetComponent<Toggle>().isOn = false;
            lavaFog = false;
        }
        if (PlayerPrefs.GetInt("BloomSetting") == 1)
        {
            GameObject.Find("Bloom Toggle").GetComponent<Toggle>().isOn = true;
            bloom = true;
        }
        else
        {
            GameObject.Find("Bloom Toggle").GetComponent<Toggle>().isOn = false;
            bloom = false;
        }
        if (PlayerPrefs.GetInt("CompanionVignetteSetting") == 1)
        {
            GameObject.Find("Companion Vignette Toggle").GetComponent<Toggle>().isOn = true;
            companionVignette = true;
        }
        else
        {
            GameObject.Find("Companion Vignette Toggle").GetComponent<Toggle>().isOn = false;
            companionVignette = false;
        }
        if (PlayerPrefs.GetInt("CompanionBloomSetting") == 1)
        {
            GameObject.Find("Companion Bloom Toggle").GetComponent<Toggle>().isOn = true;
            companionBloom = true;
        }
        else
        {
            GameObject.Find("Companion Bloom Toggle").GetComponent<Toggle>().isOn = false;
            companionBloom = false;
        }
        if (PlayerPrefs.GetInt("CompanionSunShaftSetting") == 1)
        {
            GameObject.Find("Companion Sun Shafts Toggle").GetComponent<Toggle>().isOn = true;
            companionSunShafts = true;
        }
        else
        {
            GameObject.Find("Companion Sun Shafts Toggle").GetComponent<Toggle>().isOn = false;
            companionSunShafts = false;
        }
        // Muted, both volume sliders are locked, and Down from the Mute Toggle jumps to the Apply
        // Button. The two Update calls set the volumes from the sliders, so the zeroing after them
        // must come last or the volumes would be raised again.
        if (PlayerPrefs.GetInt("MuteSetting") == 1)
        {
            GameObject.Find("Mute Toggle").GetComponent<Toggle>().isOn = true;
            muteAll = true;
            mainVolumeSelector.interactable = false;
            musicVolumeSelector.interactable = false;
            var muteApply = GameObject.Find("Apply Button").GetComponent<Button>();
            var muteApplyNav = GameObject.Find("Mute Toggle").GetComponent<Toggle>().navigation;
            muteApplyNav.selectOnDown = muteApply;
            GameObject.Find("Mute Toggle").GetComponent<Toggle>().navigation = muteApplyNav;
            UpdateMainVolumeSetting();
            UpdateMusicVolumeSetting();
            AudioListener.volume = 0;
            menuMusic.GetComponent<AudioSource>().volume = 0;
            music.volume = 0;
        }
        else
        {
            // Unmuted, Down from the Mute Toggle goes to the main volume slider, and volumes
            // follow the stored percentages; for example, MusicVolumeSetting 75 gives an
            // AudioSource volume of 0.75.
            GameObject.Find("Mute Toggle").GetComponent<Toggle>().isOn = false;
            muteAll = false;
            mainVolumeSelector.interactable = true;
            musicVolumeSelector.interactable = true;
            var muteMainNav = GameObject.Find("Mute Toggle").GetComponent<Toggle>().navigation;
            muteMainNav.selectOnDown = mainVolumeSelector;
            GameObject.Find("Mute Toggle").GetComponent<Toggle>().navigation = muteMainNav;
            menuMusic = GameObject.Find("Menu Music");
            menuMusic.GetComponent<AudioSource>().volume = UnityBuiltins.parseFloat( PlayerPrefs.GetInt("MusicVolumeSetting")) / 100;
            UpdateMainVolumeSetting();
            UpdateMusicVolumeSetting();
        }
        if (PlayerPrefs.GetInt("MenuAnimationsSetting") == 1)
        {
            GameObject.Find("Menu Animations Toggle").GetComponent<Toggle>().isOn = true;
            menuAnimations = true;
        }
        else
        {
            GameObject.Find("Menu Animations Toggle").GetComponent<Toggle>().isOn = false;
            menuAnimations = false;
        }
        if (!Application.isMobilePlatform)
            UpdateMonitorSettings();
        // Works from the stored MenuAnimationsSetting rather than the Toggle, so the speed matches
        // the key either way.
        UpdateMenuAnimationsSetting();
        if (!Application.isMobilePlatform) {
            UpdateMonitorDisplay();
            UpdateTargetFPSDisplay();
        }
        UpdateLightDetailDisplay();
        // Puts the stored volumes back into the sliders, after the Update calls above have written
        // the slider values to PlayerPrefs.
        mainVolumeSelector.value = PlayerPrefs.GetInt("MainVolumeSetting");
        musicVolumeSelector.value = PlayerPrefs.GetInt("MusicVolumeSetting");
        // From here on ToggleFullscreen takes effect. The Fullscreen Toggle assignments earlier in
        // Start cannot start a mode switch, even if they fire its handler.
        allowFullscreenSwitch = true;
        // For saves without the 43Support key, the stored index is shifted past entries 2, 3, 6
        // and 10, which UpdateWindowSettings treats as 4:3 sizes. For example, stored 2 becomes 4
        // (1440x900) and 8 becomes 12 (2560x1600). Values above 8 are left unchanged.
        if (oldSave && !Application.isMobilePlatform) {
            if (resolutionDropdown.value == 0)
                resolutionDropdown.value = 0;
            else if (resolutionDropdown.value == 1)
                resolutionDropdown.value = 1;
            else if (resolutionDropdown.value == 2)
                resolutionDropdown.value = 4;
            else if (resolutionDropdown.value == 3)
                resolutionDropdown.value = 5;
            else if (resolutionDropdown.value == 4)
                resolutionDropdown.value = 7;
            else if (resolutionDropdown.value == 5)
                resolutionDropdown.value = 8;
            else if (resolutionDropdown.value == 6)
                resolutionDropdown.value = 9;
            else if (resolutionDropdown.value == 7)
                resolutionDropdown.value = 11;
            else if (resolutionDropdown.value == 8)
                resolutionDropdown.value = 12;
            Debug.Log("Player has older version. Resolution dropdown fixed.");
            // Writing the key makes oldSave false on every later run, so the remap happens once.
            PlayerPrefs.SetInt("43Support", 0);
        }
        UpdateLightDetailDisplay(); 
    }

    public virtual void UpdateMonitorDisplay()
    {
    }

    /// <summary>
    /// 61 is the no-cap value shared with UpdateFPSSettings. Any other value prints as the slider's
    /// number, for example 30 as "30".
    /// </summary>
    public virtual void UpdateTargetFPSDisplay()
    {
        if (targetFPSSelector.value == 61)
            targetFPSDisplay.text = "Max";
        else
            targetFPSDisplay.text = targetFPSSelector.value.ToString();
    }

    /// <summary>
    /// The display methods only copy a slider's value into its text; they store nothing.
    /// </summary>
    public virtual void UpdateLightDetailDisplay()
    {
        lightDetailDisplay.text = lightDetailSelector.value.ToString();
    }

    public virtual void UpdateMainVolumeDisplay()
    {
        mainVolumeDisplay.text = mainVolumeSelector.value.ToString();
    }

    public virtual void UpdateMusicVolumeDisplay()
    {
        musicVolumeDisplay.text = musicVolumeSelector.value.ToString();
    }

    /// <summary>
    /// The switch runs as a coroutine because it has to wait across frames.
    /// </summary>
    public virtual void ToggleFullscreen()
    {
        if (allowFullscreenSwitch)
            StartCoroutine(ToggleFullscreenReal());
    }

    /// <summary>
    /// Flips the fullScreen field and Screen.fullScreen, waits for two end-of-frame points, then
    /// sets the explicit mode; going windowed also re-enables the resolution dropdown. After two
    /// more frames, UpdateWindowSettings applies the chosen resolution again with the current
    /// Screen.fullScreen and saves it.
    /// </summary>
    public virtual IEnumerator ToggleFullscreenReal()
    {
        if (!fullScreen)
        {
            Debug.Log("Switching to full screen!");
            fullScreen = true;
            Screen.fullScreen = true;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            Screen.fullScreenMode = FullScreenMode.ExclusiveFullScreen;
        }
        else
        {
            Debug.Log("Switching to windowed!");
            fullScreen = false;
            Screen.fullScreen = false;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            resolutionDropdown.interactable = true;
            Screen.fullScreenMode = FullScreenMode.Windowed;
        }
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        UpdateWindowSettings();
        Debug.Log("Fullscreen switch complete!");
    }

    /// <summary>
    /// Branches on the field, not the Toggle. vSyncCount 1 waits for each vertical blank, and 0
    /// turns sync off. The key is stored but is only saved at the next PlayerPrefs.Save.
    /// </summary>
    public virtual void ToggleVsync()
    {
        if (!vsync)
        {
            vsync = true;
            QualitySettings.vSyncCount = 1;
            PlayerPrefs.SetInt("VsyncSetting", 1);
        }
        else
        {
            vsync = false;
            QualitySettings.vSyncCount = 0;
            PlayerPrefs.SetInt("VsyncSetting", 0);
        }
    }

    /// <summary>
    /// ToggleFog through ToggleCompanionSunShafts share one pattern: invert the field, then store 1
    /// or 0. They never read the Toggle, so each call must match exactly one change of its Toggle
    /// to keep field, key and UI in agreement.
    /// </summary>
    public virtual void ToggleFog()
    {
        if (!fog)
        {
            fog = true;
            PlayerPrefs.SetInt("FogSetting", 1);
        }
        else
        {
            fog = false;
            PlayerPrefs.SetInt("FogSetting", 0);
        }
    }

    public virtual void ToggleLavaFog()
    {
        if (!lavaFog)
        {
            lavaFog = true;
            PlayerPrefs.SetInt("LavaFogSetting", 1);
        }
        else
        {
            lavaFog = false;
            PlayerPrefs.SetInt("LavaFogSetting", 0);
        }
    }

    public virtual void ToggleBloom()
    {
        if (!bloom)
        {
            bloom = true;
            PlayerPrefs.SetInt("BloomSetting", 1);
        }
        else
        {
            bloom = false;
            PlayerPrefs.SetInt("BloomSetting", 0);
        }
    }

    public virtual void ToggleCompanionVignette()
    {
        if (!companionVignette)
        {
            companionVignette = true;
            PlayerPrefs.SetInt("CompanionVignetteSetting", 1);
        }
        else
        {
            companionVignette = false;
            PlayerPrefs.SetInt("CompanionVignetteSetting", 0);
        }
    }

    public virtual void ToggleCompanionBloom()
    {
        if (!companionBloom)
        {
            companionBloom = true;
            PlayerPrefs.SetInt("CompanionBloomSetting", 1);
        }
        else
        {
            companionBloom = false;
            PlayerPrefs.SetInt("CompanionBloomSetting", 0);
        }
    }

    public virtual void ToggleCompanionSunShafts()
    {
        if (!companionSunShafts)
        {
            companionSunShafts = true;
            PlayerPrefs.SetInt("CompanionSunShaftSetting", 1);
        }
        else
        {
            companionSunShafts = false;
            PlayerPrefs.SetInt("CompanionSunShaftSetting", 0);
        }
    }

    /// <summary>
    /// Muting stores MuteSetting and zeroes the listener, menu music and music directly. Unmuting
    /// restores them through the Update methods, which use the current slider values. The sliders
    /// are not interactable while muted, so Down from the Mute Toggle goes to Apply then and to the
    /// main volume slider otherwise.
    /// </summary>
    public virtual void ToggleMute()
    {
        if (!muteAll)
        {
            muteAll = true;
            mainVolumeSelector.interactable = false;
            musicVolumeSelector.interactable = false;
            PlayerPrefs.SetInt("MuteSetting", 1);
            var muteApply = GameObject.Find("Apply Button").GetComponent<Button>();
            var muteApplyNav = GameObject.Find("Mute Toggle").GetComponent<Toggle>().navigation;
            muteApplyNav.selectOnDown = muteApply;
            GameObject.Find("Mute Toggle").GetComponent<Toggle>().navigation = muteApplyNav;
            AudioListener.volume = 0;
            menuMusic.GetComponent<AudioSource>().volume = 0;
            music.volume = 0;
        }
        else
        {
            muteAll = false;
            mainVolumeSelector.interactable = true;
            musicVolumeSelector.interactable = true;
            PlayerPrefs.SetInt("MuteSetting", 0);
            var muteMainNav = GameObject.Find("Mute Toggle").GetComponent<Toggle>().navigation;
            muteMainNav.selectOnDown = mainVolumeSelector;
            GameObject.Find("Mute Toggle").GetComponent<Toggle>().navigation = muteMainNav;
            UpdateMainVolumeSetting();
            UpdateMusicVolumeSetting();
        }
    }

    /// <summary>
    /// Unlike the flip-style toggles, this handler and the metaball and magnet ones read the
    /// Toggle's isOn, so calling them again with no change keeps them in sync.
    /// </summary>
    public virtual void ToggleMenuAnimations()
    {
        if (GameObject.Find("Menu Animations Toggle").GetComponent<Toggle>().isOn)
        {
            menuAnimations = true;
            PlayerPrefs.SetInt("MenuAnimationsSetting", 1);
        }
        else
        {
            menuAnimations = false;
            PlayerPrefs.SetInt("MenuAnimationsSetting", 0);
        }
        UpdateMenuAnimationsSetting();
    }

    /// <summary>
    /// Same camera setup as the UseMetaballs branch in Start, driven by the Toggle instead of the
    /// stored key.
    /// </summary>
    public virtual void ToggleMetaballs()
    {
        if (GameObject.Find("Metaballs Toggle").GetComponent<Toggle>().isOn)
        {
            metaballs = true;
            PlayerPrefs.SetInt("UseMetaballs", 1);
            metaballCamera.SetActive(true);
            GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask = metaballCullingMask;
            GameObject.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        }
        else
        {
            metaballs = false;
            PlayerPrefs.SetInt("UseMetaballs", 0);
            metaballCamera.SetActive(false);
            GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask = -1;
            GameObject.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
        }
    }

    public virtual void ToggleMagnets()
    {
        if (GameObject.Find("Magnets Toggle").GetComponent<Toggle>().isOn)
        {
            magnets = true;
            PlayerPrefs.SetInt("UseMagnets", 1);
        }
        else
        {
            magnets = false;
            PlayerPrefs.SetInt("UseMagnets", 0);
        }
    }

    /// <summary>
    /// Maps dropdown indices 0 to 13 to fixed resolutions and keeps the current full-screen state.
    /// Entries 2, 3, 6 and 10 are 4:3 and set 43Support and the Main Camera's mode43. For example,
    /// index 8 sets 1920x1080 with 43Support 0. An index outside 0 to 13 changes no resolution but
    /// is still stored.
    /// </summary>
    public virtual void UpdateWindowSettings()
    {
        if (resolutionDropdown.value == 0) {
            Screen.SetResolution(1280, 720, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        } else if (resolutionDropdown.value == 1) {
            Screen.SetResolution(1280, 800, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        } else if (resolutionDropdown.value == 2) {
            Screen.SetResolution(1280, 960, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 1);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = true;
        } else if (resolutionDropdown.value == 3) {
            Screen.SetResolution(1280, 1024, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 1);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = true;
        } else if (resolutionDropdown.value == 4) {
            Screen.SetResolution(1440, 900, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        } else if (resolutionDropdown.value == 5) {
            Screen.SetResolution(1600, 900, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        } else if (resolutionDropdown.value == 6) {
            Screen.SetResolution(1600, 1200, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 1);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = true;
        } else if (resolutionDropdown.value == 7) {
            Screen.SetResolution(1680, 1050, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        } else if (resolutionDropdown.value == 8) {
            Screen.SetResolution(1920, 1080, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        } else if (resolutionDropdown.value == 9) {
            Screen.SetResolution(1920, 1200, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        } else if (resolutionDropdown.value == 10) {
            Screen.SetResolution(2048, 1536, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 1);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = true;
        } else if (resolutionDropdown.value == 11) {
            Screen.SetResolution(2560, 1440, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        } else if (resolutionDropdown.value == 12) {
            Screen.SetResolution(2560, 1600, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        } else if (resolutionDropdown.value == 13) {
            Screen.SetResolution(2880, 1800, Screen.fullScreen);
            PlayerPrefs.SetInt("43Support", 0);
            GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
        }
        // The index is stored, not the size, so reordering the dropdown options changes what every
        // existing save resolves to.
        PlayerPrefs.SetInt("ResolutionSetting", resolutionDropdown.value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stores the slider value truncated to int. A value of 61 sets targetFrameRate to -1, the
    /// platform default; any other value is used directly, so 30 caps the rate at 30 fps.
    /// </summary>
    public virtual void UpdateFPSSettings()
    {
        PlayerPrefs.SetInt("TargetFPSSetting", (int)targetFPSSelector.value);
        if (targetFPSSelector.value == 61)
            Application.targetFrameRate = -1;
        else
            Application.targetFrameRate = (int)targetFPSSelector.value;
        UpdateTargetFPSDisplay();
    }

    public virtual void UpdateMonitorSettings()
    {
    }

    /// <summary>
    /// Stores the slider as an int percentage and reads it back, so the listener volume is the
    /// stored value divided by 100; for example, slider 80 gives 0.8. It sets the volume whether or
    /// not muteAll is on, which ToggleMute relies on when unmuting.
    /// </summary>
    public virtual void UpdateMainVolumeSetting()
    {
        PlayerPrefs.SetInt("MainVolumeSetting", (int)mainVolumeSelector.value);
        AudioListener.volume = UnityBuiltins.parseFloat( PlayerPrefs.GetInt("MainVolumeSetting")) / 100;
        UpdateMainVolumeDisplay();
    }

    /// <summary>
    /// Uses the slider's value directly, so both the menu AudioSource and MusicControl get slider /
    /// 100; for example, 50 gives 0.5. The key keeps the int-truncated value.
    /// </summary>
    public virtual void UpdateMusicVolumeSetting()
    {
        PlayerPrefs.SetInt("MusicVolumeSetting", (int)musicVolumeSelector.value);
        menuMusic.GetComponent<AudioSource>().volume = musicVolumeSelector.value / 100;
        music.volume = musicVolumeSelector.value / 100;
        UpdateMusicVolumeDisplay();
    }

    /// <summary>
    /// Only stores and displays the value; nothing in this class applies light detail.
    /// </summary>
    public virtual void UpdateLightDetailSetting()
    {
        PlayerPrefs.SetInt("LightDetailSetting", (int)lightDetailSelector.value);
        UpdateLightDetailDisplay();
    }

    /// <summary>
    /// Reads the stored key rather than the menuAnimations field. On sets
    /// TitleScreen.menuAnimationSpeed to 40; off sets it to a much larger constant.
    /// </summary>
    public virtual void UpdateMenuAnimationsSetting()
    {
        if (PlayerPrefs.GetInt("MenuAnimationsSetting") == 1)
            TitleScreen.menuAnimationSpeed = 40;
        else
            TitleScreen.menuAnimationSpeed = 10000000000L;
    }

    /// <summary>
    /// Hands the fixed privacy policy address to Application.OpenURL.
    /// </summary>
    public virtual void PrivacyPolicyButton()
    {
        Application.OpenURL("https://studio.example/privacy-policy");
    }

    /// <summary>
    /// Saves every pending PlayerPrefs change, including keys from handlers that do not save
    /// themselves. When any joystick name is reported, selection moves to the Start Button for
    /// controller navigation. The TitleScreen back coroutine then runs on this component.
    /// </summary>
    public virtual void CloseButton()
    {
        PlayerPrefs.Save();
        if (Input.GetJoystickNames().Length > 0)
            GameObject.Find("Start Button").GetComponent<Button>().Select();
        StartCoroutine(GameObject.Find("Canvas").GetComponent<TitleScreen>().SettingsBackButton());
    }

    /// <summary>
    /// These defaults match the values Awake seeds on first launch. Serialized inspector values,
    /// when present, replace them during deserialization.
    /// </summary>
    public SettingsScreenScript()
    {
        fog = true;
        lavaFog = true;
        bloom = true;
        companionVignette = true;
        companionBloom = true;
        companionSunShafts = true;
        menuAnimations = true;
        metaballs = true;
        magnets = true;
    }
}
