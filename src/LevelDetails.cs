/*
 * Sets up one level-select button whenever it is enabled. It reads its level number from its
 * GameObject name and locks the button if the level is beyond the furthest unlocked one. Otherwise
 * it shows the mode icon, a number within the level's theme and up to three lit stars from the
 * saved best.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDetails : MonoBehaviour
{
    public Sprite _LockedImg;
    public Sprite _UnlockedImg;
    public GameObject _UnlockedObj;
    public GameObject _LockedObj;
    public Image _ButtonImg;
    public Text _txtLevelNo;
    public Image Star1;
    public Image Star2;
    public Image Star3;
    public bool isLocked;
    public int _iLevelNo;


    public Sprite AssaultImg, SniperImg, RPGImg, BossImg;

    void OnEnable()
    {
        SetLevelEnabledData();
    }

    public void SetLevelEnabledData()
    {
        string name = this.gameObject.name;
        // Skips the first five characters of the name and parses the rest; int.Parse throws if the
        // rest is not an integer.
        _iLevelNo = int.Parse(name.Substring(5, name.Length - 5));

        if (_iLevelNo > StaticVariables.iUnlockedLevel)
            isLocked = true;
        else
            isLocked = false;

        int starCount = PlayerPrefs.GetInt(StaticVariables.str_LevelStarsData + _iLevelNo);
        // Names are indexed from level 1, so level 1 uses entry 0; levels past the end of the list
        // keep their current label.
        if (_iLevelNo <= StaticVariables._StrLevelNames.Length)
        {
            _ButtonImg.transform.GetChild(0).GetComponent<Text>().text = StaticVariables._StrLevelNames[_iLevelNo - 1];
        }

        if (isLocked)
        {
            _ButtonImg.sprite = _LockedImg;
            _ButtonImg.GetComponent<Button>().interactable = false;
            _ButtonImg.GetComponent<Button>().enabled = false;
            _ButtonImg.GetComponent<Image>().raycastTarget = false;
            _LockedObj.SetActive(true);
            _UnlockedObj.SetActive(false);
        }
        else
        {
            _ButtonImg.sprite = _UnlockedImg;
            _ButtonImg.GetComponent<Button>().interactable = true;
            _ButtonImg.GetComponent<Button>().enabled = true;
            _ButtonImg.GetComponent<Image>().raycastTarget = true;
            _LockedObj.SetActive(false);
            _UnlockedObj.SetActive(true);

            // The first matching list wins; a level in none of the lists keeps its current icon
            // sprite.
            if (StaticVariables._iAssualtLevels.Contains(_iLevelNo) || StaticVariables._iTrainLevels.Contains(_iLevelNo) || StaticVariables._iStealthLevels.Contains(_iLevelNo))
            {
                _UnlockedObj.transform.GetChild(4).GetComponent<Image>().sprite = AssaultImg;
            }
            else if (StaticVariables._iSniperLevels.Contains(_iLevelNo))
            {
                _UnlockedObj.transform.GetChild(4).GetComponent<Image>().sprite = SniperImg;
            }
            else if (StaticVariables._iRPGLevels.Contains(_iLevelNo))
            {
                _UnlockedObj.transform.GetChild(4).GetComponent<Image>().sprite = RPGImg;
            }
            else if (StaticVariables._iBossLevels.Contains(_iLevelNo))
            {
                _UnlockedObj.transform.GetChild(4).GetComponent<Image>().sprite = BossImg;
            }

            // Numbers levels within each theme: 20 shows 5 and 40 shows 5. This overwrites
            // _iLevelNo, so after this point the field holds the shown number.
            if (_iLevelNo > 35)
            {
                _iLevelNo -= 35;
            }else if (_iLevelNo > 15)
            {
                _iLevelNo -= 15;
            }
                
            if(_txtLevelNo)
                _txtLevelNo.text = _iLevelNo.ToString();
            // Every star starts at half brightness and half alpha, then the first starCount stars
            // are lit; a count outside 1 to 3 leaves all three dim.
            Star1.color = Color.white * 0.5f;
            Star2.color = Color.white * 0.5f;
            Star3.color = Color.white * 0.5f;
            if (starCount == 1)
            {
                Star1.color = Color.white;
            }
            else if (starCount == 2)
            {
                Star1.color = Color.white ;
                Star2.color = Color.white ;
            }
            else if (starCount == 3)
            {
                Star1.color = Color.white ;
                Star2.color = Color.white ;
                Star3.color = Color.white ;
            }
        }
    }
}
