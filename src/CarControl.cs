/*
 * Drives one car through the game states: in car selection it spins in place, during play it turns
 * touch into forward speed and device tilt into sideways movement and body roll, and after death
 * it is kept inside the road bounds. Speed works on fifteen levels: speedUp raises _CurSpeedLevel,
 * and FixedUpdate eases _CurMinSpeed toward the new floor while holding _CarVelocity between that
 * floor and floor plus _SpeedDelta. Each reset method clears velocity, tilt and side-boost state
 * and restores scale and pose. RayAccEvent adds a short forward boost when a sideways raycast hits
 * an object tagged AI.
 */
using UnityEngine;
using System.Collections;

public class CarControl : MonoBehaviour
{
    #region Dual
    [HideInInspector]
    public Rigidbody _Car;
    [HideInInspector]
    public int _CarLife;
    /// <summary>
    /// Starting life: every reset method copies it into _CarLife.
    /// </summary>
    public int _CarLifeForShow = 1;
    public int _CarPrice;
    public string _CarName;
    public Transform _CarModel;
    /// <summary>
    /// Forward speed; while playing and not kinematic it becomes the rigidbody's world-forward
    /// velocity each physics step.
    /// </summary>
    public float _CarVelocity = 0;
    public bool _IsControllable = true;
    /// <summary>
    /// Set to 90 on the first touch after a reset; only the reset methods put it back to 0, so this
    /// happens once per reset.
    /// </summary>
    public int _AccTime = 0;
    public int _AccForShow = 1;
    public bool _IsContinuousAcc = false;
    public int _DecForShow = 1;
    public float _carDollars = 0;

    public int _CurSpeedLevel = 0;
    /// <summary>
    /// Lags behind _CurSpeedLevel until _CurMinSpeed has climbed to the new level's floor; while
    /// they differ, touch acceleration inside the band uses the faster rate.
    /// </summary>
    private int _prevSpeedLevel = 0;

    [HideInInspector]
    public float[] _MinSpeed = new float[15];
    [HideInInspector]
    public float[] _MinSpeedForDisplay = new float[15];
    [HideInInspector]
    public float _CurMinSpeed;
    public void speedUp()
    {
        UIHUD._UIHUD.showSpeedUp();

        _CurSpeedLevel++;
        _CurSpeedLevel = Mathf.Clamp(_CurSpeedLevel, 0, 14);
    }

    /// <summary>
    /// Width of the band above the floor that touch acceleration may reach; super acceleration
    /// allows 9.62 more.
    /// </summary>
    public float _SpeedDelta = 24.05f;

    /// <summary>
    /// Used below the floor; two fifths of it (0.16) is the rate while changing level, and half
    /// (0.2) is the per-step climb of _CurMinSpeed.
    /// </summary>
    private float _Acceleration0 = 0.4f;
    public float _Acceleration1 = 0.04f;

    public float _Deceleration = 0.16f;

    /// <summary>
    /// Damping state carried between steps by SmoothDampAngle for the body roll.
    /// </summary>
    private float yVelocity;
    private float float_ref;
    private float rotationSnapTime = 0.01f;
    private float xSensitivity = 1f;
    private float _accelerationTime;

    //특수 이펙트
    private bool _IsSuperAcceleration = false;
    private bool _IsSuperDeceleration = false;
    public void setIsSuperAcceleration(bool setValue)
    {
        _IsSuperAcceleration = setValue;
    }
    public void setIsSuperDeceleration(bool setValue)
    {
        _IsSuperDeceleration = setValue;
    }

    /// <summary>
    /// Last stored absolute tilt; it is left unchanged only on a step where the tilt jumps by at
    /// least basicValue while drift music is off.
    /// </summary>
    private float forwardFrame = 0f;
    /// <summary>
    /// Tilt value in the range -60 to 60, driving the left/right flags and the model's roll.
    /// </summary>
    public float a;
    #endregion

    #region Dual 
    /// <summary>
    /// Prepares the car for the showcase: visible, showcase scale, turned -90 degrees with an 8
    /// degree roll, model offset cleared, side boost and speed lines off.
    /// </summary>
    public void resetCarForSelect()
    {
        _CarVelocity = 0;
        _IsControllable = false;
        a = 0f;
        _AccTime = 0;
        _IsContinuousAcc = false;

        _CarLife = _CarLifeForShow;

        _CurSpeedLevel = 0;
        _prevSpeedLevel = 0;

        _CurMinSpeed = _MinSpeed[0];

        transform.gameObject.SetActive(true);
        transform.localScale = OBJBuild.m_roadbuild.showTime_scale;
        transform.localRotation = Quaternion.Euler(0, -90, 8);

        if (_CarModel != null)
        {
            _CarModel.localPosition = Vector3.zero;
            _CarModel.localEulerAngles = Vector3.zero;
        }
        AcrossACCReset();

        speedline.SetActive(false);
    }

    public void resetCarForPlay()
    {
        // Saved sensitivity level 0 gives factor 1; any other level gives 1.5 for the tilt
        // movement.
        if(Gameinfo.m_gameinfo.Load_sensitivityLevel() == 0)
        {
            xSensitivity = 1;
        }
        else
        {
            xSensitivity = 1.5f;
        }
        
        _CarVelocity = 0;
        _IsControllable = false;
        a = 0f;
        _AccTime = 0;
        _IsContinuousAcc = false;

        _CarLife = _CarLifeForShow;

        _CurSpeedLevel = 0;
        _prevSpeedLevel = 0;

        _CurMinSpeed = _MinSpeed[0];

        transform.localScale = OBJBuild.m_roadbuild.playTime_scale;

        // Every new run starts at x 0, z 10, facing straight ahead.
        transform.position = new Vector3(0, 0, 10);
        transform.localRotation = Quaternion.Euler(0, 0, 0);



        if (_CarModel != null)
        {
            _CarModel.localPosition = Vector3.zero;
            _CarModel.localEulerAngles = Vector3.zero;
        }

        speedline.SetActive(false);
        AcrossACCReset();
        print(transform.position + "///" + _CarModel.transform.localPosition);

        // The siren only plays when the car object is active.
        if (this.gameObject.activeSelf)
        {
            soundControl.getInstance().playPoliceCarSound();
        }
    }

    /// <summary>
    /// Like resetCarForPlay but keeps the speed level and _CurMinSpeed, and starts the car at the z
    /// of the impact point stored on the target car's ImpactEvent, so play resumes where the crash
    /// happened.
    /// </summary>
    public void resetCarForRevive()
    {
        if (Gameinfo.m_gameinfo.Load_sensitivityLevel() == 0)
        {
            xSensitivity = 1;
        }
        else
        {
            xSensitivity = 1.5f;
        }
        _CarVelocity = 0;
        _IsControllable = false;
        a = 0f;
        _AccTime = 0;
        _IsContinuousAcc = false;

        _CarLife = _CarLifeForShow;

        transform.localScale = OBJBuild.m_roadbuild.playTime_scale;

        transform.position = new Vector3(0, 0, UIEvent.m_UIevent._TargetCar.GetComponent<ImpactEvent>()._impactpos.z);

        transform.localRotation = Quaternion.Euler(0, 0, 0);

        speedline.SetActive(false);

        if (_CarModel != null)
        {
            _CarModel.localPosition = Vector3.zero;
            _CarModel.localEulerAngles = Vector3.zero;
        }
        AcrossACCReset();

    }
    #endregion
    // Use this for initialization
    void Start()
    {

        _Car = rigidbody;

        _MinSpeed[0] = 46.6536f;
        _MinSpeed[1] = 56.2736f;
        _MinSpeed[2] = 65.8936f;
        _MinSpeed[3] = 75.5136f;
        _MinSpeed[4] = 85.1336f;
        _MinSpeed[5] = 94.7536f;
        _MinSpeed[6] = 99.5636f;
        _MinSpeed[7] = 104.3736f;
        _MinSpeed[8] = 109.1836f;
        _MinSpeed[9] = 113.9936f;
        _MinSpeed[10] = 118.8036f;
        _MinSpeed[11] = 123.6136f;
        _MinSpeed[12] = 128.4236f;
        _MinSpeed[13] = 133.2336f;
        _MinSpeed[14] = 138.0436f;

        _MinSpeedForDisplay[0] = 60;
        _MinSpeedForDisplay[1] = 80;
        _MinSpeedForDisplay[2] = 100;
        _MinSpeedForDisplay[3] = 120;
        _MinSpeedForDisplay[4] = 140;
        _MinSpeedForDisplay[5] = 160;
        _MinSpeedForDisplay[6] = 170;
        _MinSpeedForDisplay[7] = 180;
        _MinSpeedForDisplay[8] = 190;
        _MinSpeedForDisplay[9] = 200;
        _MinSpeedForDisplay[10] = 210;
        _MinSpeedForDisplay[11] = 220;
        _MinSpeedForDisplay[12] = 230;
        _MinSpeedForDisplay[13] = 240;
        _MinSpeedForDisplay[14] = 250;

        // Play begins at the level-0 floor until speedUp is called.
        _CurMinSpeed = _MinSpeed[0];
    }

    // for across acc  
    public bool isLeft = false;

    public bool isRight = false;

    void FixedUpdate()
    {
        shadowEvent();
        #region SelectCar
        if (GameState.m_currentState == GameState._currentState.SelectCar)
        {
            // Spins 2 degrees per physics step; kinematic and gravity-free so physics does not
            // move the car.
            transform.Rotate(Vector3.up * 2f, Space.Self);
            _Car.useGravity = false;
            _Car.isKinematic = true;
        }
        #endregion
        #region GameStart && _IsControllable = true
        if (GameState.m_currentState == GameState._currentState.GameStart)
        {
            light();
            RayAccEvent();

            // for across scene self-movement
            if (_CarModel.localPosition.z < 0)
            {
                UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().shadow.SetActive(false);
                StartCoroutine(selfmove());
            }
            #region DecelerationAfterSpeedUp
            if (_prevSpeedLevel != _CurSpeedLevel)
            {
                // Example: going from level 0 to 1, _CurMinSpeed climbs 0.2 per step from 46.6536
                // and is clamped at 56.2736, so after about 48 steps it equals the new floor and
                // _prevSpeedLevel catches up.
                _CurMinSpeed = Mathf.Clamp(_CurMinSpeed + _Acceleration0 / 2f, _MinSpeed[_prevSpeedLevel], _MinSpeed[_CurSpeedLevel]);
                if (_CurMinSpeed == _MinSpeed[_CurSpeedLevel])
                {
                    _prevSpeedLevel = _CurSpeedLevel;
                }
            }
            #endregion
            #region _carVelocity 
            if ((_IsSuperAcceleration == true || _IsSuperDeceleration == true))
            {
                if (_IsSuperAcceleration == true)
                {
                    ++_CarVelocity;
                    if (N2O)
                        soundControl.getInstance().screenClick();
                }
                else
                {
                    --_CarVelocity;
                    if (N2O)
                        soundControl.getInstance().screenNormal();
                }


                // At level 0 super effects keep speed within 46.6536 to 80.3236 (floor plus 24.05
                // plus 9.62).
                _CarVelocity = Mathf.Clamp(_CarVelocity, _MinSpeed[_CurSpeedLevel], _MinSpeed[_CurSpeedLevel] + _SpeedDelta + 9.62f);
            }
            else if (Input.touchCount > 0 && UIHUD._UIHUD._TimeCounterNum == -1)
            {
                #region Acceleration
                if (_AccTime == 0 && _IsContinuousAcc == false)
                {
                    _AccTime = 90;

                    _IsContinuousAcc = true;
                }

                // Time the touch has been held, reported to achievement 17; it returns to 0 on
                // release.
                _accelerationTime += Time.deltaTime;
                SwitchAchevement.achevement(17, _accelerationTime);

                if (N2O)
                {
                    N2O.SetActive(true);
                    soundControl.getInstance().screenClick();
                }
                if (_CarVelocity >= _MinSpeed[_CurSpeedLevel]
                    && _CarVelocity < _MinSpeed[_CurSpeedLevel] + _SpeedDelta)
                {
                    // With the defaults, 0.04 is below 0.16, so during a level change the car
                    // gains 0.16 per step instead of 0.04.
                    if (_prevSpeedLevel != _CurSpeedLevel
                        && _Acceleration1 < _Acceleration0 / 5f * 2f)
                        _CarVelocity += _Acceleration0 / 5f * 2f;
                    else
                        _CarVelocity += _Acceleration1;
                    // Upper limit of the band; above it touch adds nothing more.
                    _CarVelocity = Mathf.Clamp(_CarVelocity, _MinSpeed[_CurSpeedLevel], _MinSpeed[_CurSpeedLevel] + _SpeedDelta);
                }
                // Below the floor touch adds 0.4 per step, stopping exactly at the floor so the
                // next step falls into the band check above.
                if (_CarVelocity < _MinSpeed[_CurSpeedLevel])
                {
                    _CarVelocity += _Acceleration0;
                    _CarVelocity = Mathf.Clamp(_CarVelocity, 0, _MinSpeed[_CurSpeedLevel]);
                }
                #endregion
            }
            else//not touch
            {
                #region Deceleration
                _IsContinuousAcc = false;
                _accelerationTime = 0;
                if (N2O)
                {

                    // While a side boost is running the N2O effect stays on even without touch.
                    if (!isacc)
                    {
                        N2O.SetActive(false);
                        soundControl.getInstance().screenNormal();
                    }
                    else
                    {
                        N2O.SetActive(true);
                        soundControl.getInstance().screenClick();
                    }
                }
                // Without touch the car still climbs to the floor: 0.4 per step at level 0, 0.16
                // at higher levels.
                if (_CarVelocity < _MinSpeed[_CurSpeedLevel])
                {
                    if (_CurSpeedLevel == 0)
                        _CarVelocity += _Acceleration0;
                    else
                        _CarVelocity += _Acceleration0 / 5f * 2f;

                    _CarVelocity = Mathf.Clamp(_CarVelocity, 0, _MinSpeed[_CurSpeedLevel]);
                }
                // Above the floor speed falls 0.16 per step until it meets the floor.
                if (_CarVelocity > _MinSpeed[_CurSpeedLevel])
                {
                    _CarVelocity -= _Deceleration;
                    _CarVelocity = Mathf.Clamp(_CarVelocity, _MinSpeed[_CurSpeedLevel], _MinSpeed[_CurSpeedLevel] + _SpeedDelta);
                }
                #endregion
            }
            #endregion
            // movement-------------------
            if (UIHUD._UIHUD._TimeCounterNum == -1 && _IsControllable)
                transform.Translate(transform.right * Input.acceleration.x * 0.6f * xSensitivity, Space.World);




            float posY = Mathf.Clamp(transform.position.y, 0, Mathf.Infinity);
            // The road edges are at x = 6.5 and x = -6.5; touching one pins the car there, fires
            // the impact event and counts achievement 11, plus 13 when a shield is in use.
            if (transform.position.x >= 6.5f)
            {
                transform.position = new Vector3(6.5f, posY, transform.position.z);
                ImpactEvent.m_impactevent.Triggervent(false);
                SwitchAchevement.achevement(11);
                if (JoyEvent.UseSheild)
                {
                    SwitchAchevement.achevement(13);
                }
            }

            if (transform.position.x <= -6.5f)
            {
                transform.position = new Vector3(-6.5f, posY, transform.position.z);
                ImpactEvent.m_impactevent.Triggervent(false);
                SwitchAchevement.achevement(11);
                if (JoyEvent.UseSheild)
                {
                    SwitchAchevement.achevement(13);
                }
            }
            //-------- // show red bangji
            if (transform.position.x >= 5f || transform.position.x <= -5f)
            {
                UIHUD._UIHUD.showRedAlert();
            }
            else
            {
                UIHUD._UIHUD.hideRedAlert();
            }
            //---------
            // for across side acc jugement ==========================
            if (UIHUD._UIHUD._TimeCounterNum == -1 && _IsControllable)
                a = Mathf.Clamp(Input.acceleration.x * 60.0f, -60.0f, 60.0f);
            if (a > 3)
            {
                isRight = true;
                isLeft = false;
            }
            else if (a < -3)
            {
                isLeft = true;
                isRight = false;
            }
            else
            {
                isLeft = false;
                isRight = false;
            }


            if ((Mathf.Abs(a) - forwardFrame) >= basicValue && soundControl.getInstance().isDriftMusic == false)
            {
            }
            else
            {
                forwardFrame = Mathf.Abs(a);
            }


            #region P-stle
            float sizeZ = _CarModel.transform.eulerAngles.z;
            // Smoothly turns the model's current z angle toward a within 0.01 s, then applies it
            // negated, so tilting right rolls the model the other way.
            sizeZ = Mathf.SmoothDampAngle(sizeZ, a, ref yVelocity, rotationSnapTime);
            _CarModel.transform.rotation = Quaternion.Euler(Vector3.forward * -sizeZ);
            if (_Car.isKinematic == false)
                _Car.velocity = Vector3.forward * _CarVelocity + new Vector3(0f, 0f, acorssAccScale);


            #endregion
            #region GameState == GameState.Dead
        }
        else if (GameState.m_currentState == GameState._currentState.Dead)
        {
            // After death the car is held inside the road width and between heights 0.5 and 5.
            float posX = Mathf.Clamp(transform.position.x, -6.5f, 6.5f);
            float posY = Mathf.Clamp(transform.position.y, 0.5f, 5f);

            transform.position = new Vector3(posX, posY, transform.position.z);

        }
        #endregion
    }

    IEnumerator selfmove()
    {
        // Moves the model 0.2 units along its own forward axis.
        _CarModel.Translate(Vector3.forward * 0.2f, Space.Self);
        yield return _CarModel.localPosition == Vector3.zero;
    }
    #region Thrust-Light first three(dual)
    public bool isLight = false;

    private float _lightTime = 0f;

    public GameObject shadow;
    /// <summary>
    /// Shadow is visible only during play.
    /// </summary>
    void shadowEvent()
    {
        if (GameState.m_currentState == GameState._currentState.GameStart)
        {
            shadow.SetActive(true);
        }
        else
        {
            shadow.SetActive(false);
        }
    }
    int lightCount = 1;
    /// <summary>
    /// While isLight is set, deng stays on for the first second of accumulated step time, then is
    /// turned off and the flag, timer and count are cleared.
    /// </summary>
    public void light()
    {
        if (isLight == true)
        {
            if (_lightTime <= (1) * lightCount)
            {
                deng.SetActive(true);
            }
            else
            {
                deng.SetActive(false);
                _lightTime = 0f;
                lightCount = 1;
                isLight = false;
            }
            _lightTime += Time.deltaTime;
        }
    }

    #endregion
    #endregion
    #region basic funtion
    private int basicValue = 2;
    #endregion

    #region Across side acc funcition

    private bool isacc = false;
    private float acctimes = 0;
    /// <summary>
    /// Extra forward speed from the side boost, added to the rigidbody's forward velocity.
    /// </summary>
    private float acorssAccScale = 0;

    public GameObject deng;

    public GameObject[] n2oMaterial;

    public GameObject speedline;

    #endregion

    #region sheild

    public GameObject N2O;

    public GameObject _sheild;
    #endregion
    private Vector3 prevPos = Vector3.zero;
    private Vector3 curPos = Vector3.zero;

    /// <summary>
    /// Two phases. Idle: materials white, speed lines off, boost decays 0.5 per step, and rays look
    /// 2.5 units right then left from 1 unit above the car. Boost: materials yellow, speed lines
    /// on, and for 0.5 s the boost rises as Lerp(0, 75, t), peaking near 37.5 before decaying over
    /// about 75 steps.
    /// </summary>
    public void RayAccEvent()
    {
        if (isacc == false)
        {
            for (int i = 0; i < n2oMaterial.Length; i++)
            {
                n2oMaterial[i].GetComponent<MeshRenderer>().materials[0].color = new Color(1, 1, 1, 1);
            }
            speedline.SetActive(false);
            if (acorssAccScale > 0)
            {
                acorssAccScale -= 0.5f;
            }
            else
            {
                acorssAccScale = 0;
            }
            // for across side acceleration
            Debug.DrawRay(_Car.position + _Car.transform.TransformDirection(Vector3.up * 1), Vector3.right * 2);
            RaycastHit hit;

            // The left ray is only cast when the right ray hits nothing at all; any right-side
            // hit, tagged AI or not, skips it.
            if (Physics.Raycast(_Car.position + _Car.transform.TransformDirection(Vector3.up * 1), Vector3.right * 1, out hit, 2.5f))
            {

                if (hit.collider.tag == "AI")
                {
                    Debug.Log("right hit++==============");
                    isacc = true;
                }

            }
            else if (Physics.Raycast(_Car.position + _Car.transform.TransformDirection(Vector3.up * 1), Vector3.left * 1, out hit, 2.5f))
            {

                if (hit.collider.tag == "AI")
                {
                    Debug.Log("left hit++==============");
                    isacc = true;
                }

            }
        }
        else
        {

            acctimes += Time.deltaTime;
            speedline.SetActive(true);
            for (int i = 0; i < n2oMaterial.Length; i++)
            {
                n2oMaterial[i].GetComponent<MeshRenderer>().materials[0].color = new Color(1, 1, 0, 1);
            }
            if (acctimes <= .5f)
            {
                acorssAccScale = Mathf.Lerp(0, 75, acctimes);  // By Time
            }
            else
            {
                acctimes = 0;
                isacc = false;
            }
        }
    }

    /// <summary>
    /// Cancels any running or decaying side boost immediately.
    /// </summary>
    public void AcrossACCReset()
    {
        isacc = false;
        acctimes = 0f;
        acorssAccScale = 0;

    }

}
