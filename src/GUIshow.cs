/*
 * Draws a column of test buttons laid out on a 1280 by 800 design and scaled to the real screen;
 * each button calls a UseAndroidMethod action for banner placement, an interstitial, hiding the
 * banner or rating. Start computes the scale factors that OnGUI applies.
 */
using UnityEngine;

public class GUIshow : MonoBehaviour
{
    private float scale_x;
    private float scale_y;

    private float local_screen_X = 1280.0f;
    private float local_screen_Y = 800.0f;

    // Use this for initialization
    void Start()
    {
        // Example: on a 1920 by 1080 screen this gives 1.5 and 1.35.
        scale_x = Screen.width / local_screen_X;
        scale_y = Screen.height / local_screen_Y;
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        // Rectangles below are in design coordinates and stretched by this matrix.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale_x, scale_y, 1f));
        // The number pair passed to the banner call is forwarded unchanged; the button label names
        // the placement it requests.
        if (GUI.Button(new Rect(600, 160, 130, 50), "up-center"))
        {
            UseAndroidMethod.DisPlayBannerWithPosition(48,1);
        }
        if (GUI.Button(new Rect(600, 260, 130, 50), "down-center"))
        {
            UseAndroidMethod.DisPlayBannerWithPosition(80, 1);
        }
        if (GUI.Button(new Rect(600, 360, 130, 50), "down-left"))
        {
            UseAndroidMethod.DisPlayBannerWithPosition(3, 80);
        }
        if (GUI.Button(new Rect(600, 460, 130, 50), "down-right"))
        {
            UseAndroidMethod.DisPlayBannerWithPosition(5, 80);
        }
        if (GUI.Button(new Rect(600, 560, 130, 50), "DisplayInterstitial"))
        {
            UseAndroidMethod.DisplayInterstitial();
        }
        if (GUI.Button(new Rect(600, 660, 130, 50), "HideBanner"))
        {
            UseAndroidMethod.HideBanner();
        }
        if (GUI.Button(new Rect(600, 760, 130, 50), "Rate"))
        {
            UseAndroidMethod.Rate();
        }
    }
}
