/*
 * Runs the level flow as one shared instance that the other scripts reach through
 * GameManager.instance. On load it sends the player to the last saved level, sets up the progress
 * bars and level labels, and shows a banner; on each frame it feeds the defending object's x into
 * the progress bar. LoseGame, WinGame and Revive switch panels and turn player control on or off.
 * The button handlers pause, restart, open settings, or save and load the next level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using Obdatec;
using Obdatec.Extend;

public class GameManager : MonoBehaviour
{
    [HideInInspector]
    public static GameManager instance;

    private bool secondChance=true;

    public GameObject PausePanel;
    public GameObject WinPanel;
    public GameObject GamePlayPanel;
    public GameObject Player;
    public GameObject DefencePlayer;
    public GameObject MainMenu;
    public GameObject FinishBar;

    public GameObject ContinueButton;
    public Text NextLv;
    public Text CurrentLv;

    private string lastLevel;

    [SerializeField]
    private Stat ProgressBar;
    public GameObject LosePanel;


    [SerializeField]
    private Stat ProgressBarLose;
    public Text CurrentLvLose;
    public Text NextLvLose;

    public Text CurrentLvLoseBar;
    public Text PassedLv;

    public ParticleSystem ParticlesOne;
    public ParticleSystem ParticlesTwo;

    public GameObject SettingsPanel;

    public SoundPlayer Sounds;

    private float currCountdownValue;

    public static bool level_fail_mfzsIsAdReady;

    private void Awake()
    {
        if (GameObject.Find("NoAdds"))
        {
            GameObject.Find("NoAdds").SetActive(false);
        }

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // A second copy destroys only this component, not its GameObject, and instance keeps
            // pointing at the first copy.
            Destroy(this);
        }

        // The saved level name defaults to "lv1". If the scene that opened is not that one, a load
        // is started, and the rest of Awake still runs on the current scene.
        lastLevel = PlayerPrefsManager.GetString("last", "lv1");

        if (SceneManager.GetActiveScene().name != lastLevel)  // if it is not ctual level, go to last level
        {
            FadeToScene(lastLevel);
        }

        // The bar spans from the defending object's starting x to the finish bar's x.
        ProgressBar.Initialize(DefencePlayer.transform.position.x, FinishBar.transform.position.x);
        ProgressBarLose.Initialize(0, ProgressBar.MyMaxValue);


        // Labels count from one, so build index 0 shows level 1 with level 2 next.
        CurrentLv.text = (SceneManager.GetActiveScene().buildIndex + 1).ToString();
        NextLv.text = (SceneManager.GetActiveScene().buildIndex + 2).ToString();
        CurrentLvLose.text="关卡\n"  +CurrentLv.text;

       PassedLv.text = "关卡 " + CurrentLv.text + "\n 顺利通过";
         Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM, BannerType.Banner);
    }

    private void Start()
    {
        MonoSingleton<ADManager,ADBase>.Instance.OpenAd("banner");
        CheckAdIsReady();

        MonoSingleton<ToolManager,ToolBase>.Instance.SetKeyEnable();
        GameObject WinBar = GameObject.Find("WinBar");
        WinBar.transform.position = new Vector3(WinBar.transform.position.x + 8, WinBar.transform.position.y, WinBar.transform.position.z);
    }
    /// <summary>
    /// 重玩时调用 检测广告是否加载 控制show继续按钮
    /// </summary>
    private void OnEnable()
    {
        CheckAdIsReady();
    }
    /// <summary>
    /// The continue button is shown only when the level_fail_mfzs ad reports ready; this is checked
    /// at Start and each time the component is enabled.
    /// </summary>
    private void CheckAdIsReady()
    {
        level_fail_mfzsIsAdReady = MonoSingleton<ADManager,ADBase>.Instance.IsAdReady("level_fail_mfzs");

        if (level_fail_mfzsIsAdReady)
        {
            ContinueButton.SetActive(true);
        }
        else
        {
            ContinueButton.SetActive(false);
        }

    }

    private void Update()
    {
        ProgressBar.MyCurrentValue = DefencePlayer.transform.position.x;
    }

    public void LoseGame()
    {
        Debug.Log("LoseGame");
        MonoSingleton<TjManager,TjBase>.Instance.FailLevel("Level"+ SceneManager.GetActiveScene().buildIndex.ToString(), "0");
        Advertisements.Instance.ShowInterstitial();
        Sounds.PlaySound("death");
        NextLvLose.text = NextLv.text;
        CurrentLvLoseBar.text = CurrentLv.text;
        GamePlayPanel.SetActive(false);
        LosePanel.SetActive(true);

        // The lose bar shows how far the run got, copied from the live progress value.
        ProgressBarLose.MyCurrentValue = ProgressBar.MyCurrentValue;
        Player.GetComponent<PlayerMovment>().AllowControlPlayer(false);
        DefencePlayer.GetComponent<DefencePlayer>().AllowControl(false);

    }
    /// <summary>
    /// 继续按钮监听
    /// </summary>
    public void Continue()
    {
        // A finished ad revives the run; a failed one runs LoseGame again, which also shows
        // another interstitial.
        MonoSingleton<ADManager,ADBase>.Instance.OpenAd("level_fail_mfzs",(bool result)=> {

           Debug.Log("level_fail_mfzs" + result.ToString());
            if (result)
            {
                Revive(true);
            }
            else
            {
                LoseGame();
            }
        });
    }
    public void Revive(bool completed)
    {
        // Reverses LoseGame: the gameplay panel returns, the lose panel closes, both movers get
        // control back, and the defending object's animator gets the secondChance trigger.
        if (completed)
        {
            Timer.checker = true;
            GamePlayPanel.SetActive(true);
            LosePanel.SetActive(false);
            Player.GetComponent<PlayerMovment>().AllowControlPlayer(true);
            DefencePlayer.GetComponent<DefencePlayer>().AllowControl(true);
            DefencePlayer.GetComponent<Animator>().SetTrigger("secondChance");

        }
    }



    public void WinGame()
    {
        MonoSingleton<ADManager,ADBase>.Instance.OpenAd("level_win");
        Advertisements.Instance.ShowInterstitial();
        Player.GetComponent<PlayerMovment>().AllowControlPlayer(false);
        DefencePlayer.GetComponent<DefencePlayer>().AllowControl(false);
        ParticlesOne.Play();
        ParticlesTwo.Play();

        GamePlayPanel.SetActive(false);
        WinPanel.SetActive(true);

    }

    public void PauseButton()
    {
        // timeScale 0 freezes every movement here that scales by Time.deltaTime, until
        // BackPauseButton or Restart sets it back to 1.
        Time.timeScale = 0;
        PausePanel.SetActive(true);
    }

    public void BackPauseButton()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
    }
    

    public void PlayButton()
    {
        MainMenu.SetActive(false);

        GamePlayPanel.SetActive(true);
    }

    public void Restart()
    {
        Timer.isRestart = true;
        Timer.checker = true;
        // timeScale carries over across scene loads, so it is reset before reloading.
        Time.timeScale = 1;
        SceneLoadManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void NextLevelButton()
    {
        MonoSingleton<TjManager,TjBase>.Instance.FinishLevel("Level" + SceneManager.GetActiveScene().buildIndex.ToString(), "0");
        // Worked example: at build index 4 the shown level is 5, the saved name becomes "lv6", and
        // build index 5 loads next.
        PlayerPrefsManager.SetString("last", "lv" + (SceneManager.GetActiveScene().buildIndex + 2).ToString());
        // At build index 59 the next number would be 61, so progress resets to "lv1" and build
        // index 0 loads instead.
        if (SceneManager.GetActiveScene().buildIndex + 2 == 61)
        {
            PlayerPrefsManager.SetString("last", "lv1");

            SceneLoadManager.LoadScene(0);

        }
        else
        {
           
            SceneLoadManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }


    public void FadeToScene(string sceneName)
    {


        SceneLoadManager.LoadScene(sceneName);
    }




    public void BtnPrivacy()
    {
        Debug.Log("BtnPrivacy");

        MonoSingleton<ToolManager,ToolBase>.Instance.Privacy();
    }

    //设置按钮监听
    public void OpenSettingPanel()
    {
        SettingsPanel.SetActive(true);

        // The lookup comes after SetActive(true) because GameObject.Find only returns active
        // objects. Removing the handler before adding it keeps repeated openings from stacking it.
        GameObject gameObject = GameObject.Find("Btn_privacy");
        gameObject.GetComponent<Button>().onClick.RemoveListener(BtnPrivacy);
        gameObject.GetComponent<Button>().onClick.AddListener(BtnPrivacy);
    }
    public void CloseSettingPanel()
    {
        SettingsPanel.SetActive(false);
    }

}
