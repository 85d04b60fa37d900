/*
 * Drives the game's scripts from text. Main points the Host at a data folder and an ad settings
 * server, then registers a builder for each scene name. Run loads Splash and passes each input
 * line to Command. Commands reach the scripts the way a player would: click invokes a public
 * method by reflection, key and gui go through the Host's input, show activates a hidden object,
 * wait advances game time, and prefs prints the stored values. Each scene builder creates
 * GameObjects and wires components to their children and labels; the Host wakes none of them until
 * the builder returns.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds each scene that the scripts load by name, runs frames, and takes
/// a player's touches and keys as typed commands, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Without GAME_DATA, prefs go to a game-data folder under the system temp path, so the
        // next run with the same setting reads them again.
        string data = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Path.GetTempPath(), "game-data");
        string server = Environment.GetEnvironmentVariable("AD_SETTINGS_SERVER") ?? "http://127.0.0.1:8000/";
        // Reset clears every registered scene, so it has to come before RegisterScenes; it also
        // loads PlayerPrefs from the data folder.
        Host.Reset(data);
        // The server value must end with a slash, as the default does, because the path is
        // appended directly; AdsTestScene builds its URL from the result.
        AdvertisementHandler.AdSettingsServerURL = server + "advertisement_settings/";
        RegisterScenes();
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        // Settle keeps running frames while each frame ends in a scene load, so any load that
        // Splash requests has finished before the first command.
        Host.Load("Splash");
        Host.Settle();
        string line;
        // Input stops on Application.Quit, which sets Quitting, at the end of input, or on a line
        // reading quit; that last line is not echoed.
        while (!Host.Quitting && (line = input.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine("> " + line);
            Command(line.Trim());
        }
    }

    static void Command(string line)
    {
        // rest keeps everything after the first word, inner spaces included, so 'gui Rate Us'
        // passes 'Rate Us' as one label.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length == 0 ? "" : line.Substring(words[0].Length).Trim();
        float seconds;
        switch (words.FirstOrDefault())
        {
            // A blank line has no words, so FirstOrDefault gives null and nothing happens.
            case null: break;
            // A click takes an object, a method and at most one argument. Other word counts fall
            // through to Unknown command, as do key names other than escape and a wait that does
            // not parse.
            case "click" when words.Length == 3 || words.Length == 4: Click(words[1], words[2], words.Length == 4 ? words[3] : null); break;
            case "key" when rest == "escape": Host.PressKey(KeyCode.Escape); break;
            case "gui": if (!Host.ClickGUI(rest)) Console.WriteLine("No button labelled " + rest); break;
            case "show": Show(rest); break;
            // The invariant culture makes '0.5' parse whatever the locale; Advance then runs 0.1 s
            // frames until the time is covered.
            case "wait" when float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds): Host.Advance(seconds); break;
            case "prefs": Console.WriteLine(Host.Prefs()); break;
            default: Console.WriteLine("Unknown command: " + line); break;
        }
    }

    /// <summary>Calls a public method of the object's components, as a UI button does.</summary>
    static void Click(string objectName, string method, string arg)
    {
        // Find only sees active objects, so a hidden object must be shown first.
        GameObject go = GameObject.Find(objectName);
        if (go == null)
        {
            Console.WriteLine("No object " + objectName);
            return;
        }
        int number;
        // An argument that parses as int is passed as an int, so '2' matches a method taking int
        // and 'two' matches one taking string.
        object[] args = arg == null ? new object[0] : new object[] { int.TryParse(arg, out number) ? number : arg };
        // Only components on the object itself are tried, not those on its children.
        foreach (MonoBehaviour c in go.GetComponentsInChildren<MonoBehaviour>().Where(c => c.gameObject == go))
        {
            // The lookup matches the exact argument types, so with no argument only a
            // parameterless overload is found.
            MethodInfo m = c.GetType().GetMethod(method, args.Select(a => a.GetType()).ToArray());
            if (m == null) continue;
            // An exception inside the method is printed, not rethrown, and frames still settle
            // afterwards.
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Console.WriteLine("Error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
            Host.Settle();
            // Only the first component with a matching method is called.
            return;
        }
        Console.WriteLine("No method " + method + " on " + objectName);
    }

    static void Show(string objectName)
    {
        // FindAny also searches hidden objects, which Find does not.
        GameObject go = Host.FindAny(objectName);
        if (go == null)
        {
            Console.WriteLine("No object " + objectName);
            return;
        }
        // Activating lets the Host run Awake on components not yet awoken, and prints the object
        // as shown if it was hidden.
        go.SetActive(true);
        Host.Settle();
    }

    public static void RegisterScenes()
    {
        // The splash component is told to go on to MainMenu.
        Host.Scene("Splash", () => new GameObject("Splash").AddComponent<MASHStartLoading>().SceneToLoad = "MainMenu");
        Host.Scene("MASHInGameLoading", () => new GameObject("Loading").AddComponent<MASHInGameLoading>());
        Host.Scene("MainMenu", MainMenu);
        Host.Scene("LevelSelection", LevelSelection);
        Host.Scene("Gameplay", Gameplay);
        Host.Scene("Store", Store);
        Host.Scene("ProductPurchase", ProductPurchase);
        Host.Scene("AdsTestScene", AdsTestScene);
    }

    static void MainMenu()
    {
        new GameObject("Ads").AddComponent<AdInitializer>();
        // The dialogue is built in the scene and then lifted out by Host.Prefab. It is never
        // awoken or updated itself; only copies instantiated from it are.
        GameObject dialogue = new GameObject("RatingDialogue");
        dialogue.AddComponent<RatingDialogueHandler>();
        RatingSystem rating = new GameObject("RatingSystem").AddComponent<RatingSystem>();
        rating.RatingDialoguePrefab = Host.Prefab(dialogue);
        // Each of the seven rating events gets a limit of 5.
        rating.RatingEvents = new[] { "StartButtonPress", "GameStart", "GameComplete", "GameFail", "MainMenuExit", "GameplayExit", "AnyCoinPurchase" }
            .Select(n => new RateEvent { RateEventName = n, RateEventLimit = 5 }).ToArray();
        new GameObject("MainMenuHandler").AddComponent<MainMenuHandler>();
        GameObject menu = new GameObject("MainMenu");
        menu.AddComponent<MainMenuButtons>();
        // The exit dialogue starts inactive, so its handler stays asleep until something shows it.
        menu.AddComponent<MainMenuBackHandler>().ExitDialogue = Hidden("ExitDialogue").AddComponent<ExitButtonMainMenuHandler>().gameObject;
        Child("MoreApps", menu);
        Child("Logo", menu);
        Child("RateUsDialogue", menu);
        GameObject rateUs = Child("Rate Us", menu);
        Label("Rate Us Label", rateUs);
        Label("Rate Us Shadow", rateUs);
    }

    static void LevelSelection()
    {
        GameObject screen = new GameObject("LevelSelection");
        SelectionSceneButtons buttons = screen.AddComponent<SelectionSceneButtons>();
        screen.AddComponent<SelectionScreenBackHandler>();
        GameObject style = Child("Levels", screen);
        buttons.LevelButtonStyleParents = new[] { style };
        // With getTotalNoOfLevels at 10, this builds Level1 to Level10 under Levels, each with a
        // Button and a Lock child.
        for (int i = 1; i <= MASHGameplaySettings.getTotalNoOfLevels(); i++)
        {
            GameObject button = Child("Level" + i, style);
            button.AddComponent<Button>();
            button.AddComponent<LevelSelectionButton>().Lock = Child("Lock", button);
        }
    }

    static void Gameplay()
    {
        GameObject screens = new GameObject("GameplayScreens");
        GameplayScreensHandler handler = screens.AddComponent<GameplayScreensHandler>();
        handler.GiveCardOnLevelComplete = true;
        Child("PauseScreen", screens);
        Child("GameCompleteScreen", screens);
        Child("GameFailScreen", screens);
        GameObject cards = Child("RandomCardScreen", screens);
        // The card screen is deactivated before its components are added, so they stay asleep
        // until it is shown.
        cards.SetActive(false);
        handler.RandomCardScreen = cards;
        RandomCardGiftGenerator gift = cards.AddComponent<RandomCardGiftGenerator>();
        // Tier(0, 1000, 1) yields coins 1000 and 2000 and diamonds 1 and 2.
        gift.Tiers = new[] { Tier(0, 1000, 1), Tier(1, 5000, 5) };
        gift.Buttons = new[] { Child("Card1", cards), Child("Card2", cards), Child("Card3", cards) };
        gift.DoneButton = Child("Done", cards);
        Label("RandomCardResult", cards);
        gift.GameObjectToRecieveMessageAfterGiftRecieve = screens;
        gift.Message = "GiftDidGivenNonStatic";
        // Gameplay gets its own purchase handler with the same two products, but with no product
        // UI attached.
        Products(new GameObject("Products"));
        // The object of the level number label also gets RefreshLevelNoOnStart.
        Label("LevelNo", new GameObject("HUD")).gameObject.AddComponent<RefreshLevelNoOnStart>();
        GameObject tutorialUI = new GameObject("Tutorial");
        TutotialManager tutorial = tutorialUI.AddComponent<TutotialManager>();
        tutorial.EnableTutorial = true;
        tutorial.TutorialUIParent = tutorialUI;
        // Both hints are children of the tutorial object, so hiding that object hides them too.
        tutorial.Tutorial = new[] { new TutorialHelp { HelpGO = Child("Hint1", tutorialUI), Delay = 1 }, new TutorialHelp { HelpGO = Child("Hint2", tutorialUI), Delay = 2 } };
        new GameObject("Back").AddComponent<GamePlaySceneBackHandler>().ExitDialogue = Hidden("ExitDialogue").AddComponent<ExitButtonGameplayHandler>().gameObject;
    }

    static void Store()
    {
        GameObject store = new GameObject("Store");
        store.AddComponent<StoreSceneHandler>();
        store.AddComponent<BackHandler>();
        CoinsDisplay(store);
    }

    static void ProductPurchase()
    {
        GameObject shop = new GameObject("Products");
        // Each product's info gets a child object whose ProductUI is filled with labels named
        // after the product, such as 'Extra Life Coins'.
        foreach (ProductInfo p in Products(shop).Products)
        {
            GameObject go = Child(p.ProductName, shop);
            p.DoesContainsUI = true;
            p.Product = go.AddComponent<ProductUI>();
            p.Product.Name = Label(p.ProductName + " Name", go);
            p.Product.PriceInCoins = Label(p.ProductName + " Coins", go);
            p.Product.PriceInDiamonds = Label(p.ProductName + " Diamonds", go);
            p.Product.ConsumablePurchasedCount = Label(p.ProductName + " Count", go);
            p.Product.NonConsumableLockedImage = Child(p.ProductName + " Locked", go);
            p.Product.NonConsumablePurchasedImage = Child(p.ProductName + " Purchased", go);
        }
        new GameObject("ProductScene").AddComponent<ProductSceneHandler>();
        CoinsDisplay(shop);
    }

    static void AdsTestScene()
    {
        GameObject test = new GameObject("AdsTest");
        test.AddComponent<AdsTestSceneHandler>();
        // The URL is fixed when the scene is built: the server set in Main, then the bundle id,
        // then .xml.
        test.AddComponent<AdvertisementSettingsReadTest>().url = AdvertisementHandler.AdSettingsServerURL + AdInitializer.GetbundleIdentifier() + ".xml";
        test.AddComponent<AppLovinTest>();
        test.AddComponent<GoogleAdMobTest>();
        test.AddComponent<UnityAdsRewardedButton>();
        test.AddComponent<UnitySingletonGetTest>();
        test.AddComponent<PersistanceStoragePath>();
    }

    static ProductsPurchaseHandler Products(GameObject go)
    {
        ProductsPurchaseHandler handler = go.AddComponent<ProductsPurchaseHandler>();
        // Extra Life is consumable and costs 5000 coins or 5 diamonds; Golden Car costs only 50
        // diamonds.
        handler.Products = new[]
        {
            new ProductInfo { ProductName = "Extra Life", Consumeable = true, PurchaseWithCoins = true, PurchaseWithDiamonds = true, PriceInCoins = 5000, PriceInDiamonds = 5 },
            new ProductInfo { ProductName = "Golden Car", PurchaseWithDiamonds = true, PriceInDiamonds = 50 }
        };
        return handler;
    }

    static RandomCardTier Tier(int id, int coins, int diamonds)
    {
        // Both tiers cover product ids 0 and 1, and the second id pays double the first.
        return new RandomCardTier { TierId = id, ProductIds = new[] { 0, 1 }, Coins = new[] { coins, 2 * coins }, Diamonds = new[] { diamonds, 2 * diamonds } };
    }

    static void CoinsDisplay(GameObject go)
    {
        CoinsDiamondsDisplayCount display = go.AddComponent<CoinsDiamondsDisplayCount>();
        display.CoinsCountDisplay = Label("Coins", go);
        display.DiamondsCountDisplay = Label("Diamonds", go);
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // Parenting goes through the transform, so the child counts as active only while its
        // parent is.
        go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        // Because this is set before the object joins a running scene, a build prints nothing for
        // it.
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Returns the Text, not its object, so callers reach the object through gameObject.
    /// </summary>
    static Text Label(string name, GameObject parent) { return Child(name, parent).AddComponent<Text>(); }
}
