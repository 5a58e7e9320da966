/*
 * Animates a horizontal sprite strip of frameNumber frames by moving the material's texture offset
 * each frame.
 */
using UnityEngine;

public class texiao : MonoBehaviour {

    public int frameNumber = 5;
    public float speed = 1f;
    public int index;
    float frameRate;
    float myTime;
    int Myindex;


    // Use this for initialization
    void Start()
    {
        frameRate = 1f / frameNumber;

    }

    // Update is called once per frame
    void Update()
    {
        myTime += speed * Time.deltaTime;
        // For example, with frameNumber 5 and speed 1, after 1.3 s Myindex is 6, index 1, and the
        // offset 0.2.
        Myindex = (int)(myTime * frameNumber);
        index = Myindex % frameNumber;
        renderer.material.mainTextureScale = new Vector2(frameRate, 1f);
        renderer.material.mainTextureOffset = new Vector2(index * frameRate, 0);
    }
}
