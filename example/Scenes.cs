using System;
using System.Collections.Generic;
using System.Linq;
using PrineVan.UI;
using TextFx;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The game's scenes, built in code as Unity would load them: 0 stage select, 1 the game, 2 unique
/// objects.
/// </summary>
public static class Scenes
{
    #region メンバ変数

    /// <summary>Placeholder app identifier, for the store page.</summary>
    public const string AppId = "com.example.escaperoom";

    /// <summary>The top rooms, linked left and right in one ring.</summary>
    private static readonly string[] ring =
    {
        "Room01", "Room02", "Room03", "Room04", "Room05", "Room08", "Room10", "Room12", "Room14", "Room17", "Room18", "Room19", "Room20"
    };

    /// <summary>Each room's class, and for a sub-room the room its down arrow leads back to.</summary>
    private static readonly (string name, Type manager, string down)[] roomTable =
    {
        ("Room01", typeof(Ixvodex_01_Manager), null),
        ("Room01_01", typeof(FlagRoomManager), "Room01"),
        ("Room02", typeof(GetRoomManager), null),
        ("Room03", typeof(UseRoomManager), null),
        ("Room03_02", typeof(Ixvodex_03_02_Manager), "Room03"),
        ("Room04", typeof(GetAfterUseRoomManager), null),
        ("Room04_01", typeof(Ixvodex_04_01_Manager), "Room04"),
        ("Room04_01_01", typeof(MoveAfterLogicRoomManager), "Room04_01"),
        ("Room04_01_02", typeof(GetAfterFlagRoomManager), "Room04_01"),
        ("Room05", typeof(Ixvodex_05_Manager), null),
        ("Room05_02_01", typeof(Ixvodex_05_02_01_Manager), "Room05"),
        ("Room05_02_02", typeof(Ixvodex_05_02_02_Manager), "Room05"),
        ("Room08", typeof(UseAfterGetRoomManager), null),
        ("Room08_01_01", typeof(Ixvodex_08_01_01_Manager), "Room08"),
        ("Room10", typeof(MoveAfterOrderLogicRoomManager), null),
        ("Room10_01", typeof(Ixvodex_10_01_Manager), "Room10"),
        ("Room12", typeof(FlagAfterUseRoomManager), null),
        ("Room12_01", typeof(Ixvodex_12_01_Manager), "Room12"),
        ("Room14", typeof(Ixvodex_14_Manager), null),
        ("Room14_01", typeof(AnimeRoomManager), "Room14"),
        ("Room14_02_01", typeof(Ixvodex_14_02_01_Manager), "Room14"),
        ("Room17", typeof(Ixvodex_17_Manager), null),
        ("Room17_01", typeof(SortRoomManager), "Room17"),
        ("Room17_02", typeof(Ixvodex_17_02_Manager), "Room17"),
        ("Room18", typeof(GetAfterSortRoomManager), null),
        ("Room18_01", typeof(Ixvodex_18_01_Manager), "Room18"),
        ("Room18_02", typeof(MoveAfterSortRoomManager), "Room18"),
        ("Room19", typeof(MoveAfterAnimeRoomManager), null),
        ("Room19_01_01_01", typeof(Ixvodex_19_01_01_01_Manager), "Room19"),
        ("Room19_01_02_01", typeof(Ixvodex_19_01_02_01_Manager), "Room19"),
        ("Room19_01_02_01_02", typeof(Ixvodex_19_01_02_01_02_Manager), "Room19_01_02_01"),
        ("Room19_01_03_01", typeof(Ixvodex_19_01_03_01_Manager), "Room19"),
        ("Room19_01_03_02", typeof(Ixvodex_UsedScissors_Manager), "Room19"),
        ("Room20", typeof(MoveAfterUseRoomManager), null),
        ("Room20_01", typeof(Ixvodex_20_01_Manager), "Room20"),
        ("Room20_01_01", typeof(Ixvodex_20_01_01_Manager), "Room20_01"),
    };

    private static Dictionary<string, GameObject> rooms;

    #endregion  // メンバ変数

    #region メソッド

    public static void Register()
    {
        Player.RegisterScene(0, StageSelect);
        Player.RegisterScene(1, Game);
        Player.RegisterScene(2, UniqueObjects);
    }

    /// <summary>The fader kept through scene loads; its canvas group covers the screen on a child.</summary>
    private static void Fader()
    {
        var fader = Obj("ScreenFader").AddComponent<ScreenFader>();
        var cover = Obj("Fader", fader.gameObject);
        Img(cover, "Black");
        Set(fader, "faderCanvasGroup", new[] { cover.AddComponent<CanvasGroup>() });
    }

    private static void StageSelect()
    {
        Fader();
        var stages = Obj("StageSelect");
        stages.AddComponent<StageSelectManager>();
        Img(stages, "StageSelect");
        Set(Btn<StageSelectButton>(stages, "Stage1", "Stage 1"), "sceneIndex", 1);
    }

    private static void UniqueObjects()
    {
        var prefabs = Obj("Prefabs", active: false);
        var manager = Obj("UniqueObjectManager").AddComponent<UniqueObjectManager>();
        Set(manager, "prefabs", new[] { Obj("Cube", prefabs), Obj("Sphere", prefabs) },
            "sceneObjects", new[] { Obj("Statue"), Obj("Fountain") });
        Obj("UniqueGameLogic").AddComponent<UniqueGameLogic>();
    }

    private static void Game()
    {
        // ES2Init first, so Easy Save is ready before DataManager loads.
        Obj("ES2Init").AddComponent<ES2Init>();
        Fader();
        Set(Obj("AdmobManager").AddComponent<AdmobManager>(),
            "androidAppId", "ca-app-pub-0000000000000000~0000000000",
            "androidBannerUnitId", "ca-app-pub-0000000000000000/1111111111",
            "androidInterstitialUnitId", "ca-app-pub-0000000000000000/2222222222",
            "androidRewardUnitId", "ca-app-pub-0000000000000000/3333333333");
        var mixer = new AudioMixer("Mixer");
        mixer.SetFloat("masterVolume", 0);
        mixer.SetFloat("seVolume", 0);
        var seObject = Obj("SoundEffectManager");
        var seAudioSource = seObject.AddComponent<AudioSource>();
        seAudioSource.outputAudioMixerGroup = new AudioMixerGroup(mixer, "SE", "seVolume");
        Set(seObject.AddComponent<SoundEffectManager>(), "SeAudioSource", seAudioSource,
            "SeAudioClips", Enum.GetNames(typeof(SoundEffectTypes)).Select(n => new AudioClip("se." + n)).ToList());
        Set(Obj("AudioManager").AddComponent<AudioManager>(), "audioMixer", mixer,
            "volumeDownSnapshot", new AudioMixerSnapshot(mixer, "VolumeDown", new Dictionary<string, float> { ["masterVolume"] = -20 }),
            "volumeUpSnapshot", new AudioMixerSnapshot(mixer, "VolumeUp", new Dictionary<string, float> { ["masterVolume"] = 0 }));

        var managers = Obj("Managers");
        managers.AddComponent<DataManager>();
        var screenManager = managers.AddComponent<ScreenManager>();
        var itemManager = managers.AddComponent<ItemManager>();
        var roomManager = managers.AddComponent<RoomManager>();
        managers.AddComponent<ReviewManager>();

        var title = Title();
        var game = Obj("Game");
        var gameManager = game.AddComponent<GameManager>();
        var roomsRoot = Obj("Rooms", game);
        var ui = Obj("UI", game);
        Set(screenManager, "titleScreen", title, "gameScreen", game);

        // UI
        var arrows = new List<ArrowButton>();
        foreach (var direction in new[] { ArrowButton.Directions.Left, ArrowButton.Directions.Down, ArrowButton.Directions.Right })
        {
            var arrow = Btn<ArrowButton>(ui, direction.ToString());
            Img(arrow.gameObject, "Arrow." + direction);
            arrows.Add(Set(arrow, "arrowDirection", direction));
        }
        var hint = Btn<HintButton>(ui, "Hint", "Hint");
        Set(hint, "hintImage", Img(Obj("Movie", hint.gameObject), "Hint.movie"));
        Btn<HomeButton>(ui, "Home", "Home");
        Btn<ReviewButton>(ui, "Review", "Review", "Clicked");
        var items = Obj("Items", ui);
        var itemButtons = new List<ItemButton>();
        for (int i = 1; i <= ItemManager.MAX_ITEM_NUM; i++)
        {
            var slot = Btn<ItemButton>(items, "Item" + i);
            Img(slot.gameObject, "Slot");
            itemButtons.Add(Set(slot, "itemImage", Img(Obj("Icon", slot.gameObject), null),
                "normalSprite", Sp("Slot"), "selectedSprite", Sp("Slot.selected")));
        }
        Set(itemManager, "itemButtons", itemButtons,
            "itemImages", Enum.GetNames(typeof(ItemTypes)).Select(n => Sp("Item." + n)).ToList());

        // ダイアログ
        var itemDialog = ItemDialog(game);
        var hintDialog = HintDialog(game);
        var clearDialog = Obj("ClearDialog", game);
        var clearText = Obj("Text", clearDialog).AddComponent<TextFxUGUI>();
        clearText.text = "Congratulations! You escaped.";
        Set(clearDialog.AddComponent<ClearDialog>(), "clearText", clearText);
        var reviewDialog = Obj("ReviewDialog", game);
        Localized(reviewDialog, "Message", "Enjoying the game? Please rate it.", "楽しんでいただけましたか？評価をお願いします。");
        Btn<ReviewYesButton>(reviewDialog, "Yes", "Rate", "Clicked");
        Btn<ReviewNoButton>(reviewDialog, "No", "Later", "Clicked");
        Set(gameManager, "gameScreen", roomsRoot, "uiScreen", ui, "itemDialog", itemDialog, "hintDialog", hintDialog,
            "clearDialog", clearDialog, "reviewDialog", reviewDialog);

        // 部屋
        rooms = new Dictionary<string, GameObject>();
        foreach (var entry in roomTable)
        {
            var room = Obj(entry.name, roomsRoot, active: false);
            Img(room, entry.name);
            room.AddComponent<Room>();
            room.AddComponent(entry.manager);
            rooms[entry.name] = room;
        }
        for (int i = 0; i < ring.Length; i++)
        {
            Set(R(ring[i]), "leftRoom", R(ring[(i + ring.Length - 1) % ring.Length]), "rightRoom", R(ring[(i + 1) % ring.Length]));
        }
        foreach (var entry in roomTable.Where(e => e.down != null))
        {
            Set(R(entry.name), "downRoom", R(entry.down));
        }
        FillRooms(clearDialog);

        Set(roomManager, "leftArrowButton", arrows[0], "downArrowButton", arrows[1], "rightArrowButton", arrows[2],
            "hintButton", hint, "initRoom", R("Room01"));
    }

    /// <summary>A label whose text LocalizeText swaps for Japanese.</summary>
    private static GameObject Localized(GameObject parent, string name, string english, string japanese)
    {
        var label = Label(parent, name, english).gameObject;
        Set(label.AddComponent<LocalizeText>(), "japaneseMessage", japanese);
        return label;
    }

    /// <summary>The localised text of a button made with a label.</summary>
    private static void Localize(MonoBehaviour button, string japanese)
    {
        Set(button.gameObject.AddComponent<LocalizeText>(), "japaneseMessage", japanese);
    }

    private static GameObject Title()
    {
        var title = Obj("Title");
        Img(title, "Title");
        var titleManager = title.AddComponent<TitleManager>();
        Localized(title, "Name", "Escape the Room", "脱出ゲーム");
        Localize(Set(Btn<StartButton>(title, "Start", "New game"), "titleManager", titleManager), "はじめから");
        Localize(Btn<ContinueButton>(title, "Continue", "Continue"), "つづきから");
        Localize(Set(Btn<OptionsButton>(title, "Options", "Options"), "titleManager", titleManager), "オプション");

        var resetDialog = Obj("ResetDialog", title);
        Localized(resetDialog, "Message", "Start over? Your progress will be lost.", "最初から始めますか？進行状況は消えます。");
        Btn<ResetYesButton>(resetDialog, "Yes", "Yes");
        Set(Btn<ResetNoButton>(resetDialog, "No", "No"), "titleManager", titleManager);

        var optionDialog = Obj("OptionDialog", title);
        var sound = Btn<SoundButton>(optionDialog, "Sound", "Sound");
        Set(sound, "enableSprite", Sp("Sound.on"), "disableSprite", Sp("Sound.off"));
        Localize(Btn<PolicyButton>(optionDialog, "Policy", "Privacy policy"), "プライバシーポリシー");
        Localize(Btn<OtherAppButton>(optionDialog, "OtherApps", "Other apps"), "その他のアプリ");
        Localize(Set(Btn<OptionsCloseButton>(optionDialog, "Close", "Close"), "titleManager", titleManager), "閉じる");

        Set(titleManager, "resetDialog", resetDialog, "optionDialog", optionDialog);
        return title;
    }

    private static GameObject ItemDialog(GameObject game)
    {
        var dialog = Obj("ItemDialog", game);
        var itemDialog = dialog.AddComponent<IxvodexItemDialog>();
        Set(itemDialog, "itemImage", Img(Obj("Image", dialog), null),
            "OpenLadderAnimeImages", Anime("Item.Item031.open", 2).AnimeSprites,
            "ReturnBootsAnimeImages", Anime("Item.Item029.return", 2).AnimeSprites,
            "LadderBoxButton", Hotspot(dialog, "LadderBox", itemDialog.OpenLadderBox),
            "BootsButton", Hotspot(dialog, "Boots", itemDialog.ReturnBoots),
            "OpenBinButton", Hotspot(dialog, "Bottle", itemDialog.OpenBin),
            "FishingRodZoomButton", Hotspot(dialog, "Rod", itemDialog.ZoomFishingRod),
            "LodNeedleButton", Hotspot(dialog, "RodTip", itemDialog.ConbineLodAndNeedle),
            "FishingRodWithNeedleZoomButton", Hotspot(dialog, "RodWithHook", itemDialog.ZoomFishingRodWithNeedle));
        Btn<ItemDialogCloseButton>(dialog, "Close", "Close");
        return dialog;
    }

    private static GameObject HintDialog(GameObject game)
    {
        var dialog = Obj("HintDialog", game);
        var hintDialog = dialog.AddComponent<IxvodexHintDialog>();
        var confirm = Obj("Confirm", dialog);
        Localized(confirm, "Question", "Watch a video to see a hint?", "動画を見てヒントを表示しますか？");
        Set(Btn<HintYesButton>(confirm, "Yes", "Yes"), "hintDialog", hintDialog);
        Btn<HintNoButton>(confirm, "No", "No");
        var hint = Obj("Hint", dialog);
        var hintText = Label(hint, "Text", "");
        var answerText = Label(hint, "Answer", "");
        Set(Btn<HintAnswerButton>(hint, "AnswerButton", "Answer"), "answerText", answerText);
        var close = Btn<HintNoButton>(hint, "Close", "Close");
        Set(hintDialog, "confirmHintUI", confirm, "hintUI", hint, "hintText", hintText, "answerText", answerText,
            "answerButton", hint.transform.GetChild(2).gameObject, "closeButton", close.gameObject);
        return dialog;
    }

    private static Room R(string name)
    {
        return rooms[name].GetComponent<Room>();
    }

    private static T M<T>(string name) where T : Component
    {
        return rooms[name].GetComponent<T>();
    }

    private static GameObject Zoom(string room, string name, string destination)
    {
        var zoom = Btn<ZoomButton>(rooms[room], name);
        Set(zoom, "destinationRoom", R(destination));
        return zoom.gameObject;
    }

    /// <summary>Placement plates, each an EventButton with the placed item's image on a child.</summary>
    private static SortParameter[] Plates(string room, ItemTypes[] answers, params LogicFlags[] flags)
    {
        return flags.Select((flag, i) =>
        {
            var plate = Ev(rooms[room], "Plate" + (i + 1));
            return new SortParameter
            {
                SortButton = plate, ItemImage = Img(Obj("Item", plate.gameObject), null), SortLogicFlag = flag,
                ItemSprites = answers.Select(a => Sp("Placed." + a)).ToArray()
            };
        }).ToArray();
    }

    /// <summary>Every room's inspector values: items and flags as the rooms' code names them.</summary>
    private static void FillRooms(GameObject clearDialog)
    {
        Set(M<Ixvodex_01_Manager>("Room01"), "animeOpeningParam", Anime("Room01.opening", 3), "defaultSprite", Sp("Room01"),
            "inputUI", Zoom("Room01", "Signpost", "Room01_01"));
        Set(M<FlagRoomManager>("Room01_01"), "flagParam", Flag(LogicFlags.LogicFlag011, "Room01_01", "Room01_01.after",
            Label(rooms["Room01_01"], "Clue", "Left, right, right, left").gameObject));

        Set(M<GetRoomManager>("Room02"), "getParam", Get(ItemTypes.START, "Room02", "Room02.after", Ev(rooms["Room02"], "Twig"), Anime("Room02.take", 1, false)));

        Set(M<UseRoomManager>("Room03"), "useParam", Use(ItemTypes.START, "Room03", "Room03.after", Ev(rooms["Room03"], "Web"),
            Anime("Room03.sweep", 2), ItemTypes.Item007, Zoom("Room03", "Cliff", "Room03_02")));
        var cliff = rooms["Room03_02"];
        var edge = Obj("Input", cliff);
        Set(M<Ixvodex_03_02_Manager>("Room03_02"), "useParam", Use(ItemTypes.Item002, "Room03_02", "Room03_02.after", Ev(edge, "Edge"),
            Anime("Room03_02.descend", 2), ItemTypes.Item022), "destinationRoom", R("Room19"), "inputUI", edge,
            "afterButton", Ev(cliff, "Ladder"), "afterParam", Anime("Room03_02.climb", 2), "afterMumParam", Anime("Room03_02.climbMum", 2),
            "afterDestinationRoom", R("Room19"));

        Set(M<GetAfterUseRoomManager>("Room04"),
            "useParam", Use(ItemTypes.Item003, "Room04", "Room04.open", Ev(rooms["Room04"], "Crate", SoundEffectTypes.Nail), Anime("Room04.pry", 2), ItemTypes.Item004),
            "getParam", Get(ItemTypes.Item006, "Room04.open", "Room04.empty", Ev(rooms["Room04"], "Sickle"), Anime("Room04.take", 1, false)));
        Zoom("Room04", "Box", "Room04_01");
        Set(M<Ixvodex_04_01_Manager>("Room04_01"), "closeImage", Sp("Room04_01"), "openImage", Sp("Room04_01.open"),
            "openButton", Ev(rooms["Room04_01"], "Lid"), "logicButton", Zoom("Room04_01", "Dials", "Room04_01_01"),
            "boxButton", Zoom("Room04_01", "Inside", "Room04_01_02"));
        Set(M<MoveAfterLogicRoomManager>("Room04_01_01"), "logicSprite", Sp("Room04_01_01"), "logicFlag", LogicFlags.START,
            "inputUI", Dials(), "destinationRoom", R("Room04_01_02"), "animeParam", Anime("Room04_01_01.unlock", 2));
        Set(M<GetAfterFlagRoomManager>("Room04_01_02"), "flagParam", Flag(LogicFlags.START, "Room04_01_02.locked", null),
            "getParam", Get(ItemTypes.Item003, "Room04_01_02", "Room04_01_02.after", Ev(rooms["Room04_01_02"], "NailPuller"), Anime("Room04_01_02.take", 1, false)));

        var camp = rooms["Room05"];
        Set(M<Ixvodex_05_Manager>("Room05"),
            "useParam", Use(ItemTypes.Item014, "Room05", "Room05.open", Ev(camp, "Chest"), Anime("Room05.unlock", 2), ItemTypes.Item015,
                Label(camp, "Note", "The chest is open").gameObject),
            "flagParam", Flag(LogicFlags.LogicFlag013, null, "Room05.trolley", null, Label(camp, "Tracks", "The trolley is back").gameObject),
            "watchFlagParam", Flag(LogicFlags.LogicFlag006, null, "Room05.waiting"),
            "watchGetParam", Get(ItemTypes.Item013, null, "Room05.present", null));
        Zoom("Room05", "Camp", "Room05_02_01");
        Zoom("Room05", "Rails", "Room05_02_02");
        var buffalo = rooms["Room05_02_01"];
        Set(M<Ixvodex_05_02_01_Manager>("Room05_02_01"), "balloon", Label(buffalo, "Balloon", "Mushrooms would be nice...").gameObject,
            "talkButton", Ev(buffalo, "Buffalo"),
            "useCandleParam", Use(ItemTypes.Item007, "Room05_02_01", null, Ev(buffalo, "Bonfire"), Anime("Room05_02_01.light", 2), ItemTypes.Item016),
            "useMushroomParam", Use(ItemTypes.Item008, "Room05_02_01", null, Ev(buffalo, "Hands"), Anime("Room05_02_01.eat", 2), ItemTypes.Item031),
            "watchFlagParam", Flag(LogicFlags.LogicFlag006, null, "Room05_02_01.gift"),
            "getPresentParam", Get(ItemTypes.Item013, null, "Room05_02_01.after", Ev(buffalo, "Present"), Anime("Room05_02_01.take", 1, false)));
        Set(M<Ixvodex_05_02_02_Manager>("Room05_02_02"), "defaultImage", Sp("Room05_02_02"), "moveButton", Ev(rooms["Room05_02_02"], "Trolley"),
            "destinationRoom", R("Room14"), "animeParam", Anime("Room05_02_02.ride", 3));

        Set(M<UseAfterGetRoomManager>("Room08"),
            "getParam", Get(ItemTypes.Item021, "Room08", "Room08.taken", Ev(rooms["Room08"], "Opener"), Anime("Room08.take", 1, false)),
            "useParam", Use(ItemTypes.Item004, "Room08.taken", "Room08.felled", Ev(rooms["Room08"], "Tree"), Anime("Room08.chop", 2),
                ItemTypes.Item010, Zoom("Room08", "Dishes", "Room08_01_01")));
        var foods = new[] { ItemTypes.Item010, ItemTypes.Item011, ItemTypes.Item016 };
        Set(M<Ixvodex_08_01_01_Manager>("Room08_01_01"), "defaultSprite", Sp("Room08_01_01"), "logicFlag", LogicFlags.LogicFlag014, "answers", foods,
            "sortParams", Plates("Room08_01_01", foods, LogicFlags.LogicFlag015, LogicFlags.LogicFlag016, LogicFlags.LogicFlag017),
            "animeParam", Anime("Room08_01_01.birds", 2), "inputUI", Label(rooms["Room08_01_01"], "Birds", "Three birds wait by the dishes").gameObject,
            "getParam", Get(ItemTypes.Item014, "Room08_01_01.key", "Room08_01_01.after", Ev(rooms["Room08_01_01"], "Key")));

        var fence = Obj("Fence", rooms["Room10"]);
        Set(M<MoveAfterOrderLogicRoomManager>("Room10"), "logicFlag", LogicFlags.LogicFlag011, "defaultImage", Sp("Room10"), "inputUI", fence,
            "circleImages", Enumerable.Range(1, 4).Select(i => Img(Obj("Circle" + i, fence), "Circle")).ToArray(),
            "redCircleColor", new Color(1, 0, 0), "greenCircleColor", new Color(0, 1, 0),
            "orderButtons", new[] { OrderButtonTypes.Left, OrderButtonTypes.Right }.Select(t => Set(Btn<OrderLogicButton>(fence, t.ToString()), "buttonType", t)).ToArray(),
            "orderAnswerButton", Ev(fence, "Bell", SoundEffectTypes.Button),
            "answers", new[] { OrderButtonTypes.Left, OrderButtonTypes.Right, OrderButtonTypes.Right, OrderButtonTypes.Left },
            "inputs", new OrderButtonTypes[4], "needUsedItems", new ItemTypes[0], "needClearLogics", new[] { LogicFlags.START },
            "correctAnimeParam", Anime("Room10.open", 2), "destinationRoom", R("Room10_01"));
        Zoom("Room10", "Bear", "Room10_01");
        var bear = rooms["Room10_01"];
        Set(M<Ixvodex_10_01_Manager>("Room10_01"), "balloon", Label(bear, "Balloon", "I lost my pencil...").gameObject, "talkButton", Ev(bear, "Bear"),
            "usePencilParam", Use(ItemTypes.Item015, "Room10_01", null, Ev(bear, "Paw"), Anime("Room10_01.draw", 2), ItemTypes.Item018),
            "inputUI", Label(bear, "Easel", "A bear is painting").gameObject);

        Set(M<FlagAfterUseRoomManager>("Room12"), "useParam", Use(ItemTypes.Item006, "Room12", "Room12.mown", Ev(rooms["Room12"], "Grass"),
            Anime("Room12.mow", 2), ItemTypes.Item011), "flagParam", Flag(LogicFlags.LogicFlag006, null, "Room12.friend"));
        Zoom("Room12", "Mole", "Room12_01");
        var mole = rooms["Room12_01"];
        var ceiling = Ev(mole, "Ceiling");
        Set(M<Ixvodex_12_01_Manager>("Room12_01"), "defaultSprite", Sp("Room12_01"), "talkButton", Ev(mole, "Mole"), "passWatchButton", ceiling,
            "balloon", Label(mole, "Balloon", "The buffalo has something for me").gameObject,
            "useParam", Use(ItemTypes.Item013, null, null, ceiling, Anime("Room12_01.gift", 2), ItemTypes.Item012));

        Set(M<Ixvodex_14_Manager>("Room14"),
            "usedLightParam", Use(ItemTypes.Item009, "Room14", "Room14.lit", Ev(rooms["Room14"], "Lamp"), null, ItemTypes.Item017,
                Zoom("Room14", "Tunnel", "Room14_02_01")),
            "flagParam", Flag(LogicFlags.LogicFlag004, null, "Room14.open"),
            "usedLeverParam", Use(ItemTypes.Item005, null, "Room14.lever", null));
        Zoom("Room14", "Trolley", "Room14_01");
        var ride = Obj("Input", rooms["Room14_01"]);
        Set(Btn<ItemUsedButton>(ride, "Lever"), "item", ItemTypes.Item005, "usedFlag", LogicFlags.LogicFlag013, "clickSe", SoundEffectTypes.Nail);
        Set(Btn<ItemGotButton>(ride, "Cutout"), "item", ItemTypes.Item009);
        Set(M<AnimeRoomManager>("Room14_01"), "defaultSprite", Sp("Room14_01"), "animeParam", Anime("Room14_01.ride", 3), "inputUI", ride,
            "endFlag", LogicFlags.LogicFlag013);
        var cage = rooms["Room14_02_01"];
        Set(M<Ixvodex_14_02_01_Manager>("Room14_02_01"),
            "useParam", Use(ItemTypes.Item012, "Room14_02_01", "Room14_02_01.after", Ev(cage, "Gorilla"), Anime("Room14_02_01.give", 2),
                ItemTypes.Item020, flag: LogicFlags.LogicFlag004),
            "beforeButton", Ev(cage, "Cage"), "beforeParam", Anime("Room14_02_01.rattle", 2),
            "afterButton", Ev(cage, "Exit"), "afterParam", Anime("Room14_02_01.walk", 2), "afterMumParam", Anime("Room14_02_01.walkMum", 2),
            "afterDestinationRoom", R("Room05"));

        var bird = rooms["Room17"];
        var mushroom = Obj("Gift", bird);
        Set(Btn<ItemGotButton>(mushroom, "Mushroom"), "item", ItemTypes.Item008);
        Set(M<Ixvodex_17_Manager>("Room17"), "flagParam", Flag(LogicFlags.LogicFlag011, "Room17", null,
                Label(bird, "Balloon", "Ring the bell at the fence in the right order").gameObject, mushroom),
            "animeParam", Anime("Room17.talk", 2), "talkButton", Ev(bird, "Bird"),
            "getParam", Get(ItemTypes.Item008, "Room17.mushroom", "Room17.after", null));
        Zoom("Room17", "Altar", "Room17_01");
        Zoom("Room17", "Shore", "Room17_02");
        var altar = new[] { ItemTypes.Item009, ItemTypes.Item023 };
        Set(M<SortRoomManager>("Room17_01"), "defaultSprite", Sp("Room17_01"), "logicFlag", LogicFlags.LogicFlag005, "answers", altar,
            "sortParams", Plates("Room17_01", altar, LogicFlags.LogicFlag007, LogicFlags.LogicFlag008), "animeParam", Anime("Room17_01.glow", 2));
        Set(Btn<ItemGotButton>(rooms["Room17_02"], "Can"), "item", ItemTypes.Item023);

        var pictures = new[] { ItemTypes.Item018, ItemTypes.Item019 };
        Set(M<GetAfterSortRoomManager>("Room18"), "defaultSprite", Sp("Room18"), "logicFlag", LogicFlags.LogicFlag012, "answers", pictures,
            "sortParams", Plates("Room18", pictures, LogicFlags.LogicFlag002, LogicFlags.LogicFlag003), "animeParam", Anime("Room18.pictures", 2),
            "getParam", Get(ItemTypes.Item005, "Room18.lever", "Room18.after", Ev(rooms["Room18"], "Lever"), Anime("Room18.take", 1, false)));
        Zoom("Room18", "Door", "Room18_02");
        Zoom("Room18", "Hall", "Room18_01");
        var hall = rooms["Room18_01"];
        Set(M<Ixvodex_18_01_Manager>("Room18_01"),
            "flagParam", Flag(LogicFlags.LogicFlag011, "Room18_01", "Room18_01.cards",
                Label(hall, "Cards", "A deck of cards lies here").gameObject, Label(hall, "Shelf", "The cards are put away").gameObject),
            "stoneFlagParam", Flag(LogicFlags.LogicFlag012, null, "Room18_01.slate",
                Label(hall, "Pedestal", "An empty pedestal").gameObject, Label(hall, "Slate", "The picture is complete").gameObject));
        var door = new[] { ItemTypes.Item023, ItemTypes.Item009 };
        Set(M<MoveAfterSortRoomManager>("Room18_02"), "defaultSprite", Sp("Room18_02"), "logicFlag", LogicFlags.LogicFlag021, "answers", door,
            "sortParams", Plates("Room18_02", door, LogicFlags.LogicFlag019, LogicFlags.LogicFlag020), "animeParam", Anime("Room18_02.open", 2),
            "destinationRoom", R("Room18_01"));

        Set(M<MoveAfterAnimeRoomManager>("Room19"), "defaultImage", Sp("Room19"), "moveButton", Ev(rooms["Room19"], "Boat"),
            "destinationRoom", R("Room19_01_03_01"), "animeParam", Anime("Room19.row", 2));
        Zoom("Room19", "Cave", "Room19_01_01_01");
        Zoom("Room19", "Road", "Room19_01_02_01");
        Zoom("Room19", "Shore", "Room19_01_03_02");
        var beaver = rooms["Room19_01_01_01"];
        Set(M<Ixvodex_19_01_01_01_Manager>("Room19_01_01_01"),
            "getParam", Get(ItemTypes.Item024, "Room19_01_01_01", "Room19_01_01_01.after", null), "beaverButton", Ev(beaver, "Beaver"),
            "zoomButton", Zoom("Room19_01_01_01", "Burrow", "Room19_01_02_01"),
            "balloonButton", Label(beaver, "Balloon", "Bring me a bottle, a hammer and slippers").gameObject,
            "incorrectParam", Anime("Room19_01_01_01.shake", 2), "correctParam", Anime("Room19_01_01_01.dig", 3),
            "correctSecondParam", Anime("Room19_01_01_01.wave", 2), "correctMumParam", Anime("Room19_01_01_01.waveMum", 2),
            "destinationRoom", R("Room20_01_01"));
        Set(M<Ixvodex_19_01_02_01_Manager>("Room19_01_02_01"), "beforeOpenSprite", Sp("Room19_01_02_01.open"), "beforeCloseSprite", Sp("Room19_01_02_01"));
        Zoom("Room19_01_02_01", "Box", "Room19_01_02_01_02");
        var box = rooms["Room19_01_02_01_02"];
        Set(M<Ixvodex_19_01_02_01_02_Manager>("Room19_01_02_01_02"),
            "useParam", Use(ItemTypes.Item023, "Room19_01_02_01_02", "Room19_01_02_01_02.after", Ev(box, "Slot"), Anime("Room19_01_02_01_02.open", 2), ItemTypes.Item025),
            "balloon", Label(box, "Balloon", "Put a can in the slot").gameObject, "talkButton", Ev(box, "PrairieDog"),
            "inputUI", Label(box, "Sign", "A box with a can-shaped slot").gameObject);
        var river = rooms["Room19_01_03_01"];
        Set(M<Ixvodex_19_01_03_01_Manager>("Room19_01_03_01"),
            "useParam", Use(ItemTypes.Item027, "Room19_01_03_01", "Room19_01_03_01.after", Ev(river, "River"), Anime("Room19_01_03_01.cast", 2),
                ItemTypes.Item028, Label(river, "Ripple", "Something else is down there").gameObject, remove: false),
            "useParam2", Use(ItemTypes.Item027, "Room19_01_03_01.bottle", "Room19_01_03_01.boots", Ev(river, "Deep"), Anime("Room19_01_03_01.cast2", 2),
                ItemTypes.Item029, Label(river, "Calm", "The river is calm").gameObject));
        Set(M<Ixvodex_UsedScissors_Manager>("Room19_01_03_02"), "useParam", Use(ItemTypes.Item030, "Room19_01_03_02", "Room19_01_03_02.after",
            Ev(rooms["Room19_01_03_02"], "Net"), Anime("Room19_01_03_02.cut", 2), ItemTypes.Item024));

        Set(M<MoveAfterUseRoomManager>("Room20"), "useParam", Use(ItemTypes.Item017, "Room20", "Room20.open", Ev(rooms["Room20"], "Gate"),
            Anime("Room20.unlock", 2), ItemTypes.Item019, Zoom("Room20", "Fence", "Room20_01")), "destinationRoom", R("Room20_01"));
        var gate = rooms["Room20_01"];
        var open = Ev(gate, "Fence");
        Set(M<Ixvodex_20_01_Manager>("Room20_01"), "flagParam", Flag(LogicFlags.LogicFlag022, "Room20_01", "Room20_01.after", open.gameObject,
                Zoom("Room20_01", "Path", "Room20_01_01")),
            "openButton", open, "animeParam", Anime("Room20_01.open", 2), "destinationRoom", R("Room20_01_01"));
        var ice = rooms["Room20_01_01"];
        Set(M<Ixvodex_20_01_01_Manager>("Room20_01_01"), "beforeSprite", Sp("Room20_01_01"), "afterSprite", Sp("Room20_01_01.after"),
            "doorButton", Ev(ice, "Door"), "childButton", Ev(ice, "Child"), "firstAnimeParam", Anime("Room20_01_01.door", 2),
            "secondAnimeParam", Anime("Room20_01_01.child", 3), "destinationRoom", R("Room20_01"), "clearDialog", clearDialog);
    }

    /// <summary>The dial puzzle: one dial of each kind and the check button.</summary>
    private static GameObject Dials()
    {
        var dials = Obj("Dials", rooms["Room04_01_01"]);
        var colour = Btn<ColorLogicButton>(dials, "Colour");
        Set(colour, "colorImage", Img(colour.gameObject, "Dial"),
            "colors", new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) });
        var picture = Btn<ImageLogicButton>(dials, "Picture");
        Set(picture, "buttonImage", Img(picture.gameObject, null), "sprites", new[] { Sp("Picture.fish"), Sp("Picture.bird"), Sp("Picture.tree") });
        var arrow = Btn<RoundLogicButton>(dials, "Arrow");
        Set(arrow, "targetTransform", Obj("Needle", arrow.gameObject).transform,
            "degrees", new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 90), new Vector3(0, 0, 180), new Vector3(0, 0, 270) });
        var letter = Btn<LetterLogicButton>(dials, "Letter", "");
        Set(letter, "letterText", letter.GetComponent<Text>(), "letters", new[] { "A", "B", "C", "D" });
        var size = Btn<ScaleLogicButton>(dials, "Size");
        Set(size, "targetTransform", Obj("Ball", size.gameObject).transform,
            "scales", new[] { new Vector3(1, 1, 1), new Vector3(1.5f, 1.5f, 1), new Vector3(2, 2, 1) });
        var slider = Btn<MoveLogicButton>(dials, "Slider");
        Set(slider, "targetTransform", Obj("Knob", slider.gameObject).transform,
            "movePositions", new[] { new Vector3(0, 0, 0), new Vector3(0, 40, 0), new Vector3(0, 80, 0) });
        var check = Btn<LogicCheckBaseButton>(dials, "Check", "Check");
        Set(check, "logicFlag", LogicFlags.START, "buttons", new LogicBaseButton[] { colour, picture, arrow, letter, size, slider },
            "answers", new[] { 2, 1, 3, 2, 1, 2 }, "needUsedItems", new[] { ItemTypes.START }, "needClearLogics", new[] { LogicFlags.LogicFlag025 });
        Set(M<MoveAfterLogicRoomManager>("Room04_01_01"), "logicCheckButton", check);
        return dials;
    }

    #endregion  // メソッド
}
