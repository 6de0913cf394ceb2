/*
 * Shows a loading screen with a random background, then after two seconds starts loading the scene
 * named in StaticVariables asynchronously. While the load runs, Update shows a progress bar, two
 * percentage labels, and a "LOADING" text with dots cycling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour 
{
    private string _str = "LOADING";
    
    private AsyncOperation _async;
    [SerializeField]
    private Image _ProgressBarSlider;
    public Text txt_Loading1;
    public Text txt_Loading2;
    public Text txt_Loading;

    public Image BG;
    public Sprite[] _BGSpr ;

    void Awake()
    {
        // The sound status value is used directly as the global audio volume.
        AudioListener.volume = StaticVariables.iSoundStatus;

        BG.sprite = _BGSpr[Random.Range(0, _BGSpr.Length)];
    }
    
    private int length ;
    private float timer ;
    void Start()
    {

        StaticVariables.sv_levelProtect = false;

        Invoke("RequestToLoadNextScene", 2f);

        _ProgressBarSlider.fillAmount = 0;

        txt_Loading1.text = "0 %";
        txt_Loading2.text = "0 %";
    }

    void RequestToLoadNextScene()
    {
        StartCoroutine(ieRequestToLoadNextScene());
    }

    IEnumerator ieRequestToLoadNextScene()
    {
        // With no scene name set the coroutine ends, _async stays null, and Update changes
        // nothing.
        if (StaticVariables.sSceneToBeLoaded == string.Empty)
            yield break;

        _async = Application.LoadLevelAsync(StaticVariables.sSceneToBeLoaded);
        yield return _async;
    }

    void Update()
    {
        if (_async != null)
        {
            // Unity's async progress stops at 0.9 until the scene activates, so adding 0.1 lets
            // the bar reach full. Example: progress 0.45 gives 0.55 and "55 %".
            _ProgressBarSlider.fillAmount = _async.progress+0.1f;

            txt_Loading1.text = string.Empty + (int)(_ProgressBarSlider.fillAmount * 100) +" %";
            txt_Loading2.text = string.Empty + (int)(_ProgressBarSlider.fillAmount * 100) +" %";

            SetLoadingText();
        }
    }
    
    private void SetLoadingText()
    {
        timer +=Time.deltaTime;

        // Every 0.1 s one dot is added, and on the fourth step the text returns to "LOADING",
        // giving a four-step cycle.
        if (timer >= 0.1f)
        {
            timer = 0;
            length++;

            if (length == 1)
                _str = "LOADING.";
            else if (length == 2)
                _str = "LOADING..";
            else if (length == 3)
                _str = "LOADING...";
            else if (length == 4)
            {
                length = 0;
                _str = "LOADING";
            }

            txt_Loading.text = _str;
        }   
    }

}
