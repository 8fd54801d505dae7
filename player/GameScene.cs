// The host's part of the game: what the Unity editor's scene and prefabs hold. It builds the
// scene (GameManager, Main Camera, the screen manager that opens MainMenu) and the prefabs the
// scripts load by name or hold in public fields, with blank placeholder art, their public fields
// set as the inspector would.
using UnityEngine;

public static class GameScene
{
	public static void Build()
	{
		// Engine is reset before anything is made, and PrefabMode stays true for every prefab up
		// to where it is set back to false, so only GameManager, Main Camera and ScreenManager are
		// made outside it.
		Engine.Reset();
		Engine.PrefabMode = true;
		// Three bare screen managers; ScreenLoader is wired below into most screens as their
		// options, help, info or sub-screen manager, while the other two host the shop notice and
		// the info popup.
		GameObject loader = Manager("ScreenLoader");
		GameObject infoShopManager = Manager("InfoShopManager");
		GameObject infoScreenManager = Manager("InfoScreenManager");

		// Held puts infoShop in slot 0 of the manager's list; its text and button are made as its
		// children so their taps reach it.
		infoShop notice = Held<infoShop>(infoShopManager, "infoShop");
		Text(notice.gameObject, "InfoText");
		Button(notice.gameObject, "CloseBtn");

		// DiceManager.UndoFarkle looks for an InfoScreen in slot 0 of a ScreenManager's list,
		// which Held fills here for InfoScreenManager.
		InfoScreen info = Held<InfoScreen>(infoScreenManager, "InfoScreen");
		info._tFarkle = Art("Farkle");
		info._tBG = Art("InfoBG");
		Animate(Image(info.gameObject, "BG"));
		Text(info.gameObject, "InfoText");
		Image(info.gameObject, "BGGrey");
		Button(info.gameObject, "SkipBtn");
		Button(info.gameObject, "SkipBtn1");

		// This one Die object is handed to both dice managers as _pDie; it needs the Rigidbody
		// because DiceObjectBet reads its face only once rigidbody.IsSleeping is true.
		GameObject die = new GameObject("Die") { tag = "Dice" };
		die.AddComponent<DiceObjectBet>();
		die.AddComponent<Rigidbody>();
		die.AddComponent<Collider>();
		die.AddComponent<Renderer>();
		die.transform.position = new Vector3(0, 0.5f, 0);
		GameObject freeRoll = new GameObject("FreeRoll") { tag = "Asthetic" };
		freeRoll.AddComponent<Renderer>();
		GameObject scoreText = new GameObject("ScoreText") { tag = "Asthetic" };
		scoreText.AddComponent<GUIText>();
		scoreText.AddComponent<ScoreTextAnim>();

		MainMenu(loader, infoShopManager);
		BetGame(loader);
		PlayAreaManager play = ScreenPrefab<PlayAreaManager>("PlayArea");
		// The shaker names must match what DiceObjectBet.Start finds: "DiceManager(Clone)" in the
		// plain mode and "BetDiceManager(Clone)" in Bet mode.
		play._pDiceManager = Dice<DiceManager>("DiceManager", die, freeRoll, infoScreenManager);
		play._pOptionsScrManager = loader;
		play._pSubScreenManager = infoShopManager;
		play._pScoreText = scoreText;
		PlayAreaItems(play.gameObject);
		Text(play.gameObject, "HighScore");
		Text(play.gameObject, "PowerUpCount");
		foreach (string name in new[] { "FarklePowerBtn", "FreeRollPowerBtn", "X2PowerBtn" }) Button(play.gameObject, name);
		for (int i = 1; i <= 3; i++) Image(play.gameObject, "PowerUpUsed" + i);

		BetPlayAreaManager bet = ScreenPrefab<BetPlayAreaManager>("PlayAreaBet");
		bet._pDiceManager = Dice<BetDiceManager>("BetDiceManager", die, freeRoll, infoScreenManager);
		// Chained assignment: the bet area uses ScreenLoader for both its options and its info
		// screen.
		bet._pOptionsScrManager = bet._pInfoScrManager = loader;
		bet._pSubScreenManager = infoShopManager;
		bet._pScoreText = scoreText;
		bet._LoadingTex = Art("Loading");
		PlayAreaItems(bet.gameObject);
		foreach (string name in new[] { "BetScore", "WinChip", "RoundCount", "BetChips" }) Text(bet.gameObject, name);
		Image(bet.gameObject, "BarTopLayer").transform.localScale = new Vector3(0.5f, 0.05f, 1);
		Button(bet.gameObject, "HomeBtn");

		GameComplete complete = ScreenPrefab<GameComplete>("GameComplete");
		BetGameComplete betComplete = ScreenPrefab<BetGameComplete>("BetGameComplete");
		// Chained assignment: both result screens use ScreenLoader as their sub-screen manager.
		complete._pSubScreenManager = betComplete._pSubScreenManager = loader;
		foreach (string name in new[] { "Score", "HighScore", "NewHighScore" }) Text(complete.gameObject, name);
		// BetGameComplete.ShowResult fills Score, BetScore and Result through FindChild, so these
		// children must keep these names.
		foreach (string name in new[] { "Result", "Score", "BetScore", "ChipCount" }) Text(betComplete.gameObject, name);
		foreach (GameObject screen in new[] { complete.gameObject, betComplete.gameObject })
		{
			Button(screen, "HomeBtn");
			Button(screen, "GetChips");
		}
		// Set once at build time on the text made above, so the prefab carries it.
		complete.transform.FindChild("NewHighScore").guiText.text = "New High Score!";

		// Both shops share one ShopManager layout; the flag decides which of the chip and power-up
		// controls start active.
		Shop("Shop", infoShopManager, false);
		Shop("ShopPowerUp", infoShopManager, true);

		StatsManager stats = ScreenPrefab<StatsManager>("Stats");
		// TableView is a separate object, not a child of Stats; CTableViewDelegate finds
		// GamesPlayed and HighScore under its own transform, so the two texts go under it.
		stats._pTableView = new GameObject("TableView");
		stats._pTableView.AddComponent<CTableViewDelegate>();
		Text(stats._pTableView, "GamesPlayed");
		Text(stats._pTableView, "HighScore");
		Button(stats.gameObject, "BackBtn");
		Button(stats.gameObject, "ClearBtn");

		HowToPlayManager help = ScreenPrefab<HowToPlayManager>("HowToPlay");
		Text(help.gameObject, "RulesText");
		Button(help.gameObject, "BackBtn");

		OptionsMenu options = ScreenPrefab<OptionsMenu>("Options");
		foreach (string name in new[] { "CloseBtn", "HomeBtn", "ShopBtn", "HowToPlayBtn" }) Button(options.gameObject, name);

		InfoQuit quit = ScreenPrefab<InfoQuit>("InfoQuit");
		Text(quit.gameObject, "InfoText");
		Animate(Image(quit.gameObject, "BG"));
		Button(quit.gameObject, "Yes");
		Button(quit.gameObject, "No");
		Engine.PrefabMode = false;

		GameObject gameManagerObj = new GameObject("GameManager");
		GameManager gameManager = gameManagerObj.AddComponent<GameManager>();
		gameManager._BgSound = gameManagerObj.AddComponent<AudioSource>();
		gameManager._BgSound.clip = new AudioClip { name = "Background" };
		gameManager._EffectSound = gameManagerObj.AddComponent<AudioSource>();
		// The effect clips are empty AudioClips carrying only their names, held in _EffectClips in
		// this order.
		string[] effects = { "Shutter", "Shaker", "DiceRoll", "Collect", "Warning", "FreeRoll", "Farkle", "Combo" };
		gameManager._EffectClips = System.Array.ConvertAll(effects, name => new AudioClip { name = name });

		// The MainCamera tag lets Camera.main return this object; DiceManager.PowerUpFreeRoll
		// reaches RayCastSelect through Camera.main, so both components belong on it.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<RayCastSelect>();
		// Runs last, once every prefab the menu may open already exists.
		new GameObject("ScreenManager").AddComponent<ScreenManager>().LoadScreen("MainMenu");
	}

	static void MainMenu(GameObject loader, GameObject infoShopManager)
	{
		MainMenuManager menu = ScreenPrefab<MainMenuManager>("MainMenu");
		GameObject m = menu.gameObject;
		menu._pHelpScrManager = loader;
		menu._pSubScreenManager = infoShopManager;
		Animate(Text(m, "ChipCount").gameObject);
		Text(m, "TimeText");
		string[] buttons = { "PlayBtn", "BetBtn", "GetBonus", "GetChips", "GetPowerUp", "HelpBtn", "StatsBtn",
			"AchivementsBtn", "GameCentreBtn", "RemoveAdsBtn", "RestoreBtn", "SoundOnBtn", "SoundOffBtn" };
		foreach (string name in buttons) Button(m, name).gameObject.tag = "Button";
		// These fields take the buttons just made, found by name under the menu.
		menu._pgetChips = m.transform.FindChild("GetChips").gameObject;
		menu._SoundOnBtn = m.transform.FindChild("SoundOnBtn").gameObject;
		menu._SoundOffBtn = m.transform.FindChild("SoundOffBtn").gameObject;
		menu._pCollectBonus = Image(m, "CollectBonus");
		// Each Dots call makes three images suffixed 1 to 3, e.g. GlowDot1Up1, GlowDot1Up2 and
		// GlowDot1Up3.
		menu._glowDots1Up = Dots(m, "GlowDot1Up");
		menu._glowDots1Down = Dots(m, "GlowDot1Down");
		menu._glowDotsRightUp = Dots(m, "GlowDotRightUp");
		menu._glowDotsRightDown = Dots(m, "GlowDotRightDown");
		menu._glowDotsUp = Dots(m, "GlowDotUp");
		menu._rotatingRing = new GameObject("RotatingRing");
		menu._rotatingRing.AddComponent<GUITexture>().texture = Art("Ring");
		menu._rotatingRing.AddComponent<RotationScript>()._layer = 1 << 10;
	}

	static void BetGame(GameObject loader)
	{
		BetGame bet = ScreenPrefab<BetGame>("BetGame");
		GameObject b = bet.gameObject;
		bet._btnEnable = Art("BetValueOn");
		bet._btnDisable = Art("BetValueOff");
		bet._pSubScreenManager = loader;
		// The min-bet button and its message are standalone objects held in fields, not children
		// of the screen.
		bet._goMinBetBtn = new GameObject("MinBetBtn");
		bet._goMinBetBtn.AddComponent<GUITexture>().texture = Art("MinBet");
		bet._goMinBetBtn.AddComponent<Collider>();
		bet._slidermsgDisplay = new GameObject("MinBetMessage");
		bet._slidermsgDisplay.AddComponent<GUIText>().text = "The minimum bet is 500 chips";
		Animate(Text(b, "ChipCount").gameObject);
		bet._BetChips = Text(b, "BetChips").gameObject;
		foreach (string name in new[] { "BetScore", "BetScoreMin", "BetScoreMax" }) Text(b, name);
		// Each label gets a text of that name and a button prefixed "BetValue-", e.g. "5000-1.5x"
		// gives "BetValue-5000-1.5x", whose disabled art is that name plus "Disabled".
		foreach (string target in new[] { "5000-1.5x", "5500-2.0x", "6000-3.0x", "7000-8.0x", "8000-15.0x", "9000-25.0x" })
		{
			Text(b, target);
			Button(b, "BetValue-" + target);
		}
		foreach (string name in new[] { "PlayBtn", "HomeBtn", "GetChips" }) Button(b, name);
		Image(b, "BGBetChips").AddComponent<GUIProgressBar>();
	}

	static void Shop(string screenName, GameObject infoShopManager, bool bPowerUps)
	{
		ShopManager shop = ScreenPrefab<ShopManager>(screenName);
		GameObject s = shop.gameObject;
		shop._pSubScreenManager = infoShopManager;
		Animate(Text(s, "ChipCount").gameObject);
		Text(s, "PowerUpCount");
		Text(s, "AdInfo").text = "Any purchase removes the ads";
		Image(s, "BGChipPackage");
		Image(s, "BGPowerUpPackage");
		foreach (string name in new[] { "BackBtn", "BtnBuyChips", "BtnBuyPowerUps" }) Button(s, name);
		// The five chip buy buttons start active only in the chip shop (bPowerUps false), and the
		// seven power-up items only in the power-up shop.
		for (int i = 1; i <= 5; i++) Button(s, "BuyBtn" + i).gameObject.SetActive(!bPowerUps);
		GameObject[] powerUpItems = { Button(s, "BuyBtnPowerUp").gameObject, Image(s, "BGInfoText1"), Image(s, "BGPowerUpBar"),
			Button(s, "BtnPowerUp+").gameObject, Button(s, "BtnPowerUp-").gameObject, Text(s, "BuyChipCount").gameObject, Text(s, "BuyPowerUpCount").gameObject };
		foreach (GameObject item in powerUpItems) item.SetActive(bPowerUps);
	}

	static void PlayAreaItems(GameObject screen)
	{
		screen.AddComponent<TileManager>();
		// Ten texts, Score1 to Score10, directly under the screen.
		for (int i = 1; i <= 10; i++) Text(screen, "Score" + i);
		Text(screen, "TotalScore");
		// Six texts, TurnScore0 to TurnScore5, grouped under their own TurnScore child rather than
		// the screen.
		GameObject turnScore = Child(screen, "TurnScore");
		for (int i = 0; i < 6; i++) Text(turnScore, "TurnScore" + i);
		Button(screen, "CollectBtn");
		Button(screen, "OptionsBtn");
	}

	/// <summary>
	/// The constraint admits BetDiceManager or a subclass such as DiceManager, so both areas share
	/// this setup; each call makes its own shaker object.
	/// </summary>
	static GameObject Dice<T>(string name, GameObject die, GameObject freeRoll, GameObject infoScreenManager) where T : BetDiceManager, new()
	{
		GameObject shaker = new GameObject(name) { tag = "Asthetic" };
		T dice = shaker.AddComponent<T>();
		shaker.AddComponent<AchivementsHandler>();
		shaker.AddComponent<Collider>();
		shaker.AddComponent<Renderer>();
		dice._pDie = die;
		dice._pFreeRoll = freeRoll;
		dice._pInfo = infoScreenManager;
		// A mask with only bit 9 set.
		dice._layer = 1 << 9;
		dice._tShakerNormal = Art("Shaker");
		dice._tShakerSelected = Art("ShakerSelected");
		dice._tFreeRoll = Art("FreeRollBadge");
		return shaker;
	}

	static GameObject Manager(string name)
	{
		GameObject manager = new GameObject(name);
		manager.AddComponent<ScreenManager>();
		return manager;
	}

	/// <summary>A popup manager's first screen, live as soon as the manager is instantiated.</summary>
	static T Held<T>(GameObject manager, string name) where T : GUIItemsManager, new()
	{
		T screen = Child(manager, name).AddComponent<T>();
		// Writes into the list ScreenManager already holds; if that list is null or empty, this
		// line throws.
		manager.GetComponent<ScreenManager>()._GUIItmManagerArr[0] = screen;
		return screen;
	}

	static T ScreenPrefab<T>(string name) where T : GUIItemsManager, new()
	{
		// Scripts look these up with "(Clone)" appended, as DataHandler.GetPlayAreaName and
		// DiceObjectBet.Start show.
		GameObject screen = new GameObject(name);
		Resources.Add(screen);
		return screen.AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// Buttons must be direct children of their screen: GUIItem sends a tap to the
		// GUIItemsManager on transform.parent.
		child.transform.parent = parent.transform;
		return child;
	}

	static GUIText Text(GameObject parent, string name)
	{
		return Child(parent, name).AddComponent<GUIText>();
	}

	static GameObject Image(GameObject parent, string name)
	{
		GameObject image = Child(parent, name);
		// The texture is named after the item, so each image's art can be told apart by name.
		image.AddComponent<GUITexture>().texture = Art(name);
		return image;
	}

	static GUIItemButton Button(GameObject parent, string name)
	{
		GUIItemButton button = Image(parent, name).AddComponent<GUIItemButton>();
		// The normal texture is the one Image just set; setDisabled swaps between it and the
		// Disabled art.
		button._texNormalState = button.guiTexture.texture;
		button._texDisabledState = Art(name + "Disabled");
		return button;
	}

	static GameObject[] Dots(GameObject parent, string name)
	{
		return new[] { Image(parent, name + "1"), Image(parent, name + "2"), Image(parent, name + "3") };
	}

	/// <summary>Entry and exit animations that keep the item where it stands.</summary>
	static void Animate(GameObject item)
	{
		foreach (MenuItemAnim anim in new MenuItemAnim[] { item.AddComponent<MenuItemEntryAnim>(), item.AddComponent<MenuItemExitAnim>() })
		{
			// Position and scale are read when Animate runs, so a later move of the item is not
			// followed.
			anim._EndPos = item.transform.position;
			anim._StartScale = anim._EndScale = item.transform.localScale;
		}
	}

	static Texture2D Art(string name)
	{
		// Each call makes a new 1x1 texture, so equal names still give distinct objects.
		return new Texture2D(1, 1) { name = name };
	}
}
