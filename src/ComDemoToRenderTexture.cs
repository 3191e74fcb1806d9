/*
 * Renders a 3D model through its own camera into a RenderTexture, so that UI code can show the
 * model on a RawImage. create instantiates the prefab, gives it a new texture of the requested
 * size and places each new instance 5 units lower than the previous one. addDemo or addAsset then
 * put a single model under this object; each call first destroys the previous model through clear.
 * OnDestroy releases the model, the texture and the platform.
 */
using VALRARIX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加入一个虚拟相机来显示3D模型到RawImage上
/// </summary>
public class ComDemoToRenderTexture : ComponentBase
{
    public GameObject camera;
    public GameObject platform;

    private RenderTexture _result;
    private GameObject _demo;

    private Color FIRE = new Color(255.0f / 255.0f, 66.0f / 255.0f, 9.0f / 255.0f);
    private Color GRASS = new Color(143.0f / 255.0f, 254.0f / 255.0f, 32.0f / 255.0f);
    private Color WATER = new Color(32.0f / 255.0f, 146.0f / 255.0f, 254.0f / 255.0f);
    private Color ELECTRIC = new Color(255.0f / 255.0f, 227.0f / 255.0f, 0.0f / 255.0f);
    private Color STONE = new Color(174.0f / 255.0f, 0.0f / 255.0f, 164.0f / 255.0f);
    /// <summary>
    /// Config of the monster currently shown. addDemo skips rebuilding when passed this same
    /// reference, and clearConfig resets it so the next addDemo rebuilds.
    /// </summary>
    public ConfigMonster _config;

    void Start()
    {
        camera.GetComponent<Camera>().targetTexture = _result;
    }

    void Update()
    {

    }

    void OnGUI()
    {

    }

    public void clearConfig()
    {
        _config = null;
    }

    /// <summary>
    /// Y position for the next instance made by create. It starts at -10 and drops by 5 per call
    /// (-10, -15, -20 …), and all instances share it.
    /// </summary>
    private static int _posY = -10;

    public static ComDemoToRenderTexture create(int width, int height, bool withPlatform = false, string assetName = "ComDemoToRenderTexture")
    {
        GameObject container = AllPrefabs.inst.instantiateGameObject(assetName);
        container.transform.localPosition = new Vector3(0.0f, _posY, -999.0f);
        // Assigning through the renderTexture property also points the camera at the new texture.
        container.GetComponent<ComDemoToRenderTexture>().renderTexture = new RenderTexture(width, height, 24);

        _posY -= 5;

        if (withPlatform)
        {
            container.GetComponent<ComDemoToRenderTexture>().showPlatform();
        }
        else
        {
            container.GetComponent<ComDemoToRenderTexture>().hidePlatform();
        }

        return container.GetComponent<ComDemoToRenderTexture>();
    }

    void Awake()
    {
        // Awake runs during instantiation, before create assigns the sized texture; Start later
        // applies whichever texture _result then holds.
        _result = new RenderTexture(1, 1, 1);
    }

    public void showPlatform()
    {
        platform.SetActive(true);
    }

    public void hidePlatform()
    {
        platform.SetActive(false);
    }

    public void addAsset(string assetName)
    {
        clear();
        _demo = AllPrefabs.inst.instantiateGameObject(assetName);
        _demo.transform.localPosition = new Vector3(0, 0, 0);
        // With worldPositionStays false, the zero local position is kept relative to this object.
        _demo.transform.SetParent(this.transform, false);
        var rotate = _demo.transform.eulerAngles;
        // Assets added here turn 30 degrees one way on y; monsters in addDemo turn 30 degrees the
        // other way.
        rotate.y += 30;
        _demo.transform.eulerAngles = rotate;
    }

    public void addDemo(ConfigMonster config)
    {
        if (_config == config)
        {
            return;
        }
        _config = config;
        clear();
        _demo = AllPrefabs.inst.instantiateGameObject(_config.prefab);
        _demo.transform.localPosition = new Vector3(0, 0, 0);
        _demo.transform.SetParent(this.transform, false);
        // GameActorRef is added so that its center transform can be read next to measure the
        // model.
        _demo.AddComponent<GameActorRef>();

        float height;
        var center = _demo.GetComponent<GameActorRef>().center.transform.localPosition;
        // Worked example: a center at local y 1.0 with scale 2 gives height (1.0 − 0.4) × 2 = 1.2,
        // which places the model at y −1.2 + 0.7 = −0.5. A config height of 0 keeps the model at
        // the origin instead.
        height = center.y - 0.4f;
        height *= _demo.transform.localScale.y;

        if (config.height == 0.0f)
        {
            _demo.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            _demo.transform.localPosition = new Vector3(0, -height + 0.7f, 0);
        }
        // config.height also serves as the weight of animator layer 1, so a height of 0 leaves
        // that layer off.
        _demo.GetComponentInChildren<Animator>().SetLayerWeight(1, config.height);

        var rotate = _demo.transform.eulerAngles;
        rotate.y -= 30;
        _demo.transform.eulerAngles = rotate;
    }

    public void trigger(string animation)
    {
        _demo.GetComponentInChildren<Animator>().SetTrigger(animation);
    }

    public GameObject demo
    {
        get
        {
            return _demo;
        }
    }

    /// <summary>
    /// Passing autoDestory false detaches the model without destroying it, leaving it to the
    /// caller; the platform is hidden either way. _config is kept, so clearConfig is needed before
    /// addDemo can show the same config again.
    /// </summary>
    public void clear(bool autoDestory = true)
    {
        if (_demo != null)
        {
            hidePlatform();
            _demo.transform.SetParent(null);
            if (autoDestory)
            {
                GameObject.Destroy(_demo);
            }
            _demo = null;
        }
    }

    protected void OnDestroy()
    {
        if (_demo != null)
        {
            GameObject.Destroy(_demo);
        }
        GameObject.Destroy(_result);
        GameObject.Destroy(platform);
    }

    public RenderTexture renderTexture
    {
        get
        {
            return _result;
        }
        set
        {
            _result = value;
            camera.GetComponent<Camera>().targetTexture = _result;
        }
    }

    protected void OnButtonClick(GameObject go)
    {
    }
}
