using UnityEngine;
using UnityEngine.UI;

public class TrainShop : MonoBehaviour
{
	#region Public Area
	public int _train2Price;
	public int _train3Price;
    public int _train4Price;
    public int _train5Price;
    public int _train6Price;

    public Image _train1BUY;
	public Image _train2BUY;
	public Image _train3BUY;
    public Image _train4BUY;
    public Image _train5BUY;
    public Image _train6BUY;

    public Sprite _trainSELECT;
	public Sprite _trainSELECTED;

	public GameObject _train2CashImg;
	public GameObject _train3CashImg;
    public GameObject _train4CashImg;
    public GameObject _train5CashImg;
    public GameObject _train6CashImg;

    public GameObject _storepanel;
	public GameObject _garagePanel;

	public GameObject _allTrain;

	public Text _totalCoins;

	public GameObject _unlockAlltrainButton;

	public UIController _uiController;
	#endregion

	#region Function Start
	private void Awake()
	{
		if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 0)
		{
			_train1BUY.sprite = _trainSELECTED;
			PlayerPrefs.SetInt("SELECTED_TRAIN", 1);
		}

		if (PlayerPrefs.GetInt("TRAIN2")==1&& PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1 && PlayerPrefs.GetInt("TRAIN5") == 1 && PlayerPrefs.GetInt("TRAIN6") == 1)
		{
			_unlockAlltrainButton.SetActive(false);
		}
        switch (PlayerPrefs.GetInt("SELECTED_TRAIN"))
        {
            case 1:
                _train1BUY.sprite = _trainSELECTED;
                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6BUY.sprite = _trainSELECT;
                }
                break;
            case 2:
                _train2BUY.sprite = _trainSELECTED;
                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6BUY.sprite = _trainSELECT;
                }
                _train1BUY.sprite = _trainSELECT;
                break;
            case 3:
                _train3BUY.sprite = _trainSELECTED;
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6BUY.sprite = _trainSELECT;
                }
                _train1BUY.sprite = _trainSELECT;
                break;
            case 4:
                _train4BUY.sprite = _trainSELECTED;
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6BUY.sprite = _trainSELECT;
                }
                _train1BUY.sprite = _trainSELECT;
                break;
            case 5:
                _train5BUY.sprite = _trainSELECTED;
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6BUY.sprite = _trainSELECT;
                }
                _train1BUY.sprite = _trainSELECT;
                break;
            case 6:
                _train6BUY.sprite = _trainSELECTED;
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5BUY.sprite = _trainSELECT;
                }
                _train1BUY.sprite = _trainSELECT;
                break;


        }

        if (PlayerPrefs.GetInt("TRAIN2") == 1)
        {
            _train2CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN3") == 1)
        {
            _train3CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN4") == 1)
        {
            _train4CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN5") == 1)
        {
            _train5CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN6") == 1)
        {
            _train6CashImg.SetActive(false);
        }
        _train2CashImg.SetActive(false);
        _train3CashImg.SetActive(false);
        _train4CashImg.SetActive(false);
        _train5CashImg.SetActive(false);
        _train6CashImg.SetActive(false);
        _unlockAlltrainButton.SetActive(false);

    }
    private void Update()
    {
        _totalCoins.text = string.Empty + PlayerPrefs.GetInt("TOTAL_COIN");


        if (PlayerPrefs.GetInt("TRAIN2") == 1)
        {
            _train2CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN3") == 1)
        {
            _train3CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN4") == 1)
        {
            _train4CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN5") == 1)
        {
            _train5CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN6") == 1)
        {
            _train6CashImg.SetActive(false);
        }

    }
    #endregion
    public void Train1()
	{
		ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
		{
			if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 1)
			{
				if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
				{
					_train2BUY.sprite = _trainSELECT;
				}
				else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
				{
					_train3BUY.sprite = _trainSELECT;
				}
                else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
                {
                    _train4BUY.sprite = _trainSELECT;
                }
                else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
                {
                    _train5BUY.sprite = _trainSELECT;
                }
                else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
                {
                    _train6BUY.sprite = _trainSELECT;
                }

                _train1BUY.sprite = _trainSELECTED;
				PlayerPrefs.SetInt("SELECTED_TRAIN", 1);
				Debug.Log("Train 1 Selected");
			}
		}

	}


	public void Train2()
	{
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();

        if (PlayerPrefs.GetInt("TOTAL_COIN") >= _train2Price && PlayerPrefs.GetInt("TRAIN2") == 0)
		{
			Debug.Log("Train 2 First Time Buy");
			PlayerPrefs.SetInt("TRAIN2", 1);

			PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") - _train2Price);

			_train2CashImg.SetActive(false);


			if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1)
			{
				_unlockAlltrainButton.SetActive(false);
			}

			_train2BUY.sprite = _trainSELECTED;
			PlayerPrefs.SetInt("SELECTED_TRAIN", 2);

		}
		else if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 2)
		{
			if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
			{
				_train1BUY.sprite = _trainSELECT;
			}
			else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
			{
				_train3BUY.sprite = _trainSELECT;
			}
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _train5BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _train6BUY.sprite = _trainSELECT;
            }
            _train2BUY.sprite = _trainSELECTED;
			PlayerPrefs.SetInt("SELECTED_TRAIN", 2);

			Debug.Log("Train 2 Selected");
		}
		else if (PlayerPrefs.GetInt("TOTAL_COIN") < _train2Price && PlayerPrefs.GetInt("TRAIN2") == 0)
		{
			_storepanel.SetActive(true);
			_garagePanel.SetActive(false);
			_allTrain.SetActive(false);
			_uiController.StoreTweenPlayForward();
			Debug.Log("Insufficient Coins");
		}


	}

	public void Train3()
	{
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();


        if (PlayerPrefs.GetInt("TOTAL_COIN") >= _train3Price && PlayerPrefs.GetInt("TRAIN3") == 0)
		{
			PlayerPrefs.SetInt("TRAIN3", 1);

			PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") - _train3Price);

			_train3CashImg.SetActive(false);


			if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1)
			{
				_unlockAlltrainButton.SetActive(false);
			}

			_train3BUY.sprite = _trainSELECTED;
			PlayerPrefs.SetInt("SELECTED_TRAIN", 3);
		}
		else if (PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 3)
		{
			if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
			{
				_train1BUY.sprite = _trainSELECT;
			}
			else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
			{
				_train2BUY.sprite = _trainSELECT;
			}
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _train5BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _train6BUY.sprite = _trainSELECT;
            }
            _train3BUY.sprite = _trainSELECTED;
			PlayerPrefs.SetInt("SELECTED_TRAIN", 3);
		}
		else if (PlayerPrefs.GetInt("TOTAL_COIN") < _train3Price && PlayerPrefs.GetInt("TRAIN3") == 0)
		{
			_storepanel.SetActive(true);
			_garagePanel.SetActive(false);
			_allTrain.SetActive(false);
			_uiController.StoreTweenPlayForward();
			Debug.Log("Insufficient Coins");
		}


	}

    public void Train4()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();


        if (PlayerPrefs.GetInt("TOTAL_COIN") >= _train4Price && PlayerPrefs.GetInt("TRAIN4") == 0)
        {
            PlayerPrefs.SetInt("TRAIN4", 1);

            PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") - _train4Price);

            _train4CashImg.SetActive(false);


            if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1)
            {
                _unlockAlltrainButton.SetActive(false);
            }

            _train4BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 4);
        }
        else if (PlayerPrefs.GetInt("TRAIN4") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 4)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _train5BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _train6BUY.sprite = _trainSELECT;
            }
            _train4BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 4);
        }
        else if (PlayerPrefs.GetInt("TOTAL_COIN") < _train4Price && PlayerPrefs.GetInt("TRAIN4") == 0)
        {
            _storepanel.SetActive(true);
            _garagePanel.SetActive(false);
            _allTrain.SetActive(false);
            _uiController.StoreTweenPlayForward();
            Debug.Log("Insufficient Coins");
        }


    }
    
    

    public void Train5()
    {
        print("train5 click");
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();


        if (PlayerPrefs.GetInt("TOTAL_COIN") >= _train5Price && PlayerPrefs.GetInt("TRAIN5") == 0)
        {
            PlayerPrefs.SetInt("TRAIN5", 1);

            PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") - _train5Price);

            _train5CashImg.SetActive(false);


            if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1 && PlayerPrefs.GetInt("TRAIN5") == 1)
            {
                _unlockAlltrainButton.SetActive(false);
            }

            _train5BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 5);
        }
        else if (PlayerPrefs.GetInt("TRAIN5") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 5)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _train6BUY.sprite = _trainSELECT;
            }
            _train5BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 5);
        }
        else if (PlayerPrefs.GetInt("TOTAL_COIN") < _train5Price && PlayerPrefs.GetInt("TRAIN5") == 0)
        {
            _storepanel.SetActive(true);
            _garagePanel.SetActive(false);
            _allTrain.SetActive(false);
            _uiController.StoreTweenPlayForward();
            Debug.Log("Insufficient Coins");
        }


    }
    
    public void Train6()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();

        if (PlayerPrefs.GetInt("TRAIN6") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 6)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4BUY.sprite = _trainSELECT;
            }else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _train5BUY.sprite = _trainSELECT;
            }
            _train6BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 6);
        }
        else if(PlayerPrefs.GetInt("TRAIN6") == 0)
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            AndroidJavaClass jc = new AndroidJavaClass("com.ads.SDKManager");
            jc.CallStatic("pay");
#endif
        }



    }

    
    public void WatchFiveVideoUnlock2ndTrain()
    {
        if (PlayerPrefs.GetInt("FIVE_VIDEO") == 5)
        {
            Debug.Log("Train 2 First Time Buy");
            PlayerPrefs.SetInt("TRAIN2", 1);
            _train2BUY.sprite = _trainSELECT;
            _train2CashImg.SetActive(false);

            if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1)
            {
                _unlockAlltrainButton.SetActive(false);
            }
            _uiController.GarageWatchFiveVideoButton();
        }
    }
    public void UnlockTrainCallback(int trainid)
    {
        switch (trainid)
        {
            
            case 2:
                PlayerPrefs.SetInt("TRAIN2", 1);
                _train2BUY.sprite = _trainSELECTED;
                PlayerPrefs.SetInt("SELECTED_TRAIN", 2);
                break;
            case 3:
                PlayerPrefs.SetInt("TRAIN3", 1);
                _train3BUY.sprite = _trainSELECTED;
                PlayerPrefs.SetInt("SELECTED_TRAIN", 3);
                break;
            case 4:
                PlayerPrefs.SetInt("TRAIN4", 1);
                _train4BUY.sprite = _trainSELECTED;
                PlayerPrefs.SetInt("SELECTED_TRAIN", 4);
                break;
            case 5:
                PlayerPrefs.SetInt("TRAIN5", 1);
                _train5BUY.sprite = _trainSELECTED;
                PlayerPrefs.SetInt("SELECTED_TRAIN", 5);
                break;
            case 6:
                PlayerPrefs.SetInt("TRAIN6", 1);
                _train6BUY.sprite = _trainSELECTED;
                PlayerPrefs.SetInt("SELECTED_TRAIN", 6);
                break;

        }
    }

}
