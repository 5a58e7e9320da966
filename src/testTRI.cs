/*
 * On trigger entry by a collider tagged "npc", prints a debug marker and checks JoyEvent.isadd,
 * the flag the sphere-cast in test sets.
 */
using UnityEngine;

    public class testTRI : MonoBehaviour
    {
        bool ismove = false;
        /// <summary>
        /// Delegate type taking the Transform to move.
        /// </summary>
        delegate void goldmove(Transform mytransform);
        goldmove myDelegate;
        // Use this for initialization
        void Start()
        {

        }
        void LateUpdate()
        {

        }
        void OnTriggerEnter(Collider other)
        {
            if(  other.collider.tag=="npc")
            {
                print("kkk-----------------");
                if (JoyEvent.isadd == true)
                {

                }

            }
        }

    }
