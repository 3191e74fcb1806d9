// The scenes the game loads by name, built the way the Unity project holds them: each scene's root script, the UI
// root, the cameras, and the named objects the game's code looks up. Nothing else.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static class Scenes
    {
        public const string First = GameConfig.SCENE_gameSwitch;

        // Makes the engine ask for these scenes, then loads the first one (it is built at the next frame).
        public static void Install()
        {
            EngineLoop.SceneBuilder = Build;
        }

        public static void LoadFirst()
        {
            Install();
            Application.LoadLevel(First);
        }

        public static void Build(string scene)
        {
            if (scene != First) PrefabScripts();
            switch (scene)
            {
                case GameConfig.SCENE_gameSwitch: GameSwitch(); break;
                case GameConfig.SCENE_tutorialStory: WithUIRoot<TutorialStory>(); break;
                case GameConfig.SCENE_tutorialStoryNew: WithUIRoot<TutorialStoryNew>(); break;
                case GameConfig.SCENE_gameMainMenu: MainMenu(); break;
                case GameConfig.SCENE_gameRunning: Battle(); break;
                case GameConfig.SCENE_gameWorldMap: WithUIRoot<GameWorldMap>(); break;
                case GameConfig.SCENE_instanceMap: WithUIRoot<GameInstanceMap>(); break;
                case GameConfig.SCENE_gameMonsters: WithUIRoot<GameMonsters>(); break;
                default: Debug.LogWarning("Host: no scene named " + scene); break;
            }
        }

        // The one prefab whose script the code needs and that a blank placeholder lacks: UILoading carries the
        // LoadScene that loads GameData.sceneName when Helper.changeScene(name, false) opens it (after the first
        // login). Bundles are loaded once gameSwitch is done, so every later scene finds the prefab.
        static void PrefabScripts()
        {
            var loading = AllPrefabs.inst.getAsset<GameObject>(typeof(UILoading).Name);
            if (loading != null && loading.GetComponents<Component>().OfType<LoadScene>().FirstOrDefault() == null)
                loading.AddComponent<LoadScene>();
        }

        // An object under parent (a root when null); UI objects get a RectTransform.
        static GameObject Make(string name, GameObject parent, bool ui = false, bool active = true)
        {
            var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }

        static T Make<T>(string name, GameObject parent, bool ui = true, bool active = true) where T : Component
        {
            return Make(name, parent, ui, active).AddComponent<T>();
        }

        static Camera MainCamera(GameObject parent)
        {
            var camera = Make<Camera>("Main Camera", parent, false);
            camera.gameObject.tag = "MainCamera";
            return camera;
        }

        static void EventSystemObject()
        {
            Make<EventSystem>("EventSystem", null, false);
        }

        // The loading scene: LoadScene and its inspector fields (progress, hints, the error dialog), and the analytics
        // object that sits in it from the start and stays (MonoBehaviorSingleton makes it, kept through scene loads).
        static void GameSwitch()
        {
            _ = MonoBehaviorSingleton<CaldalioAnalytics>.Instance;
            var camera = MainCamera(null);
            EventSystemObject();
            var canvasGo = Make("Canvas", null, true, false);
            canvasGo.AddComponent<Canvas>().worldCamera = camera;
            var load = canvasGo.AddComponent<LoadScene>();
            load.background = Make<Image>("background", canvasGo);
            load.introImage = Make<Image>("introImage", canvasGo);
            load.introText = Make<Text>("introText", canvasGo);
            load.loading = Make<Image>("loading", canvasGo);
            load.progressBar = Make<Slider>("progressBar", canvasGo);
            load.progressTxt = Make<Text>("progressTxt", canvasGo);
            load.dialog = Make("dialog", canvasGo, true);
            load.dialog.AddComponent<Image>();
            load.title = Make<Text>("title", load.dialog);
            load.info = Make<Text>("info", load.dialog);
            load.buttonConfirm = Make<Button>("buttonConfirm", load.dialog);
            load.buttonConfirm.gameObject.AddComponent<Image>();
            Make<Text>("Text", load.buttonConfirm.gameObject);
            canvasGo.SetActive(true);
        }

        // The UI root that ViewMgr finds: a Canvas with its camera and the layers views go to.
        public static GameObject UIRoot()
        {
            var root = Make("UI", null, true, false);
            var camera = Make<Camera>("Camera", root, false);
            camera.orthographic = true;
            root.AddComponent<Canvas>().worldCamera = camera;
            Make("Normal", root, true);
            var forward = Make("Forward", root, true);
            Make<Image>("Mask", forward, true, false);
            var loading = Make("Loading", root, true, false);
            loading.AddComponent<Image>();
            Make<Image>("icon", loading);
            var block = Make("Block", root, true);
            Make<Image>("Mask", block, true, false);
            Make("Tip", root, true);
            Make("Fly", root, true);
            root.SetActive(true);
            EventSystemObject();
            return root;
        }

        static void WithUIRoot<T>() where T : MonoBehaviour
        {
            UIRoot();
            MainCamera(null);
            Make<T>(typeof(T).Name, null, false);
        }

        // The home: the 3D home under the camera rig, one container a team-1 member, GameMainMenu.
        static void MainMenu()
        {
            UIRoot();
            var rig = Make("CameraWrapper", null);
            MainCamera(rig);
            var home = Make("Enviroment", null);
            Make<BoxCollider>("yb_tree03", Make("city_new_dashu_001", home), false);
            Make<BoxCollider>("ht_house1", home, false);
            Make<BoxCollider>("Home_rock", home, false);
            Make("fx_ui_LifeTree", home);
            for (int i = 1; i <= 5; i++) Make("monsterContainer" + i, null);
            Make<GameMainMenu>("GameMainMenu", null, false);
        }

        // The battle: the rig named and tagged CameraWraper with GameCore, UI and GameCamera, the main camera as its
        // child (with dummyNode), and the ground GameCore reads.
        static void Battle()
        {
            UIRoot();
            var ground = Make("ground", null);
            Make<Renderer>("mesh", ground, false);
            var rig = Make("CameraWraper", null, false, false);
            rig.tag = GameConfig.TAG_CameraWraper;
            var camera = MainCamera(rig);
            Make("dummyNode", camera.gameObject);
            var core = rig.AddComponent<GameCore>();
            core.newGround = ground;
            rig.AddComponent<UI>();
            rig.AddComponent<GameCamera>();
            rig.SetActive(true);
        }
    }
}
