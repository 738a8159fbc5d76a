/*
 * Runs the main menu screen. It fixes the display resolution, sets the swing and sound toggles
 * from BoyStat shortly after start, then refreshes the labels and menu music from BoyStat on every
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class MenuScripts : MonoBehaviour
{
    public TextMeshProUGUI levelText;
    public Text goldLabel;
    public Text gemLabel;

    public GameObject SwingOn, SwingOff, SoundOn, SoundOff;

    public GameObject MenuBgm;

    public TextMeshProUGUI boylevelLabel, aqualevelLabel, doglevelLabel, BossLevel1Label, BossLevel2Label;

    public Text boylevelgold, aqualevelgold, doglevelgold;
    public Text BossLevel1gem, BossLevel2gem;

    void Awake()
    {
        // Forces a 1280×720 full-screen resolution as soon as the menu loads.
        Screen.SetResolution(1280, 720, true);
    }

    void Start()
    {
        // Both handlers run 0.2 s after Start and read BoyStat.instance at that moment, so BoyStat
        // has to exist by then.
        Invoke("SwingHan", 0.2f);
        Invoke("SoundHan", 0.2f);
    }

    /// <summary>
    /// Only SwingOn values 1 and 0 change the paired toggles; any other value leaves both toggles
    /// as they were.
    /// </summary>
    void SwingHan()
    {
        if(BoyStat.instance.SwingOn == 1)
        {
            SwingOn.GetComponent<Toggle>().isOn = true;
            SwingOff.GetComponent<Toggle>().isOn = false;
        }
        else if (BoyStat.instance.SwingOn == 0)
        {
            SwingOff.GetComponent<Toggle>().isOn = true;
            SwingOn.GetComponent<Toggle>().isOn = false;
        }
    }

    /// <summary>
    /// Mirrors SwingHan for SoundOn: 1 switches the On toggle on, 0 switches the Off toggle on, and
    /// other values change nothing.
    /// </summary>
    void SoundHan()
    {
        if (BoyStat.instance.SoundOn == 1)
        {
            SoundOn.GetComponent<Toggle>().isOn = true;
            SoundOff.GetComponent<Toggle>().isOn = false;
        }
        else if (BoyStat.instance.SoundOn == 0)
        {
            SoundOff.GetComponent<Toggle>().isOn = true;
            SoundOn.GetComponent<Toggle>().isOn = false;
        }
    }

    /// <summary>
    /// Rebuilds every label on every frame, so changes to BoyStat appear without any explicit
    /// refresh call.
    /// </summary>
    void Update()
    {
        levelText.text = "LEVEL " + BoyStat.instance.level;
        goldLabel.text = "" + BoyStat.instance.gold;
        gemLabel.text = "" + BoyStat.instance.gem;

        boylevelLabel.text = BoyStat.instance.level + " > " + (BoyStat.instance.level+1);
        aqualevelLabel.text = BoyStat.instance.AquaLevel + " > " + (BoyStat.instance.AquaLevel+1);
        doglevelLabel.text = BoyStat.instance.DogLevel + " > " + (BoyStat.instance.DogLevel+1);
        BossLevel1Label.text = BoyStat.instance.BossItem1 + " > " + (BoyStat.instance.BossItem1 + 1);
        BossLevel2Label.text = BoyStat.instance.BossItem2 + " > " + (BoyStat.instance.BossItem2 + 1);

        // Upgrade prices scale linearly with the current level. For example, level 3 shows 3000
        // gold for the player, and AquaLevel 3 shows 600.
        boylevelgold.text = (BoyStat.instance.level * 1000).ToString();
        aqualevelgold.text = (BoyStat.instance.AquaLevel * 200).ToString();
        doglevelgold.text = (BoyStat.instance.DogLevel * 1000).ToString();

        // Each boss item upgrade costs 5000 gems per current level, so BossItem1 = 2 shows 10000.
        BossLevel1gem.text = (BoyStat.instance.BossItem1 * 5000).ToString();
        BossLevel2gem.text = (BoyStat.instance.BossItem2 * 5000).ToString();
        // The isPlaying checks stop the music restarting every frame. Play and Stop are called
        // only when the playing state has to change.
        if (BoyStat.instance.SoundOn == 1)
        {
            if (!MenuBgm.GetComponent<AudioSource>().isPlaying)
            {
                MenuBgm.GetComponent<AudioSource>().Play();
            }
        }
        else if(BoyStat.instance.SoundOn == 0)
        {
            if (MenuBgm.GetComponent<AudioSource>().isPlaying)
            {
                MenuBgm.GetComponent<AudioSource>().Stop();
            }
        }

    }
}
