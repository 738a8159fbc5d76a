/*
 * Sets up Google Play Games as the active social platform, signs the player in and reports
 * achievements and a leaderboard score through it. Awake builds a default client configuration,
 * activates the platform and then schedules Login half a second later, so every other call here
 * expects that sequence to have run first. The achievement and leaderboard methods all check the
 * player's sign-in state through LoginSuccessBool before talking to the service. Achievement
 * results are written to PlayerPrefs, and the leaderboard score is read from BoyStat.instance.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GooglePlayServiceManager : MonoBehaviour
{
    public static GooglePlayServiceManager instance;

    /// <summary>
    /// Only the first instance becomes the static instance, but every copy still initializes and
    /// activates the platform before scheduling its own sign-in.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        // Invoke looks the method up by its name string, so renaming Login without updating this
        // string means sign-in never runs.
        Invoke("Login", 0.5f);
    }

    public void Login()
    {
        // The callback runs once the platform has finished authenticating, so it only logs the
        // outcome and nothing else here waits for it.
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                Debug.Log("로그인 성공!");
            }
            else if (success == false)
            {
                Debug.Log("Login Fail");
            }
        });
    }

    /// <summary>
    /// Reads the platform's current authentication state on every access rather than storing the
    /// result of Login.
    /// </summary>
    public bool LoginSuccessBool
    {
        get
        {
            return Social.localUser.authenticated;
        }
    }

    /// <summary>
    /// Returns without doing anything while the player is signed out, so it can be called again
    /// after a later sign-in.
    /// </summary>
    public void Achievement_1()
    {
        if (LoginSuccessBool == false)
        {
            return;
        }
        // Progress 100 fully unlocks the achievement, and the PlayerPrefs flag is set only after
        // the service confirms it.
        Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, success =>
        {
            if (success)
            {
                PlayerPrefs.SetInt("Achievement1", 1);
            }
            else if (success == false)
            {
                Debug.Log("낚시입문업적오류");
            }
        });
    }
    public void Achievement_2()
    {
        if (LoginSuccessBool == false)
        {
            return;
        }
        Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, success =>
        {
            if (success)
            {
                PlayerPrefs.SetInt("Achievement2", 1);
            }
            else if (success == false)
            {
                Debug.Log("낚시초보탈출업적오류");
            }
        });
    }
    public void Achievement_3()
    {
        if (LoginSuccessBool == false)
        {
            return;
        }
        Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, success =>
        {
            if (success)
            {
                PlayerPrefs.SetInt("Achievement3", 1);
            }
            else if (success == false)
            {
                Debug.Log("낚시고수업적오류");
            }
        });
    }
    public void Achievement_4()
    {
        if (LoginSuccessBool == false)
        {
            return;
        }
        Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0f, success =>
        {
            if (success)
            {
                PlayerPrefs.SetInt("Achievement4", 1);
            }
            else if (success == false)
            {
                Debug.Log("낚시전문가업적오류");
            }
        });
    }
    public void Achievement_5()
    {
        if (LoginSuccessBool == false)
        {
            return;
        }
        Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0f, success =>
        {
            if (success)
            {
                PlayerPrefs.SetInt("Achievement5", 1);
            }
            else if (success == false)
            {
                Debug.Log("낚시의왕업적오류");
            }
        });
    }

    public void showLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Opens the generic leaderboard screen straight away, whether or not the player is signed in.
    /// </summary>
    public void LeaderBoardOpen()
    {
        Social.ShowLeaderboardUI();
        if (LoginSuccessBool)
        {
            // Submits BoyStat's recordPoint and, once the service accepts it, opens the board for
            // this specific ID.
            PlayGamesPlatform.Instance.ReportScore(BoyStat.instance.recordPoint, "LEADERBOARD_ID", (bool success) => {
                if (success)
                {
                    PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
                    Debug.Log("Leaderboard Good!");
                }
                else
                {
                    Debug.Log("Leaderboard No!");
                }
            });
        }
        else
        {
            Debug.Log("Leaderboard Fail!");
        }
    }
}
