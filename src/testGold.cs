/*
 * Gold pickup that, once isMove is true, glides toward a point 7 units ahead of the target car at
 * fixed height 0.7, leaning 1 unit to the car's steering side. When it comes within 3 units of the
 * car in z, it is destroyed and counted through Recordgold. It spins whenever rendered. It is
 * removed outside the start, restart and dead states, or 10 seconds after leaving view.
 */
using UnityEngine;

    public class testGold : MonoBehaviour
    {
        Transform pos;
        public AnimationCurve ac ;
        public GameObject player;
        public bool isMove=false;
        /// <summary>
        /// Current SmoothDamp velocities, passed by ref so each step continues from the last; they
        /// must persist per instance.
        /// </summary>
        float velocityx = 0;
        float velocityz = 0;
        int speed = 10;
        /// <summary>
        /// The x smoothing time is shorter than the z one, so sideways alignment settles about five
        /// times faster than the forward approach.
        /// </summary>
        float snapTimex = 0.2f;
        float snapTimez = 1f;

        // Use this for initialization
        void Start()
        {
			player=UIEvent.m_UIevent._TargetCar.gameObject;
            pos = this.transform;


        }

        void FixedUpdate()
        {

			if(GameState.m_currentState==GameState._currentState.GameStart)
			{

            Transform target = UIEvent.m_UIevent._TargetCar;

            if (isMove)
            {

                if (target.GetComponent<CarControl>().isLeft)
                {
                    float rZ = Mathf.SmoothDamp(gameObject.transform.position.z, target.position.z + 7f, ref velocityz, snapTimez);
                    float rX = Mathf.SmoothDamp(gameObject.transform.position.x, target.position.x - 1f, ref velocityx, snapTimex);
                    gameObject.transform.position = new Vector3(rX, 0.7f, rZ);
                }
                else if (target.GetComponent<CarControl>().isRight)
                {
                    float rZ = Mathf.SmoothDamp(gameObject.transform.position.z, target.position.z + 7f, ref velocityz, snapTimez);
                    float rX = Mathf.SmoothDamp(gameObject.transform.position.x, target.position.x + 1f, ref velocityx, snapTimex);
                    gameObject.transform.position = new Vector3(rX, 0.7f, rZ);
                }
                else
                {
                    float rZ = Mathf.SmoothDamp(gameObject.transform.position.z, target.position.z + 7f, ref velocityz, snapTimez);
                    float rX = Mathf.SmoothDamp(gameObject.transform.position.x, target.position.x, ref velocityx, snapTimex);
                    gameObject.transform.position = new Vector3(rX, 0.7f, rZ);
                }

                // With the car at z 100, the aim point is 107 and collection happens once this
                // object's z drops below 103.
                if (gameObject.transform.position.z < target.position.z + 3f)
                {
                    DestroyObject(gameObject);
                    JoyEvent.m_joyevent.Recordgold();
                }

            }}

			// Checked regardless of isMove, so idle gold is also cleared when play leaves these
			// states.
			if(GameState.m_currentState!=GameState._currentState.GameStart && GameState.m_currentState!=GameState._currentState.GameRestart && GameState.m_currentState!=GameState._currentState.Dead)
			{
				DestroyObject(gameObject);
			}
        }

        void OnWillRenderObject()
        {
           
            // Turns 5 degrees about the local z axis per render callback, so spin speed follows
            // frame rate and camera count.
            pos.Rotate(Vector3.forward * 5, Space.Self);

        }
        void OnBecameInvisible()
        {
            DestroyObject(gameObject, 10);
        }

    }
