/*
 * Picks one hint for this area from the player's saved progress. showHintMessage walks a fixed
 * chain of checks against DataManager: items obtained, items used and logic flags cleared. It
 * stops at the first check that is not yet met, passes that step's Japanese and English text to
 * showText, and returns. The checks follow the order of the puzzle chain, so a later check is only
 * reached once every earlier one holds, and moving or inserting a block changes which hint a given
 * save sees. When every check holds, the last line gives the closing hint.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ヒントを調べるダイアログの，下長月星球専用の処理を行うクラスです．
/// </summary>
public class IxvodexHintDialog : HintDialog {


    /// <summary>
    /// どこまで進めているかに応じて, ヒントの文章を表示します．
    /// </summary>
    protected override void showHintMessage() {
        // The starting item gates everything else: on a fresh save GotItem(START) is false, so the
        // road hint is returned before any other state is read.
        bool gotubrella = DataManager.Instance.GotItem(ItemTypes.START);
        if (!gotubrella) {
            this.showText("道を調べてみよう", "Examine the road.");
            // Each block ends in return, so at most one hint is shown per call; removing a return
            // would let the method run on into later checks and call showText more than once.
            return;
        }

        // Some hints pass four strings. The first pair is the general pointer and the second pair
        // spells out the puzzle input, here the flower colour to enter on the box.
        bool flower = DataManager.Instance.GotItem(ItemTypes.Item003);
        if (!flower) {
            this.showText("花をよく見てみよう", "Examine the flowers.",
                "クモの巣の近くの箱に花の色を入力しよう",
                "Input the flower color on the box near the spider's web.");
            return;
        }
        // The same START item is checked a second time, now for being used. A save that has START
        // and Item003 but has not used START stops here with the spider's web hint.
        bool gotStick = DataManager.Instance.UsedItem(ItemTypes.START);
        if (!gotStick) {
            this.showText("小枝でクモの巣を払おう", "Remove the spider's web using a twig.");
            return;
        }
        bool gotNailpuller = DataManager.Instance.GotItem(ItemTypes.Item006);
        if (!gotNailpuller) {
            this.showText("釘抜きを使ってテントの中の箱を開けよう", "Open the box in the tent with a nail puller.");
            return;
        }
        bool gotkitchen = DataManager.Instance.GotItem(ItemTypes.Item004);
        if (!gotkitchen) {
            this.showText("クモの巣の近くにある木を調べてみよう", "Examine the tree near the spider's web.", 
                "テントの中の箱に木に描かれた絵を入力しよう（枠の開いた位置を確認しよう）",
                "Input the pictures drawn on the tree on the box inside a tent.(Check the open position of the frame.)");
            return;
        }
        // Got-then-used pairs like this one give two hints per item, one for obtaining it and one
        // for using it; Item002, Item015, Item007 and Item005 follow the same pattern below.
        bool usedkitchen = DataManager.Instance.UsedItem(ItemTypes.Item004);
        if (!usedkitchen) {
            this.showText("斧を使って木を倒そう", "Cut down a tree with an axe.");
            return;
        }
        bool gotsignboard = DataManager.Instance.GotItem(ItemTypes.Item008);
        if (!gotsignboard) {
            this.showText("道沿いにある看板を調べてみよう", "Examine the signboard along the road.",
                "きのこ園の柵に看板の絵を釘の本数の順にタップしよう",
                "Tap the pictures of the signboard in the order of the number of nails on the fence of the mushroom.");
            return;
        }
        bool givenMushroom = DataManager.Instance.GotItem(ItemTypes.Item031);
        if (!givenMushroom) {
            this.showText("キャンプしているバッファローさんにきのこを渡そう", "Give the mushrooms to the buffalo camping.");
            return;
        }
        bool gotbox = DataManager.Instance.GotItem(ItemTypes.Item002);
        if (!gotbox) {
            this.showText("バッファローさんにもらった箱を調べてみよう", "Examine the box you have.");
            return;
        }
        bool usedbox = DataManager.Instance.UsedItem(ItemTypes.Item002);
        if (!usedbox) {
            this.showText("はしごを使って崖からおりよう", "Get out of the cliff using a ladder.");
            return;
        }
        bool gotUsagi = DataManager.Instance.GotItem(ItemTypes.Item009);
        if (!gotUsagi) {
            this.showText("木にいる鳥さんをよく見てみよう", "Examine the birds on the tree.",
                "トランクに鳥が飛び跳ねた回数を入力しよう",
                "Input the number of times the bird jumped, on the suitcase.");
            return;
        }
        bool gotPuzzle = DataManager.Instance.GotItem(ItemTypes.Item010);
        if (!gotPuzzle) {
            this.showText("トランクスーツの近くの草むらで鎌を使ってみよう", "Use a sickle by grass near the suitcase.");
            return;
        }
        // This step is read from a logic flag rather than an item. LogicFlag005, LogicFlag006,
        // LogicFlag013 and LogicFlag022 are the only flags this chain checks.
        bool mogura = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag005);
        if (!mogura) {
            this.showText("子供のくまさんの絵を調べてみよう", "Examine the pictures the small bear is painting.",
                "もぐらさんの柵に絵に描かれたアイテムの大きさを入力しよう",
                "Input the size of the items on the picture, on the mole's fence.");
            return;
        }
        bool gotWatch = DataManager.Instance.GotItem(ItemTypes.Item011);
        if (!gotWatch) {
            this.showText("もぐらさんの近くの草むらで鎌を使ってみよう", "Use a sickle by grass near the mole.");
            return;
        }
        bool moguraDialog = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag006);
        if (!moguraDialog) {
            this.showText("もぐらさんに話しかけてみよう", "Talk to the mole.");
            return;
        }
        bool buffaloDialog = DataManager.Instance.GotItem(ItemTypes.Item013);
        if (!buffaloDialog) {
            this.showText("キャンプをしているバッファローさんに話しかけてみよう", "Talk to the buffalo camping.");
            return;
        }
        bool givenWatch = DataManager.Instance.GotItem(ItemTypes.Item012);
        if (!givenWatch) {
            this.showText("時計をもぐらさんに渡そう", "Hand the watch to the mole.");
            return;
        }
        bool givenFood = DataManager.Instance.GotItem(ItemTypes.Item014);
        if (!givenFood) {
            this.showText("鳥さんの前にあるお皿に食べ物を置こう", "Put the foods on the dishes in front of birds.",
                "お皿の前の絵と子供のくまさんの絵を見て、鳥さんの色とお皿を合わせよう。次に親のくまさんの絵を見て、鳥さんの色と食べ物を合わせよう。",
                "Match the color of the bird with the dish, looking at the picture in front of the dish and the picture of the small bear.Next,match the color of the bird with food, looking at the picture of the big bear.");
            return;
        }
        bool gotPencil = DataManager.Instance.GotItem(ItemTypes.Item015);
        if (!gotPencil) {
            this.showText("鍵を使って、木の上にある箱を開けよう", "Open the box above the tree using the key.");
            return;
        }
        bool givenPencil = DataManager.Instance.UsedItem(ItemTypes.Item015);
        if (!givenPencil) {
            this.showText("くまさんに鉛筆を渡そう", "Hand the pencil to the big bear.");
            return;
        }
        bool gotCandle = DataManager.Instance.GotItem(ItemTypes.Item007);
        if (!gotCandle) {
            this.showText("焚き火でろうそくに火をつけよう", "Light a candle at a bonfire.");
            return;
        }
        bool givenCandle = DataManager.Instance.UsedItem(ItemTypes.Item007);
        if (!givenCandle) {
            this.showText("洞窟の中でろうそくを使おう", "Use the candle in a cave.");
            return;
        }
        bool gotPicture = DataManager.Instance.GotItem(ItemTypes.Item016);
        if (!gotPicture) {
            this.showText("子供のくまさんの絵の前を調べてみよう", "Examine the front of the picture of a small bear.");
            return;
        }
        bool trolley = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag013);
        if (!trolley) {
            this.showText("洞窟の中のトロッコに乗ってみよう", "Ride a trolley in the cave.",
                "洞窟のオリの近くにある装置に光の色を見た順番にタップしよう",
                "Tap the color of the light in the order of color you watched.");
            return;
        }
        bool keyFromGorilla = DataManager.Instance.GotItem(ItemTypes.Item017);
        if (!keyFromGorilla) {
            this.showText("洞窟の中を調べてみよう", "Examine in the cave.");
            return;
        }
        bool gotbroke = DataManager.Instance.GotItem(ItemTypes.Item019);
        if (!gotbroke) {
            this.showText("檻の中の柱とこうもりさんのブローチを調べてみよう", "Examine the pillar in the cage and the brooches of the bats.",
                "柱の絵とブローチの色を合わせて、宝箱に色の高さを入力しよう(凹んでいる位置を確認しよう)",
                "Match the pictures on the pillar with the color of the brooch, then input the height of the color on the treasure box.(Check the recessed position.)");
            return;
        }
        bool dialog4 = DataManager.Instance.GotItem(ItemTypes.Item018);
        if (!dialog4) {
            this.showText("洞窟の中のプレイリードッグさんに話しかけてみよう", "Talk to the prairie dog in the cave.");
            return;
        }
        bool gotArt4 = DataManager.Instance.GotItem(ItemTypes.Item005);
        if (!gotArt4) {
            this.showText("洞窟の奥で台座に石版をはめてみよう", "Put lithographic stones on the pedestal in the cave.",
                "4つの石版で1つの絵を描いてみよう",
                "Draw one picture with four lithographic stones.");
            return;
        }
        bool slate = DataManager.Instance.UsedItem(ItemTypes.Item005);
        if (!slate) {
            this.showText("トロッコの近くでレバーを使おう", "Use the lever near the trolley in the cave.");
            return;
        }
        bool gotCan = DataManager.Instance.GotItem(ItemTypes.Item021);
        if (!gotCan) {
            this.showText("釣りをしているビーバーさんの側を調べてみよう", "Examine near the beaver fishing.");
            return;
        }
        bool gotSign15 = DataManager.Instance.GotItem(ItemTypes.Item022);
        if (!gotSign15) {
            this.showText("ビーバーさんの洞窟の入り口を調べてみよう", "Examine the entrance of the beaver's cave.");
            return;
        }
        bool gotFish5 = DataManager.Instance.GotItem(ItemTypes.Item020);
        if (!gotFish5) {
            this.showText("ビーバーさんの洞窟の中の壁にある絵を調べてみよう", "Examine the pictures on the wall inside the beaver's cave.",
                "道にある箱に絵をつないでできる模様を入力しよう(星の位置を確認しよう)",
                "Input a pattern by connecting same pictures on the box on the road.(Check the position of the star.)");
            return;
        }
        bool moguraPhoto = DataManager.Instance.GotItem(ItemTypes.Item027);
        if (!moguraPhoto) {
            this.showText("竿に釣り針をつけてみよう", "Put a fishing hook on the rod.");
            return;
        }
        bool gotFish = DataManager.Instance.GotItem(ItemTypes.Item028);
        if (!gotFish) {
            this.showText("川で釣り竿を使ってみよう", "Use a fishing rod on the river.");
            return;
        }
        // Item028 and Item029 give the same fishing hint, so the player keeps seeing it until both
        // have been obtained.
        bool gotFish2 = DataManager.Instance.GotItem(ItemTypes.Item029);
        if (!gotFish2) {
            this.showText("川で釣り竿を使ってみよう", "Use a fishing rod on the river.");
            return;
        }
        // Item026, Item024 and Item025 are checked in that order with other steps between them, so
        // all three have been obtained before the chain reaches LogicFlag022.
        bool gotgirl = DataManager.Instance.GotItem(ItemTypes.Item026);
        if (!gotgirl) {
            this.showText("長靴を調べてみよう", "Examine the boot you have.");
            return;
        }
        bool opend = DataManager.Instance.GotItem(ItemTypes.Item030);
        if (!opend) {
            this.showText("ビンに栓抜きを使ってみよう", "Remove the bottle cap using a bottle opener.");
            return;
        }
        // The beaver checks these items in Ixvodex_19_01_01_01_Manager: Item024, Item025 and
        // Item026.
        bool gotbottle = DataManager.Instance.GotItem(ItemTypes.Item024);
        if (!gotbottle) {
            this.showText("洞窟にいるビーバーさんにビンを渡そう", "Hand the bottle to the beaver in the cave.");
            return;
        }
        bool gotlabel = DataManager.Instance.GotItem(ItemTypes.Item023);
        if (!gotlabel) {
            this.showText("川沿いにある缶の模様を調べてみよう", "Examine the label of cans along the river.",
                "道にある箱に缶の模様の傾きを入力しよう(マルの位置を確認しよう)",
                "Input a direction of the can pattern on the box on the road.(Check the position of the circle.)");
            return;
        }
        bool gothummer = DataManager.Instance.GotItem(ItemTypes.Item025);
        if (!gothummer) {
            this.showText("ビーバーさんの洞窟の中でハンマーを使おう", "Use a hammer in the beaver's cave.");
            return;
        }
        // LogicFlag022 is saved by the door in Ixvodex_20_01_01_Manager; after that only the
        // final hint is left.
        bool keyFromBeaver = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag022);
        if (!keyFromBeaver) {
            this.showText("釣りをしているビーバーさんに話しかけてみよう", "Talk to the beaver fishing.");
            return;
        }
        // Reached only when every earlier check holds, so any save at or past LogicFlag022 gets
        // this hint.
        this.showText("子供に鍵を渡しに行こう", "Meet a child.");
    }
}
