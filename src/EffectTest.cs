/*
 * Test scene for effect prefabs in the bullet asset bundle: it lists their names, spawns the
 * selected one at random spots at a set rate per second, and shows FPS and how many spawned
 * effects are alive. Each spawned object gets an EffectTestEx whose OnDestroy calls markDestory,
 * which keeps the static _count current.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EffectTest : MonoBehaviour
{
    public GameObject UI;

    private int _index;
    private float _timeSum;
    private long _frameCount;
    public Text tfCountPerSec;

    private Text _tfScreen;
    private Text _tfFPS;
    private Text _tfEffect;

    private List<string> _listAsset = new List<string>();
    private float _timePass;
    private int countCreated;
    private int countPerSecoud;
    /// <summary>
    /// Live spawned effects, incremented on spawn and decremented through EffectTestEx.OnDestroy.
    /// </summary>
    private static int _count;

    void Start()
    {
        _tfFPS = Helper.findComponent<Text>(UI, "FPS");
        _tfEffect = Helper.findComponent<Text>(UI, "CurEffect");
        _tfScreen = Helper.findComponent<Text>(UI, "SCREEN");
        string[] files = ResManager.instance.getAssetNames("bullet");
        foreach (string file in files)
        {
            // Keeps only paths containing .prefab after the first character and cuts them to the
            // bare file name: a/b/fx_fire.prefab gives fx_fire.
            if (file.IndexOf(".prefab") > 0)
            {
                int startIndex = file.LastIndexOf("/");
                int endIndex = file.LastIndexOf(".");
                string assetName = file.Substring(startIndex+1, endIndex-startIndex-1);
                _listAsset.Add(assetName);
            }
        }
        // Throws on an empty list, since updateView indexes it directly.
        updateView();
        onChange(0);
    }

    void Update()
    {
        _timeSum += Time.deltaTime;
        _frameCount++;

        _timePass += Time.deltaTime;
        if (_timePass > 1)
        {
            countCreated = 0;
            _timePass = 0;
        }
        else
        {
            // Spawns until this second's count catches up with the time passed: at 50/s with 0.1 s
            // passed it spawns until 5 exist this second; after one second both counters restart.
            while ((float)countCreated/countPerSecoud < _timePass/1f)
            {
                countCreated++;
                GameObject prefab = AllPrefabs.inst.getAsset<GameObject>(_listAsset[_index]);
                var go = (GameObject)Instantiate(prefab, new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f), Random.Range(-2f, 2f)), new Quaternion());
                go.AddComponent<EffectTestEx>();
                if (go.GetComponent<EffectAdjust>() == null)
                {
                    go.AddComponent<EffectAdjust>();
                }
                if (go.GetComponent<EffectAdjust>().destoryTime == 0)
                {
                    go.GetComponent<EffectAdjust>().destoryTime = 2;
                }
                // Names starting with b_ are treated as bullets and sent moving along x at speed
                // 6.
                if (go.name.IndexOf("b_") == 0)
                {
                    // bullet
                    go.GetComponent<EffectAdjust>().setSpeed(Vector3.right*6);
                }
                _count++;
            }
        }

        // FPS is the frame count over the last slightly more than one second, after which both
        // counters reset.
        if (_timeSum > 1)
        {
            _tfFPS.text = "FPS: " + _frameCount ;
            _tfScreen.text = "Screen: " + _count;
            _frameCount = 0;
            _timeSum = 0;
        }
    }

    public void onChange(float rate)
    {
        // The slider value is scaled by 100 and truncated, e.g. 0.257 gives 25 per second; 0
        // becomes 1 so the divisor in Update is never zero.
        countPerSecoud = (int)(rate*100);
        if (countPerSecoud == 0)
        {
            countPerSecoud = 1;
        }
        countCreated = 0;
        _timePass = 0;
        tfCountPerSec.text = countPerSecoud + "/s";
    }

    public void onClickRight()
    {
        _index++;
        // Both click handlers wrap around at the ends of the list.
        if (_index >= _listAsset.Count)
        {
            _index = 0;
        }
        updateView();
    }

    public void onClickLeft()
    {
        _index--;
        if (_index < 0)
        {
            _index = _listAsset.Count - 1;
        }
        updateView();
    }

    private void updateView()
    {
        _tfEffect.text = _listAsset[_index];
    }

    public static void markDestory()
    {
        _count--;
    }
}
