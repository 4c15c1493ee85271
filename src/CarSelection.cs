/*
 * Drives a three-car selection screen whose state lives in PlayerPrefs: TotalCash is the coin
 * balance, CarId the shown car and UnlockedCars the highest owned id. The arrow handlers move the
 * id, hide the previous child of cars and call EnableSelectedCar. That method shows the new car,
 * sets its stat bars and price, and shows either Select or the lock and Buy controls. OnBuy opens
 * a confirmation or a no-cash popup, and OnYes deducts the price and unlocks the car.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour
{
    public GameObject coinsBar;
    public Transform cars;
    public RectTransform speed, fuel, steering, durability;
    public GameObject carLock;
    public GameObject cashBar;
    private int unlockedCars;
    /// <summary>
    /// One-based id of the displayed car, kept between 1 and 3 by the arrow handlers.
    /// </summary>
    private int selectedCar;
    public GameObject select;
    public GameObject buy;

    public GameObject noCash;
    public GameObject unlockItem;

    // Use this for initialization
    private void Start()
    {
        SetTotalCash();

        // A stored 0 means no value yet, so the first car starts owned and selected.
        if (PlayerPrefs.GetInt("UnlockedCars", 0) == 0)
        {
            PlayerPrefs.SetInt("UnlockedCars", 1);
        }
        unlockedCars = PlayerPrefs.GetInt("UnlockedCars", 0);

        if (PlayerPrefs.GetInt("CarId", 0) == 0)
        {
            PlayerPrefs.SetInt("CarId", 1);
        }
        selectedCar = PlayerPrefs.GetInt("CarId", 0);

        EnableSelectedCar();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void SetTotalCash()
    {
        coinsBar.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCash", 0).ToString();
    }

    private void EnableSelectedCar()
    {
        // Ids are one-based, so car 2 is child index 1 of cars.
        cars.GetChild(selectedCar - 1).gameObject.SetActive(true);
        SetCarProperties(selectedCar);

        if (selectedCar <= unlockedCars)
        {
            carLock.SetActive(false);
            cashBar.SetActive(false);
            select.SetActive(true);
            buy.SetActive(false);
        }
        else
        {
            carLock.SetActive(true);
            cashBar.SetActive(true);
            select.SetActive(false);
            buy.SetActive(true);
        }
    }

    /// <summary>
    /// Stats are drawn by scaling each bar on x only. The price is written into the cash bar text,
    /// which OnBuy and OnYes parse back to an int. Ids outside 1 to 3 leave everything unchanged.
    /// </summary>
    private void SetCarProperties(int carId)
    {
        switch (carId)
        {
            case 1:
                speed.localScale = new Vector3(0.6f, speed.localScale.y, speed.localScale.z);
                fuel.localScale = new Vector3(0.8f, speed.localScale.y, speed.localScale.z);
                steering.localScale = new Vector3(0.6f, speed.localScale.y, speed.localScale.z);
                durability.localScale = new Vector3(0.7f, speed.localScale.y, speed.localScale.z);
                cashBar.transform.GetChild(0).GetComponent<Text>().text = "0";
                break;

            case 2:
                speed.localScale = new Vector3(0.8f, speed.localScale.y, speed.localScale.z);
                fuel.localScale = new Vector3(0.9f, speed.localScale.y, speed.localScale.z);
                steering.localScale = new Vector3(0.8f, speed.localScale.y, speed.localScale.z);
                durability.localScale = new Vector3(0.8f, speed.localScale.y, speed.localScale.z);
                cashBar.transform.GetChild(0).GetComponent<Text>().text = "4500";
                break;

            case 3:
                speed.localScale = new Vector3(0.9f, speed.localScale.y, speed.localScale.z);
                fuel.localScale = new Vector3(0.9f, speed.localScale.y, speed.localScale.z);
                steering.localScale = new Vector3(0.9f, speed.localScale.y, speed.localScale.z);
                durability.localScale = new Vector3(0.9f, speed.localScale.y, speed.localScale.z);
                cashBar.transform.GetChild(0).GetComponent<Text>().text = "9500";
                break;
        }
    }

    public void OnRightArrow()
    {
        if (selectedCar < 3)
        {
            selectedCar++;
            PlayerPrefs.SetInt("CarId", selectedCar);
        }

        // After the increment the previous car is child selectedCar - 2, e.g. moving from 1 to 2
        // hides child 0. At car 3 the id stays 3 and child 1, car 2, is hidden.
        cars.GetChild(selectedCar - 2).gameObject.SetActive(false);
        EnableSelectedCar();
        noCash.SetActive(false);
        unlockItem.SetActive(false);
    }

    public void OnLeftArrow()
    {
        if (selectedCar > 1)
        {
            selectedCar--;
            PlayerPrefs.SetInt("CarId", selectedCar);
        }

        // After the decrement the previous car is child selectedCar, e.g. moving from 3 to 2 hides
        // child 2. At car 1, child 1 is hidden.
        cars.GetChild(selectedCar).gameObject.SetActive(false);
        EnableSelectedCar();
        noCash.SetActive(false);
        unlockItem.SetActive(false);
    }

    public void OnBack()
    {
        SceneManager.LoadScene(0);
    }

    public void OnSelect()
    {
        // The ad is shown only if loaded, and scene 2 loads right after either way.
        AdmobAds.ShowInterstitialAd();
        SceneManager.LoadScene(2);
    }

    public void OnBuy()
    {
        // Compares the saved balance with the displayed price: 4500 coins buys car 2 (4500) but
        // not car 3 (9500).
        if (PlayerPrefs.GetInt("TotalCash", 0) >= int.Parse(cashBar.transform.GetChild(0).GetComponent<Text>().text))
        {
            unlockItem.SetActive(true);
        }
        else
        {
            noCash.SetActive(true);
        }
    }

    public void OnOk()
    {
        noCash.SetActive(false);
    }

    public void OnNo()
    {
        unlockItem.SetActive(false);
    }

    public void OnYes()
    {
        // Balance text minus price text, e.g. 10000 - 4500 = 5500, is shown and then saved as
        // TotalCash.
        coinsBar.transform.GetChild(0).GetComponent<Text>().text = (int.Parse(coinsBar.transform.GetChild(0).GetComponent<Text>().text) - int.Parse(cashBar.transform.GetChild(0).GetComponent<Text>().text)).ToString();
        PlayerPrefs.SetInt("TotalCash", int.Parse(coinsBar.transform.GetChild(0).GetComponent<Text>().text));

        unlockItem.SetActive(false);
        // Car N is owned when N <= UnlockedCars, so the bought car's id owns it, in order or not.
        PlayerPrefs.SetInt("UnlockedCars", selectedCar);
        unlockedCars = PlayerPrefs.GetInt("UnlockedCars", 0);
        // Repeats the owned branch of EnableSelectedCar, so Select appears without reloading the
        // car.
        carLock.SetActive(false);
        cashBar.SetActive(false);
        select.SetActive(true);
        buy.SetActive(false);
    }
}
