using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
    // 로딩할 때 쓰이는 tip객체
    public string[] Tip;
    public Text TipText;
    
    public GameObject Boy;
    public Image LoadingImage;
    public GameObject LoadingBgm;
    public Text DayText;

    float nextTime;

    private void Awake()
    {
        Screen.SetResolution(1280, 720, true);
    }
    // Start is called before the first frame update
    void Start()
    {
        nextTime = 0;
        Boy.GetComponent<Animator>().SetTrigger("Walk");

        // The integer Random.Range excludes the upper bound. An empty Tip array makes this index
        // throw.
        int ran = Random.Range(0, Tip.Length);
        TipText.text = Tip[ran];
    }

    // Update is called once per frame
    void Update()
    {
        nextTime += Time.deltaTime;
        // The bar fills over 4 seconds, e.g. 1 second gives 0.25.
        LoadingImage.fillAmount = nextTime / 4;
        // 로딩이 끝나면 플레이 씬으로 전환
        if(nextTime > 4)
        {
            NextScene();
            // Reset so NextScene is not called again on every frame before PlayScene loads.
            nextTime = 0;
        }

        DayText.text = BoyStat.instance.recordDay + "일차";

        // 사운드 출력 온 오프
        if(BoyStat.instance.SoundOn == 1)
        {
            if(!LoadingBgm.GetComponent<AudioSource>().isPlaying)
            {
                LoadingBgm.GetComponent<AudioSource>().Play();
            }
        }
        else if(BoyStat.instance.SoundOn == 0)
        {
            if(LoadingBgm.GetComponent<AudioSource>().isPlaying)
            {
                LoadingBgm.GetComponent<AudioSource>().Stop();
            }
        }
    }

    public void NextScene() // 다음 씬으로 넘어가기
    {
        SceneManager.LoadScene("PlayScene");
    }
}
