using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleScript : MonoBehaviour
{
    public GameObject TitlePanel;//アニメーションをするキャンバス
    public GameObject startBotton;//スタートボタン

    private void Awake()
    {
        Screen.SetResolution(1280, 720, true);
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    //スタートボタンを押した時のアニメーションの処理
    public void StartBotton()
    {
        // Hiding the button first stops a second press from replaying the sound and scheduling
        // another scene load.
        startBotton.SetActive(false);
        // The string must match a trigger parameter in the panel's Animator.
        TitlePanel.GetComponent<Animator>().SetTrigger("StartTrigger");//アニメーション
        AudioManager.instance.PlaySound("buttonsound2");//決定音

        //2秒後遷移する
        Invoke("NextScene", 2);
    }

    //遷移先のシーン
    public void NextScene()
    {
        //メニュー画面
        SceneManager.LoadScene("MenuScene");
    }
}
