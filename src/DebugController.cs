/*
 * Shows a one-line text readout of frame rate, Mono heap use, total memory and a version tag,
 * refreshed every second once Reset starts the loop. Start turns the profiler off and hides the
 * object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DebugController : MonoBehaviour
{
    public Text profilerText;
    private float frequency = 1f;

    private float accumulatedTime;
    private int frames;

    public float RecentFrameRate
    {
        get { return accumulatedTime / frames; }
    }

    public void Start()
    {
        Profiler.enabled = false;
        gameObject.SetActive(false);
    }

    public void Reset()
    {
        Clear();
        StartCoroutine(FPS());
    }

    public void Update()
    {

    }

    IEnumerator FPS()
    {
        while (true)
        {
            // Byte counts are divided by 1024 × 1024 as integers, so each figure is in whole
            // megabytes; for example, 3,500,000 bytes shows as 3.
            profilerText.text = string.Format("FPS: {0:0.0}, Heap: {1:0}/{2:0} MB, Total: {3:0}/{4:0} MB Version:{5}",
                   RecentFrameRate, Profiler.GetMonoUsedSize() / (1024 * 1024),
                   Profiler.GetMonoHeapSize() / (1024 * 1024),
                   (Profiler.GetTotalAllocatedMemory() - Profiler.GetTotalUnusedReservedMemory()) / (1024 * 1024),
                   Profiler.GetTotalAllocatedMemory() / (1024 * 1024), 14 + "-" + GameVersion.serverType);
            Clear();

            yield return new WaitForSeconds(frequency);
        }
    }

    private void Clear()
    {
        accumulatedTime = 0;
        frames = 0;
    }
}
