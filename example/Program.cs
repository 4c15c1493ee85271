// Does Unity's part for the car selection scene: builds it, starts its scripts, and clicks the
// button that each typed line names, which calls CarSelection's On<name>.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Prints the screen once, then handles one input line at a time until input ends, when
    /// ReadLine gives null; an unknown name prints a notice and leaves the screen unchanged.
    /// </summary>
    public static void Main()
    {
        CarSelection screen = OpenScene();
        Console.WriteLine(Screen(screen));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Only public methods match and case counts, so the typed text must match the method
            // name exactly; two overloads under one name would make GetMethod throw.
            MethodInfo onClick = typeof(CarSelection).GetMethod("On" + line);
            if (onClick == null)
            {
                Console.WriteLine("No button '" + line + "'");
                continue;
            }
            // No arguments are passed, so only parameterless On methods can run; any other throws.
            onClick.Invoke(screen, null);
            Console.WriteLine(Screen(screen));
        }
    }

    public static CarSelection OpenScene()
    {
        // The ads object is built here so its Start can run ahead of the screen's in the loop
        // below.
        AdmobAds ads = new GameObject().AddComponent<AdmobAds>();
        CarSelection screen = new GameObject().AddComponent<CarSelection>();
        screen.coinsBar = Labelled();
        screen.cashBar = Labelled();
        // Cars in car order, all hidden: the script shows the chosen one.
        screen.cars = new GameObject().transform;
        // Three cars, which Screen numbers from 1 in child order.
        for (int i = 0; i < 3; i++)
        {
            GameObject car = new GameObject();
            car.SetActive(false);
            car.transform.SetParent(screen.cars);
        }
        screen.speed = new GameObject().AddComponent<RectTransform>();
        screen.fuel = new GameObject().AddComponent<RectTransform>();
        screen.steering = new GameObject().AddComponent<RectTransform>();
        screen.durability = new GameObject().AddComponent<RectTransform>();
        screen.carLock = new GameObject();
        screen.select = new GameObject();
        screen.buy = new GameObject();
        screen.noCash = new GameObject();
        // Both dialogs start hidden, so Screen lists them only after the script opens them.
        screen.noCash.SetActive(false);
        screen.unlockItem = new GameObject();
        screen.unlockItem.SetActive(false);

        // Unity calls each private Start by name.
        foreach (MonoBehaviour behaviour in new MonoBehaviour[] { ads, screen })
        {
            // Order matters: ads starts first, then the screen.
            behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(behaviour, null);
        }
        return screen;
    }

    private static GameObject Labelled()
    {
        GameObject bar = new GameObject();
        // The text becomes the bar's first child, which is where Label reads it back.
        new GameObject().AddComponent<Text>().transform.SetParent(bar.transform);
        return bar;
    }

    private static string Label(GameObject bar)
    {
        return bar.transform.GetChild(0).GetComponent<Text>().text;
    }

    // The coins, the car that shows, its bars, the price, lock and buttons, and an open dialog.
    public static string Screen(CarSelection screen)
    {
        int car = 1;
        // Scans children from the first until one is active, so an active second child gives car
        // 2; with none active, GetChild runs past the end and throws.
        while (!screen.cars.GetChild(car - 1).gameObject.activeSelf)
        {
            car++;
        }
        // Each bar is printed as its x scale, and the price only while cashBar is active.
        return "Coins " + Label(screen.coinsBar) + ", car " + car + ", bars " + screen.speed.localScale.x + " "
            + screen.fuel.localScale.x + " " + screen.steering.localScale.x + " " + screen.durability.localScale.x
            + (screen.cashBar.activeSelf ? ", price " + Label(screen.cashBar) : "") + (screen.carLock.activeSelf ? ", locked" : "")
            + (screen.select.activeSelf ? ", [Select]" : "") + (screen.buy.activeSelf ? ", [Buy]" : "")
            + (screen.noCash.activeSelf ? "\n  Not enough coins [Ok]" : "") + (screen.unlockItem.activeSelf ? "\n  Unlock this car? [Yes] [No]" : "");
    }
}
