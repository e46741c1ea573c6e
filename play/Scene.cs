// Scene 0 as the engine would load it: every object that the scripts' fields name, with its
// components and serialized fields wired. Sprites and clips are blank placeholders with names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    static readonly Color white = new Color(1, 1, 1), grey = new Color(0.5f, 0.5f, 0.5f);

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, x, y, active).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        var label = Add<Text>(name, parent, active: active);
        label.text = text;
        return label;
    }

    static T Asset<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }

    /// <summary>
    /// The engine's deserialization of a field, private [SerializeField] ones included.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static ColorCircleDTO Dto(float r, float g, float b, int id = 0)
    {
        return new ColorCircleDTO { id = id, colorMain = new Color(r, g, b), colorCover = new Color(r * 0.8f, g * 0.8f, b * 0.8f) };
    }

    static ColorCircle Colored(GameObject go)
    {
        var colorCircle = go.AddComponent<ColorCircle>();
        colorCircle.spriteMain = Add<SpriteRenderer>("Main", go.transform);
        colorCircle.spriteCover = Add<SpriteRenderer>("Cover", go.transform);
        return colorCircle;
    }

    /// <summary>
    /// A ring of sixteen segments of radius 2 about (0, 1), so that a level's balls (up to 10) and its
    /// pre-painted segments (up to 6) always fit; each Paint sits under Segment, Ring and the circle,
    /// with its coin just outside the ring. The colliders meet edge to edge along the ball's path.
    /// </summary>
    static Circle MakeCircle(string name, Transform parent, float scale, bool active)
    {
        var circle = Add<Circle>(name, parent, 0, 1, active);
        circle.autoRotate = circle.gameObject.AddComponent<AutoRotate>();
        circle.colorCircle = Colored(circle.gameObject);
        circle.effect = Add<SpriteRenderer>("Effect", circle.transform, active: false).gameObject;
        var ring = Obj("Ring", circle.transform).transform;
        var paints = new List<Paint>();
        for (int i = 0; i < 16; i++)
        {
            var segment = Obj("Segment" + i, ring);
            segment.transform.Rotate(new Vector3(0, 0, 22.5f * i));
            var paint = Add<Paint>("Paint", segment.transform, 0, -2);
            paint.gameObject.tag = "Paint";
            paint.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;
            paint.colorCircle = Colored(paint.gameObject);
            paint.coinObj = Obj("Coin", paint.transform, 0, -0.9f, false);
            paint.coinObj.tag = "Coin";
            var coin = paint.coinObj.AddComponent<CircleCollider2D>();
            coin.radius = 0.4f;
            coin.isTrigger = true;
            paint.objEffect = Add<SpriteRenderer>("Effect", paint.transform, active: false).gameObject;
            paints.Add(paint);
        }
        Set(circle, "lstPaint", paints);
        circle.transform.localScale = new Vector3(scale, scale, scale);
        return circle;
    }

    public static void Build()
    {
        // Kept across scene loads.
        Add<DataGame>("DataGame");
        var sound = Add<SoundControl>("SoundControl");
        sound.lstAudioSound = new[] { "Effects", "Music", "Loop" }.Select(n => Add<AudioSource>(n, sound.transform)).ToArray();
        sound.lstSoundObject = Enum.GetValues<CATEGORYSOUND>().Select(c => new SoundObject { name = c.ToString(), CategorySound = c, audioClip = Asset<AudioClip>(c.ToString()) }).ToArray();
        Add<AdmobControl>("AdmobControl");
        Add<GameServiceController>("GameServiceController");
        Add<IAPControl>("IAPControl");
        var coins = new[] { 0, 500, 1500, 5000 };
        Add<IAPConfig>("IAPConfig").lstPackIAP = Enum.GetValues<TypeIAPPack>().Select(t => new PackIAP
        {
            typePack = t, idAndroid = "colorball." + t, idIOS = "colorball.ios." + t, coin = coins[(int)t],
        }).ToList();
        var all = Add<UIAllGame>("UIAllGame");
        all.panelLoading = Add<PanelLoadingGame>("PanelLoading", all.transform, active: false);
        all.panelLoading.imgBackground = Add<Image>("Background", all.panelLoading.transform);
        all.panelLoading.fillImg = Add<Image>("Fill", all.panelLoading.transform);
        all.panelLoading.loadingText = Label("LoadingText", all.panelLoading.transform);
        all.panelYesNo = Add<PanelConfigYesNo>("PanelYesNo", all.transform, active: false);
        all.panelYesNo.panelYesNoChild = Obj("Dialog", all.panelYesNo.transform).transform;
        all.panelYesNo.txtMsg = Label("Message", all.panelYesNo.panelYesNoChild);
        all.panelOk = Add<PanelPopupOk>("PanelOk", all.transform, active: false);
        all.panelOk.panelPopupOkChild = Obj("Dialog", all.panelOk.transform).transform;
        all.panelOk.txtPopup = Label("Popup", all.panelOk.panelPopupOkChild);
        all.panelRateGame = Add<PanelRateGame>("PanelRate", all.transform, active: false);
        all.panelRateGame.panelRateGameChild = Obj("Dialog", all.panelRateGame.transform).transform;
        all.panelUniTest = Add<PanelUniTest>("PanelUniTest", all.transform, active: false);
        all.panelUniTest.txtDebug = Label("Debug", all.panelUniTest.transform);
        all.panelUniTest.lstChild = new[] { all.panelUniTest.txtDebug.gameObject };

        // The scene's own.
        var colors = Add<ColorController>("ColorController");
        Set(colors, "colorRed", Dto(1, 0, 0));
        Set(colors, "mainColor", Dto(0.9f, 0.9f, 0.9f));
        Set(colors, "lstColorCircles", new List<ColorCircleDTO>
        {
            Dto(0.95f, 0.3f, 0.3f, 0), Dto(1, 0.6f, 0.1f, 1), Dto(1, 0.9f, 0.2f, 2),
            Dto(0.3f, 0.8f, 0.3f, 3), Dto(0.2f, 0.6f, 1, 4), Dto(0.6f, 0.3f, 0.9f, 5),
        });
        Add<GameConfig>("GameConfig");
        var prefabs = Obj("Prefabs", active: false).transform;
        var effect = Add<EffectObject>("Effect", prefabs);
        effect.gameObject.AddComponent<SpriteRenderer>();
        Add<EffectController>("EffectController").lstEffect.Add(effect);
        var ball = Add<Ball>("Ball", prefabs);
        ball.mySprite = ball.gameObject.AddComponent<SpriteRenderer>();
        ball.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;

        var manager = Add<GamePlayManager>("GamePlayManager");
        manager.objInGame = Obj("InGame");
        manager.lstSpriteBall = Enumerable.Range(0, 3).Select(i => Asset<Sprite>("Ball" + i)).ToList();
        manager.spriteQuestionMark = Asset<Sprite>("QuestionMark");
        var game = Add<GameController>("GameController");
        Set(game, "posSpawnBall", new Vector3(0, -5, 0));
        Set(game, "ballPrefabs", ball.gameObject);
        game.lstScaleCircle = new List<float> { 0, 1, 1.8f };
        var circles = Obj("Circles", manager.objInGame.transform).transform;
        game.lstCircle = Enumerable.Range(0, 3).Select(i => MakeCircle("Circle" + i, circles, i == 0 ? 1 : 0, i == 0)).ToList();
        game.circleBonus = MakeCircle("CircleBonus", manager.objInGame.transform, 1, false);
        var background = Add<RamdomBG>("Background");
        background.myRenderer = background.gameObject.AddComponent<SpriteRenderer>();
        background.lstSpriteBG = Enumerable.Range(0, 3).Select(i => Asset<Sprite>("Background" + i)).ToList();

        var ui = Add<UIGamePlay>("UIGamePlay");
        ui.groupBtn = Obj("GroupBtn", ui.transform);
        ui.lstBtn = new[] { "Shop", "Rate", "Home", "Sound", "LeaderBoard" }.Select(n => Add<Image>("Btn" + n, ui.groupBtn.transform)).ToList();
        ui.colorNonSelect = grey;
        ui.colorSelect = white;
        ui.txtScore = Label("Coins", ui.transform);
        ui.panelStart = Add<PanelStart>("PanelStart", ui.transform);
        var home = MakeCircle("HomeCircle", ui.panelStart.transform, 1, true);
        Set(home.gameObject.AddComponent<CircleInHome>(), "myCircle", home);
        ui.panelShop = Add<PanelShop>("PanelShop", ui.transform, active: false);
        ui.panelShop.btnBuyAds = Obj("BtnRemoveAds", ui.panelShop.transform);
        ui.panelShop.lstItemShop = Enumerable.Range(0, 3).Select(i =>
        {
            var item = Add<ItemShop>("ItemShop" + i, ui.panelShop.transform);
            item.idBall = i;
            item.imgBall = item.gameObject.AddComponent<Image>();
            item.objSelect = Obj("Select", item.transform);
            return item;
        }).ToList();
        ui.panelSound = Add<PanelSound>("PanelSound", ui.transform, active: false);
        ui.panelSound.imgBtnSoundMusic = new[] { Add<Image>("BtnSound", ui.panelSound.transform), Add<Image>("BtnMusic", ui.panelSound.transform) };
        ui.panelSound.spOnOff = new[] { Asset<Sprite>("On"), Asset<Sprite>("Off") };
        ui.panelMain = Add<PanelMain>("PanelMain", ui.transform, active: false);
        ui.panelMain.txtScore = Label("Score", ui.panelMain.transform);
        ui.panelMain.txtBonus = Label("Bonus", ui.panelMain.transform, "BONUS", false).gameObject;
        ui.panelNumberBall = Add<PanelNumberBall>("PanelNumberBall", ui.panelMain.transform);
        ui.panelNumberBall.lstImgBall = Enumerable.Range(0, 10).Select(i => Add<Image>("NumberBall" + i, ui.panelNumberBall.transform)).ToList();
        ui.panelNumberBall.colorDone = grey;
        ui.panelGamePause = Add<PanelGamePause>("PanelGamePause", ui.transform, active: false);
        ui.panelGameOver = Add<PanelGameOver>("PanelGameOver", ui.transform, active: false);
        ui.panelGameOver.txtScore = Label("GameOverScore", ui.panelGameOver.transform);
        ui.panelGameOver.txtBest = Label("GameOverBest", ui.panelGameOver.transform);
        ui.panelGameOver.gameObject.AddComponent<EffectScaleController>().lstAutoScale = new[] { "BtnPlayOn", "BtnRestart", "BtnHome" }
            .Select(n => Add<AutoScale>(n, ui.panelGameOver.transform)).ToList();
    }
}
