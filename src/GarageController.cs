using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class GarageController : MonoBehaviour
{
    public GameObject[] cars;
    public string nextSceneName, prevSceneName;
    public int freeCoinsReward = 1000; 

    string menuSceneName = "menu";
    int curCarIndex;
    int selCarIndex;
    GarageGUIController guiController;
    PlayerMoney money;
    float delayPurchased = 1.0f;
    bool alreadyPurchased;

    void Awake()
    {
        guiController = GetComponent<GarageGUIController>();
        money = GetComponent<PlayerMoney>();
    }

    void Start()
    {
        //циферка пооследней выбранной машины
        selCarIndex = PlayerPrefs.GetInt("SelectedCarIndex", 0);
        // A saved index beyond the car list is reset to 0 and saved again, so indexing cars never
        // goes out of range.
        if (selCarIndex >= cars.Length)
        {
            selCarIndex = 0;
            PlayerPrefs.SetInt("SelectedCarIndex", 0);
        }
        //текущая циферка
        curCarIndex = selCarIndex;
        //машинка с которой начинаем
        ShowCar(curCarIndex);
    }

    void Update()
    {
        //кнопки назад выход
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel(menuSceneName);
        }

        //задержка покупки
        if (alreadyPurchased && delayPurchased > 0)
        {
            delayPurchased -= Time.deltaTime;
            // After a coin purchase, further PlayerBuyCoins calls are ignored for one second; the
            // timer is then restored for the next purchase.
            if (delayPurchased <= 0)
            {
                delayPurchased = 1.0f;
                alreadyPurchased = false;
            }
        }
    }

    public void OnBtnExit()
    {
        Application.LoadLevel(menuSceneName);
    }

    public void OnBtnNext()
    {
        curCarIndex++;
        // Stepping past the last car wraps to the first.
        if (curCarIndex == cars.Length)
            curCarIndex = 0;
        ShowCar(curCarIndex);
    }

    public void OnBtnPrev()
    {
        curCarIndex--;
        // Stepping before the first car wraps to the last.
        if (curCarIndex == -1)
            curCarIndex = cars.Length - 1;
        ShowCar(curCarIndex);
    }

    public void OnBtnBuy()
    {
        int curMoney = money.GetMoney();
        // This only opens a dialog; coins are taken in PlayerBuyCar.
        int carPrice = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
        if (curMoney >= carPrice)
            guiController.dialogBuying.SetActive(true);
        else
            guiController.dialogNoMoney.SetActive(true);
    }

    public void OnBtnBuyPart()
    {
        int curMoney = money.GetMoney();
        // Like OnBtnBuy, for the shown car's selected part; coins are taken in PlayerBuyPart.
        CommonPart part = GetCarTransform().GetComponent<TuningManagerPrices>().selectedPart;
        if (curMoney >= part.price)
            guiController.dialogBuyingPart.SetActive(true);
        else
            guiController.dialogNoMoney.SetActive(true);
    }

    public void FreeCoinsReward()
    {
        money.AddMoney(freeCoinsReward); 
    }
    public void OnBtnFreeCoins()
    {
        Analytics.CustomEvent("DLG_FreeCoins_SHOW");
        guiController.ShowDialogFreeCoins();
    }
    public void OnBtnShowRewardedVideo()
    {
        Analytics.CustomEvent("DLG_FreeCoins_YES");

        // The no-video dialog appears only when a manager exists and reports the ad was not shown;
        // without a manager the button does nothing.
        if (AdsManager.Instance && !AdsManager.Instance.ShowAdsReward())
        {
            guiController.ShowDialogNoVideo();
        }
    }
    
    public void OnBtnSelect()
    {
        // The event name carries the index, e.g. SelectCar_3.
        Analytics.CustomEvent("SelectCar_" + curCarIndex);

        selCarIndex = curCarIndex;
        PlayerPrefs.SetInt("SelectedCarIndex", selCarIndex);
        //выбрали машину, обновим контролы
        ShowCar(curCarIndex);
    }

    public void OnBtnNextScene()
    {
        PhotonNetwork.LoadLevel(nextSceneName);
    }

    public void OnBtnPrevScene()
    {
    	SceneManager.LoadScene(prevSceneName,LoadSceneMode.Single);
    }
    //включаем машину в индексом index
    void ShowCar(int index)
    {
        foreach (GameObject g in cars)
            g.SetActive(false);

        cars[index].SetActive(true);

        guiController.partsPanel.SetActive(false);
        //спрячм или покажем кнопки меню, в зависимости от того выбрана машина или нет
        guiController.ShowTuningButtons(!CheckCarLock());
    }

    //проверим машину на лок
    bool CheckCarLock()
    {
        CarLocked curCar = cars[curCarIndex].GetComponent<CarLocked>();
        // The flag only moves from locked to unlocked here; an unlocked car is never read back
        // from PlayerPrefs.
        if (curCar.carLocked)//если по умолчанию залочена
            curCar.carLocked = IsCarLocked();//может позже открыли

        if (curCar.carLocked)
        {
            //открываем лочку стороне gui
            guiController.CarLocked(true);
            //показываем цену машины в gui
            guiController.SetPrice(curCar.carPrice);
        }
        else
        {
            guiController.CarLocked(false);
            //выбрана машина или нет
            CheckCarSelect();
        }

        return curCar.carLocked;
    }

    //проверим из сохранений открыта машина или нет
    bool IsCarLocked()
    {
        // Key format is Car{index}Open, e.g. Car2Open; 1 means owned, a missing key or 0 means
        // locked.
        int carOpen = PlayerPrefs.GetInt("Car" + curCarIndex + "Open", 0);
        //закрыта
        if (carOpen == 0)
            return true;

        //открыта
        return false;
    }

    //я выбрал машину или нет снизу меню
    void CheckCarSelect()
    {
        guiController.DisabledAll();

        if (curCarIndex == selCarIndex)
            guiController.CarSelected(true);
        else
            guiController.CarSelected(false);
    }

    //я хочу купить машину
    public void PlayerBuyCar()
    {
        int carPrice = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
        money.AddMoney(-carPrice);
        // The key must be saved before CheckUnlockedCars, because that count reads saved keys,
        // including this car's.
        PlayerPrefs.SetInt("Car" + curCarIndex + "Open", 1);
        Analytics.CustomEvent("Car" + curCarIndex + "Open");
        CheckUnlockedCars();
        cars[curCarIndex].GetComponent<CarLocked>().carLocked = false;
        ShowCar(curCarIndex);
    }

    void CheckUnlockedCars()
    {
        int unlockedCars = 0;
        for (int i = 0; i < cars.Length; i++)
            if (!cars[i].GetComponent<CarLocked>().carLocked || PlayerPrefs.GetInt("Car" + i + "Open", 0) == 1)
                unlockedCars++;

        // The achievement needs every car owned: unlocked by the scene, or saved as Car{i}Open=1
        // (a car bought earlier and not shown since still reads locked); with 5 cars, unlockedCars
        // must reach 5.
        if (unlockedCars == cars.Length)
            if (SocialInstance.Instance)
                SocialInstance.Instance.UnlockAchievement(GPGSIds.achievement_unlock_all_cars);
    }
    //купим денег за реал деньги
    public void PlayerBuyCoins(int amount)
    {
        // A repeated call inside the delay window is dropped, so the coins are credited only once.
        if (!alreadyPurchased)
        {
            Analytics.CustomEvent("BuyCoins_" + amount);

            money.AddMoney(amount);
            Debug.Log("amount " + amount);
            // A coin purchase also switches ads off.
            if (AdsManager.Instance)
            	AdsManager.Instance.TurnAdsOff();
        	alreadyPurchased = true;
        }
    }

    public void PlayerBuyPart()
    {
        CommonPart part = GetCarTransform().GetComponent<TuningManagerPrices>().selectedPart;
        money.AddMoney(-part.price);
        part.unlocked = true;
        CarPartCategory category = part.transform.parent.GetComponent<CarPartCategory>();
        category.UnlockedPart(System.Array.IndexOf(category.parts, part));
        FindObjectOfType<TuningManagerGarage>().OnBtnPart(part.carPartIndex);
    }

    //нужен для других скриптов
    public Transform GetCarTransform()
    {
        return cars[curCarIndex].transform;
    }

    public int CurCarIndex
    {
        get { return curCarIndex; }
    }

}
