// The two scenes, built in code as the editor's scene files would hold them: the objects, their
// components, the inspector fields and the Button/Toggle bindings. Art is a blank placeholder.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    public static class Scenes
    {
        /// <summary>
        /// Maps each scene name to its builder delegate. Runner calls this before loading
        /// "SimpleMenu", and a later load of "Game" finds BuildGame here.
        /// </summary>
        public static void Register()
        {
            Host.Scenes["SimpleMenu"] = BuildMenu;
            Host.Scenes["Game"] = BuildGame;
        }

        /// <summary>
        /// Every object gets a RectTransform. It is parented with worldPositionStays false, so its
        /// local values stay as built. The tag is set only when one is given, and the active state
        /// is applied last, so objects passed active false exist but start hidden.
        /// </summary>
        private static GameObject Obj(string name, Transform parent = null, string tag = null, bool active = true)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            if (tag != null)
            {
                go.tag = tag;
            }
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// Creates an object holding a Text component with the given string. It takes the same tag
        /// and active options as Obj.
        /// </summary>
        private static Text Txt(string name, Transform parent, string text, string tag = null, bool active = true)
        {
            Text t = Obj(name, parent, tag, active).AddComponent<Text>();
            t.text = text;
            return t;
        }

        /// <summary>
        /// Img takes active before tag, the reverse of Obj and Txt, so callers that pass a tag must
        /// also pass the active flag.
        /// </summary>
        private static Image Img(string name, Transform parent, bool active = true, string tag = null)
        {
            Image image = Obj(name, parent, tag, active).AddComponent<Image>();
            image.sprite = Blank(name);
            return image;
        }

        /// <summary>
        /// The button's Image becomes its targetGraphic. A listener is attached only when one is
        /// passed, which lets callers such as btModes and btShare add listeners after the component
        /// they call has been created.
        /// </summary>
        private static Button Btn(string name, Transform parent, UnityAction onClick = null, string tag = null)
        {
            Image image = Img(name, parent, true, tag);
            Button button = image.gameObject.AddComponent<Button>();
            button.targetGraphic = image;
            if (onClick != null)
            {
                button.onClick.AddListener(onClick);
            }
            return button;
        }

        /// <summary>
        /// The button gets no onClick listener here. It only carries an OptionsButton whose type
        /// selects the panel move.
        /// </summary>
        private static OptionsButton Move(string name, Transform parent, MovementType type, string tag = null)
        {
            OptionsButton ob = Btn(name, parent, null, tag).gameObject.AddComponent<OptionsButton>();
            ob.type = type;
            return ob;
        }

        /// <summary>
        /// All art is a Sprite that carries nothing but a name, so Show and the scripts see
        /// distinct named sprites.
        /// </summary>
        private static Sprite Blank(string name)
        {
            return new Sprite { name = name };
        }

        private static Animator Anim(GameObject go)
        {
            return go.AddComponent<Animator>();
        }

        /// <summary>
        /// A menu panel: its move controller, the Animator it triggers and the CanvasGroup it locks.
        /// </summary>
        private static T Panel<T>(string name, Transform parent) where T : Component
        {
            // The controller is added first, then an Animator and a CanvasGroup on the same
            // object. The returned component is the controller, and its gameObject reaches the
            // other two.
            GameObject go = Obj(name, parent);
            T controller = go.AddComponent<T>();
            Anim(go);
            go.AddComponent<CanvasGroup>();
            return controller;
        }

        /// <summary>
        /// A flat unit square in the XZ plane at y = 0, centred on the origin. The two triangles
        /// 0-1-2 and 0-2-3 cover it.
        /// </summary>
        private static Mesh FaceMesh(string name)
        {
            return new Mesh
            {
                name = name,
                vertices = new[] { new Vector3(-0.5f, 0, -0.5f), new Vector3(-0.5f, 0, 0.5f), new Vector3(0.5f, 0, 0.5f), new Vector3(0.5f, 0, -0.5f) },
                triangles = new[] { 0, 1, 2, 0, 2, 3 }
            };
        }

        /// <summary>
        /// The face normals in face-id order: 0 = +Y, 1 = -Z, 2 = -Y, 3 = +Z, 4 = -X, 5 = +X.
        /// </summary>
        private static readonly Vector3[] Normals = { Vector3.up, Vector3.back, Vector3.down, Vector3.forward, Vector3.left, Vector3.right };

        /// <summary>
        /// The unit cube at the origin, two triangles per face in face-id order.
        /// </summary>
        private static Mesh CubeMesh()
        {
            // Each of the six faces has its own four corners and six indices: 6 × 4 = 24 vertices
            // and 6 × 6 = 36 indices.
            Vector3[] vertices = new Vector3[24];
            int[] triangles = new int[36];
            for (int f = 0; f < 6; f++)
            {
                Vector3 n = Normals[f];
                // u must not be parallel to the face normal. The ±Y faces therefore use right and
                // the others use up, and v = n × u is perpendicular to both.
                Vector3 u = Mathf.Abs(n.y) > 0.5f ? Vector3.right : Vector3.up;
                Vector3 v = Vector3.Cross(n, u);
                // Each corner is half of n ± u ± v, a point on the face at distance 0.5 from the
                // centre. For face 0 (n = up, u = right, v = (0,0,-1)), corner 0 is (-0.5, 0.5,
                // 0.5).
                vertices[4 * f] = (n - u - v) * 0.5f;
                vertices[4 * f + 1] = (n - u + v) * 0.5f;
                vertices[4 * f + 2] = (n + u + v) * 0.5f;
                vertices[4 * f + 3] = (n + u - v) * 0.5f;
                // The quad pattern is relative to the face's first vertex, so each face's
                // triangles use only its own four vertices.
                int[] quad = { 0, 1, 2, 0, 2, 3 };
                for (int i = 0; i < 6; i++)
                {
                    // For face 1 the indices 6 to 11 become 4, 5, 6, 4, 6, 7.
                    triangles[6 * f + i] = 4 * f + quad[i];
                }
            }
            return new Mesh { name = "Cube", vertices = vertices, triangles = triangles };
        }

        private static ParticleSystem Particles(string name, Transform parent = null)
        {
            return Obj(name, parent).AddComponent<ParticleSystem>();
        }

        /// <summary>
        /// Creates count named clips, prefix plus index, for example tap0, tap1 and tap2.
        /// </summary>
        private static AudioClip[] Clips(string prefix, int count)
        {
            AudioClip[] clips = new AudioClip[count];
            for (int i = 0; i < count; i++)
            {
                clips[i] = new AudioClip { name = prefix + i };
            }
            return clips;
        }

        private static void MakeCamera(string name, out GameObject camera)
        {
            // Tagged MainCamera with an orthographic size of 2. The position is the camera's own
            // forward direction times -10, so the origin, where the cube sits, lies 10 units
            // straight ahead of it.
            camera = Obj(name, null, "MainCamera");
            Camera cam = camera.AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 2;
            camera.transform.rotation = Quaternion.Euler(35.26439f, 45, 0);
            camera.transform.position = camera.transform.rotation * Vector3.forward * -10;
        }

        /// <summary>
        /// The background objects that Assaing hands to the GameManager in both scenes.
        /// </summary>
        private static void Background()
        {
            // Both scenes build the same Assaing object. backGrounds is a one-element array
            // holding the Background image.
            Assaing assaing = Obj("Assaing").AddComponent<Assaing>();
            assaing.background = Img("Background", null).gameObject;
            assaing.particleBackGround = Particles("ParticleBackGround").gameObject;
            assaing.particleStart = Particles("ParticleStart").gameObject;
            assaing.backGrounds = new[] { assaing.background };
        }

        // ---------------------------------------------------------------- SimpleMenu

        private static void BuildMenu()
        {
            // One GameManager object carries the manager, the colour gradient, the audio and the
            // ad component. Its first AudioSource becomes the music source and its second the
            // effects source.
            GameObject gm = Obj("GameManager");
            GameManager gameManager = gm.AddComponent<GameManager>();
            GradientColorChanger gradient = gm.AddComponent<GradientColorChanger>();
            gradient.colorsGradientUp = new[] { Color.black, Color.blue };
            gradient.colorsGradientDown = new[] { Color.gray, Color.cyan };
            AudioManager audio = gm.AddComponent<AudioManager>();
            gameManager.adManager = gm.AddComponent<AdManager>();
            audio.musicSource = gm.AddComponent<AudioSource>();
            audio.effectsSource = gm.AddComponent<AudioSource>();
            // AudioManager indexes these arrays directly, so play indices must stay below 3 for
            // songs and taps and below 12 for sounds.
            audio.songs = Clips("song", 3);
            audio.taps = Clips("tap", 3);
            audio.sounds = Clips("sound", 12);
            // Five skins, each with two face meshes in the order Skin expects: [0] normal face,
            // [1] changing face. Skin 0 is the one a fresh SaveData unlocks and selects.
            string[] skinNames = { "Default", "White", "Dice", "Dark Blue", "Green" };
            gameManager.skins = new Skin[skinNames.Length];
            for (int i = 0; i < skinNames.Length; i++)
            {
                gameManager.skins[i] = new Skin { name = skinNames[i], faceMeshes = new[] { FaceMesh(skinNames[i] + " face"), FaceMesh(skinNames[i] + " change") } };
            }

            GameObject camera;
            MakeCamera("Main Camera", out camera);
            camera.AddComponent<ShowFPS>();
            Background();
            // The menu's touch handler starts at the MainMenu position.
            Obj("TouchScreenMenu").AddComponent<TouchScreenMenu>().menuPosition = MenuPositon.MainMenu;
            CloseApplication close = Obj("CloseApplication").AddComponent<CloseApplication>();
            Obj("SkinStoreManager").AddComponent<SkinStoreManager>();
            IAPManager iap = Obj("IAPManager").AddComponent<IAPManager>();

            Transform canvas = Obj("Canvas").transform;
            // The exit-confirmation panel sits under Canvas and starts hidden.
            close.pnlExitApplication = Obj("pnlExitApplication", canvas, null, false);
            MenuController menu = Obj("MenuController", canvas).AddComponent<MenuController>();
            // Menu, Options and Shop are all built under this one panel, so its controller and
            // Animator move the three screens together.
            GameObject panel = Panel<PanelMoveController>("AnimationPanel", menu.transform).gameObject;

            // Main screen.
            Transform main = Obj("Menu", panel.transform).transform;
            menu.containerMenu = main.gameObject;
            Transform top = Obj("pnlTop", main).transform;
            // Both shield images start hidden.
            menu.topShieldMenu = Img("imgShieldMenu", top, false).gameObject;
            menu.topShieldEndGame = Img("imgShieldEndGame", top, false).gameObject;
            Transform middle = Obj("pnlMiddle", main).transform;
            Button play = Btn("btPlay", middle, () => menu.PlayPressed());
            Button modes = Btn("btModes", middle);
            // ChangeGameMode sits on btModes itself. Its listener is added here because Btn was
            // given none.
            ChangeGameMode changeMode = modes.gameObject.AddComponent<ChangeGameMode>();
            modes.onClick.AddListener(() => changeMode.ToggleModes());
            Txt("txtMode", modes.transform, "Normal");
            // The mode list starts hidden. Each entry is a holder named after the mode, with a
            // button and a hidden imgBlock.
            GameObject pnlModes = Obj("pnlModes", middle, null, false);
            string[] modeNames = { "Normal", "Turbo", "Hardcore" };
            changeMode.buttonList = new Button[3];
            for (int i = 0; i < 3; i++)
            {
                // The index is copied first because a lambda that captured the for variable i
                // directly would read its final value, 3. With the copy, the buttons pass 0, 1 and
                // 2 for Normal, Turbo and Hardcore.
                int mode = i;
                Transform holder = Obj(modeNames[i], pnlModes.transform).transform;
                changeMode.buttonList[i] = Btn("bt" + modeNames[i], holder, () => changeMode.ToggleOnChange(mode));
                Img("imgBlock", holder, false);
            }
            changeMode.buttonPlay = play;
            changeMode.panelButtons = pnlModes;
            Transform hide = Obj("pnlMiddleHide", middle).transform;
            // The shield toggle uses its Background image as targetGraphic and has an imgBlocked
            // child. Its listener ignores the new value and calls ShieldPressed on every change.
            Toggle shield = Obj("tgShield", hide).AddComponent<Toggle>();
            Image shieldBackground = Img("Background", shield.transform);
            shield.targetGraphic = shieldBackground;
            Img("imgBlocked", shieldBackground.transform);
            shield.onValueChanged.AddListener(value => menu.ShieldPressed());
            // This counter and txtShieldsShop in the shop both carry the ShieldText tag.
            Txt("txtShields", hide, "0", "ShieldText");

            Transform bottom = Obj("pnlBottom", main).transform;
            // Options slides right and Shop slides left. Both are tagged ObjectHiddenShare.
            Move("btOptions", bottom, MovementType.Right, "ObjectHiddenShare");
            Move("btShop", bottom, MovementType.Left, "ObjectHiddenShare");
            Btn("btRanking", bottom).gameObject.AddComponent<RankingButton>();
            Button share = Btn("btShare", bottom);
            // The share script is created before its listener is attached, because the lambda
            // calls it.
            ShareButtonScript shareScript = share.gameObject.AddComponent<ShareButtonScript>();
            share.onClick.AddListener(() => shareScript.ButtonShare());
            Btn("btShareImage", bottom, () => shareScript.ButtonShareImage());
            Btn("btWeb", bottom, () => menu.OpenWebPage());
            Btn("btExit", bottom, () => menu.ExitPressed());
            shareScript.buttonShare = share.GetComponent<Image>();
            shareScript.tittle = Txt("txtTittle", main, "SCORE", null, false).gameObject;
            shareScript.newRecordCenter = Txt("txtNewRecordCenter", main, "NEW RECORD");
            // The object stays active but its Text is disabled, so Show lists txtNewRecordCenter
            // without a quoted text.
            shareScript.newRecordCenter.enabled = false;
            Img("imgTrofeo", shareScript.newRecordCenter.transform, false);
            shareScript.panelThin = Img("panelThin", main, false).gameObject;
            shareScript.panelThick = Img("panelThick", main).gameObject;

            // Options and credits.
            CreditsMoveController credits = Panel<CreditsMoveController>("Options", panel.transform);
            Transform options = credits.transform;
            // Each panel's back button is stored in the controller's btBack as well as firing its
            // return move.
            credits.btBack = Move("btBackOptions", options, MovementType.ReturnRight);
            Move("btCredits", options, MovementType.Credits);
            SoundToggle("tgMusic", options, ToggleType.Music);
            SoundToggle("tgSound", options, ToggleType.Sound);
            Txt("txtCredits", Obj("Credits", options).transform, "Credits");

            // Shop.
            ShopMoveController shopMove = Panel<ShopMoveController>("Shop", panel.transform);
            GameObject shop = shopMove.gameObject;
            // Each shop button carries one MovementType, and btBackShop returns to the left.
            shopMove.btBack = Move("btBackShop", shop.transform, MovementType.ReturnLeft);
            Move("btGameModes", shop.transform, MovementType.GameModes);
            Move("btCoins", shop.transform, MovementType.Coins);
            Move("btShield", shop.transform, MovementType.Shield);
            Move("btSkins", shop.transform, MovementType.Skins);
            Move("btTurboMode", shop.transform, MovementType.TurboMode);
            Move("btHardMode", shop.transform, MovementType.HardMode);
            StoreController store = Obj("StoreController", shop.transform).AddComponent<StoreController>();
            // The cost appears twice, as the displayed txtCost and as the argument to the buy
            // call, so both numbers must change together: Turbo is 300 and Hardcore is 500.
            ModeStore(store, "Turbo", "BtBuyTurbo", 300, () => store.BuyTurboMode(300));
            ModeStore(store, "Hardcore", "BtBuyHardcore", 500, () => store.BuyHardcoreMode(500));
            Transform shields = Obj("MenuStoreShields", store.transform).transform;
            // Since C# 5 a foreach variable is fresh on each pass, so the three buttons call
            // BuyShields with 10, 25 and 50.
            foreach (int num in new[] { 10, 25, 50 })
            {
                Btn("btShields" + num, shields, () => store.BuyShields(num));
            }
            Txt("txtShieldsShop", shields, "0", "ShieldText");
            IAPController iapController = Obj("IAPController", shop.transform).AddComponent<IAPController>();
            // The coin-pack buttons call the IAPController under the shop, while btRestore calls
            // the scene's IAPManager.
            Btn("btPile", iapController.transform, () => iapController.BuyPileOfCoins());
            Btn("btBag", iapController.transform, () => iapController.BuyBagOfCoins());
            Btn("btChest", iapController.transform, () => iapController.BuyChestOfCoins());
            Btn("btRestore", iapController.transform, () => iap.RestorePurchases());

            // Ads offered after a match, and the info window.
            Transform ads = Obj("pnlAds", menu.transform, null, false).transform;
            // The ads panel hangs directly under MenuController, outside AnimationPanel, and
            // starts hidden.
            menu.containerAds = ads.gameObject;
            Btn("btWatchAd", ads, () => menu.WatchAddPressed());
            Btn("btKeepPlaying", ads, () => menu.KeepPlayingPressed());
            // GameManager.SpawnInfoWindow finds pnlInfo, txtInfoTitle and txtInfoText by these
            // names as direct children, so renaming or re-parenting them breaks it.
            GameObject info = Obj("pnlInfo", menu.transform, null, false);
            Txt("txtInfoTitle", info.transform, "");
            Txt("txtInfoText", info.transform, "");
            // Closing only deactivates the window. The old texts remain until the next
            // SpawnInfoWindow call.
            Btn("btCloseInfo", info.transform, () => info.SetActive(false));
        }

        /// <summary>
        /// A music or sound toggle whose targetGraphic is imgOff. ToggleInit receives the type and
        /// ToggleGraphicSwap sits beside it.
        /// </summary>
        private static void SoundToggle(string name, Transform parent, ToggleType type)
        {
            Toggle toggle = Obj(name, parent).AddComponent<Toggle>();
            toggle.targetGraphic = Img("imgOff", toggle.transform);
            toggle.gameObject.AddComponent<ToggleInit>().type = type;
            toggle.gameObject.AddComponent<ToggleGraphicSwap>();
        }

        /// <summary>
        /// MenuStoreXMode/pnlBackground/pnlMiddle/pnlXMode/btBuy with txtCost, imgCoin and txtAcquired.
        /// </summary>
        private static void ModeStore(StoreController store, string mode, string tag, int cost, UnityAction buy)
        {
            // The nesting is built one level at a time, and t ends at pnlMiddle, so the buy button
            // lands under pnl<mode>Mode inside it.
            Transform t = Obj("MenuStore" + mode + "Mode", store.transform).transform;
            t = Obj("pnlMiddle", Obj("pnlBackground", t).transform).transform;
            // The tag (BtBuyTurbo or BtBuyHardcore) goes on the buy button. Its cost text, coin
            // image and hidden "Acquired" text are its children.
            Button buyButton = Btn("btBuy", Obj("pnl" + mode + "Mode", t).transform, buy, tag);
            Txt("txtCost", buyButton.transform, cost.ToString());
            Img("imgCoin", buyButton.transform);
            Txt("txtAcquired", buyButton.transform, "Acquired", null, false);
        }

        // ---------------------------------------------------------------- Game

        private static void BuildGame()
        {
            // Unlike the menu camera, the game camera also gets an Animator.
            GameObject camera;
            MakeCamera("Main Camera", out camera);
            Anim(camera);
            camera.AddComponent<ShowFPS>();
            Background();

            // The MeshFilter and the MeshCollider share the same mesh instance, so the collider
            // matches the drawn cube.
            GameObject cube = Obj("Cube");
            Mesh cubeMesh = CubeMesh();
            cube.AddComponent<MeshFilter>().mesh = cubeMesh;
            MeshRenderer cubeRenderer = cube.AddComponent<MeshRenderer>();
            cube.AddComponent<MeshCollider>().sharedMesh = cubeMesh;
            // CubeController, GameController and ViewEdges all sit on the cube. GameController is
            // given the CubeController as mainCube.
            CubeController cubeController = cube.AddComponent<CubeController>();
            cubeController.animator = Anim(cube);
            GameController gameController = cube.AddComponent<GameController>();
            gameController.mainCube = cubeController;
            ViewEdges viewEdges = cube.AddComponent<ViewEdges>();
            viewEdges.cubeRenderer = cubeRenderer;
            PlaneController[] planes = new PlaneController[6];
            // Plane i sits at Normals[i] × 0.51, just outside face i of the cube, whose half-size
            // is 0.5. Plane 0 is at (0, 0.51, 0) on the +Y face, and faceNumber carries the same
            // face id.
            for (int i = 0; i < 6; i++)
            {
                GameObject plane = Obj("MovingPlane" + i, cube.transform);
                plane.transform.localPosition = Normals[i] * 0.51f;
                plane.AddComponent<MeshFilter>();
                plane.AddComponent<MeshRenderer>();
                planes[i] = plane.AddComponent<PlaneController>();
                planes[i].faceNumber = i;
                planes[i].gameController = gameController;
            }
            // The edge view and the tap marker both start hidden. TapVisual is a root object, not
            // a child of the cube.
            viewEdges.edges = Obj("Edges", cube.transform, null, false);
            cubeController.tapVisual = Obj("TapVisual", null, null, false);
            GameObject facesError = Obj("FacesError");
            Anim(facesError);
            cubeController._facesError = facesError;

            Transform canvas = Obj("Canvas").transform;
            // The score panel is tagged HideOnTutorial.
            Transform pnlScore = Obj("pnlScore", canvas, "HideOnTutorial").transform;
            ScoreController score = Obj("ScoreController", canvas).AddComponent<ScoreController>();
            gameController.scoreController = score;
            // The same ScoreController is shared by the GameController, all six planes and the
            // LifeController.
            foreach (PlaneController plane in planes)
            {
                plane.scoreController = score;
            }
            score.txtScore = Txt("txtScore", pnlScore, "0");
            score.txtCoins = Txt("txtCoins", pnlScore, "0");
            score.txtInfoBottom = Txt("txtInfoBottom", canvas, "");
            // The bottom info text and the combo text each get an Animator of their own.
            Anim(score.txtInfoBottom.gameObject);
            score.txtCombo = Txt("txtCombo", canvas, "");
            Anim(score.txtCombo.gameObject);
            GameObject faceScore = Obj("FaceAnimatorScore", score.transform);
            score.faceAnimator = faceScore.AddComponent<FaceAnimatorScore>();
            Anim(faceScore);
            // The three face texts are stored left, up, right, the same order as AnimationTypes
            // FaceLeft, FaceUp and FaceRight.
            score.faceAnimator.texts = new[] { Txt("txtFaceLeft", faceScore.transform, ""), Txt("txtFaceUp", faceScore.transform, ""), Txt("txtFaceRight", faceScore.transform, "") };

            // The LifeController and its LifeShieldAnimations share one object and hold references
            // to each other's partners.
            LifeController life = Obj("LifeController", canvas).AddComponent<LifeController>();
            LifeShieldAnimations lifeAnimations = life.gameObject.AddComponent<LifeShieldAnimations>();
            score.lifeController = life;
            life.cubeParent = cubeController;
            life.scoreController = score;
            life.gameController = gameController;
            life.scriptAnimate = lifeAnimations;
            // Three life images, imgLife0 to imgLife2, sit under the LifeController.
            lifeAnimations.lifesImg = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                lifeAnimations.lifesImg[i] = Img("imgLife" + i, life.transform).gameObject;
            }
            // One hidden imgShield object is stored in both LifeController and
            // LifeShieldAnimations.
            life.imgShield = lifeAnimations.shieldImg = Img("imgShield", life.transform, false).gameObject;
            // Three shield sprites and three life sprites, with a 0.1 second wait time.
            lifeAnimations.texturasEscudo = new[] { Blank("shield0"), Blank("shield1"), Blank("shield2") };
            lifeAnimations.texturasLife = new[] { Blank("life0"), Blank("life1"), Blank("life2") };
            lifeAnimations.waitTime = 0.1f;
            GameObject loseLife = Img("imgLoseLife", canvas).gameObject;
            life.animImgLoseLife = Anim(loseLife);

            // The tutorial text and image are tagged TutorialTxt and TutorialImg.
            GameObject pnlTutorial = Img("pnlTutorial", canvas).gameObject;
            Txt("txtTutorial", pnlTutorial.transform, "", "TutorialTxt");
            Anim(Img("imgTutorial", pnlTutorial.transform, true, "TutorialImg").gameObject);
            GameObject winCoin = Img("WinCoin", canvas).gameObject;
            // This coin is marked as the in-game coin and gets an Animator.
            winCoin.AddComponent<WinCoin>().coinGame = true;
            Anim(winCoin);

            // UpCombo, GotPerfect and DuringCombo exist only as children. Only Burst1 and Burst2
            // are stored in fields.
            ComboParticles combo = Obj("ComboParticles").AddComponent<ComboParticles>();
            score.comboParticles = combo;
            Particles("UpCombo", combo.transform);
            Particles("GotPerfect", combo.transform);
            Particles("DuringCombo", combo.transform);
            combo.burst1 = Particles("Burst1", combo.transform);
            combo.burst2 = Particles("Burst2", combo.transform);
            // The three gradients are created with their default keys.
            combo.grad2 = new Gradient();
            combo.grad4 = new Gradient();
            combo.grad8 = new Gradient();

            // The tutorial, the touch handler and the secondary mechanics are wired to the same
            // cube, game controller and planes.
            TutorialManager tutorial = Obj("TutorialManager").AddComponent<TutorialManager>();
            tutorial.gameController = gameController;
            tutorial.panelTutorial = pnlTutorial;
            TouchScreen touch = Obj("TouchScreen").AddComponent<TouchScreen>();
            touch.planeControllers = planes;
            touch.cubeController = cubeController;
            SecundaryMechanicsController mechanics = Obj("SecundaryMechanicsController").AddComponent<SecundaryMechanicsController>();
            mechanics.cubeController = cubeController;
            mechanics.gameController = gameController;
            mechanics.cubeEdges = viewEdges;
            tutorial.secMenchanics = mechanics;
        }
    }
}
