using UnityEngine;

    /// <summary>
    /// Exposes an inspector flag, istest, which Update checks every frame.
    /// </summary>
    public class testimpact : MonoBehaviour
    {
        public bool istest = false;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (istest)
            {


            }
        }

    }
