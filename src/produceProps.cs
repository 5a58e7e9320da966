/*
 * Spawns speed-up strips, slow-down strips and lane obstacles ahead of the player car as it passes
 * distance checkpoints. Start picks one of four checkpoint tables at random. FixedUpdate compares
 * the car's z position with that table while the game state is GameStart. Seven flags make sure
 * each checkpoint calls newProps only once. newProps places a random prop 486 units ahead, unless
 * it would reach past the tunnel limit, and tells produceAICar which lane to avoid. destroyAll
 * clears the flags and deletes the tagged props so a new run can fire every checkpoint again.
 */
using UnityEngine;

public class produceProps : MonoBehaviour {

	public GameObject[] speedUpPrefabs;
	public GameObject[] slowDownPrefabs;
	public GameObject[] obstaclePrefabs;
	/// <summary>
	/// Each table holds seven ascending z distances, and index i pairs with the i-th flag from
	/// isFirst to isSeventh.
	/// </summary>
	private int[] program1;
	private int[] program2;
	private int[] program3;
	private int[] program4;
	private int[] _program;
	private int programCount;

	public Transform player;
	public int roadNumber;
	private int propsLength;
	private int tunnels;

	public bool isObstacle;
	public GameObject target;

	private bool isFirst;
	private bool isSecond;
	private bool isThird;
	private bool isFourth;
	private bool isFifth;
	private bool isSixth;
	private bool isSeventh;

	public static produceProps _mproduceProps;
	// Use this for initialization
	void Start () {
		_mproduceProps = this;
		// This 8-element array is replaced by startGame, which Start calls before any FixedUpdate
		// reads it.
		_program = new int[8];
		program1 = new int[7]{800,3200,5600,8000,10400,12800,15200};
		program2 = new int[7]{1500,4500,7500,10500,13500,16500,19500};
		program3 = new int[7]{2000,4600,7200,9800,12400,15000,17600};
		program4 = new int[7]{2500,5000,7500,10000,12500,15000,17500};
		startGame ();
	}

	void FixedUpdate () {
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			detectCondition ();
		}
	}

	public void startGame(){
		// The integer Random.Range excludes its upper bound, so 0 to 3 select one of the four
		// tables.
		programCount = Random.Range (0, 4);
		switch (programCount) {
		case 0:
			_program = program1;
			break;
		case 1:
			_program = program2;
			break;
		case 2:
			_program = program3;
			break;
		case 3:
			_program = program4;
			break;
		}
	}

	void detectCondition(){
		player = UIEvent.m_UIevent._TargetCar;
		// The else-if chain fires at most one checkpoint per physics step. If the car passes
		// several at once, the rest fire on later steps, lowest index first.
		if (player.position.z >= _program[0] && !isFirst) {
			isFirst = true;
			newProps(_program[0]);
		} else if (player.position.z >= _program[1] && !isSecond) {
			isSecond = true;
			newProps(_program[1]);
		} else if (player.position.z >= _program[2] && !isThird) {
			isThird = true;
			newProps(_program[2]);
		} else if (player.position.z >= _program[3] && !isFourth) {
			isFourth = true;
			newProps(_program[3]);
		} else if (player.position.z >= _program[4] && !isFifth) {
			isFifth = true;
			newProps(_program[4]);
		} else if (player.position.z >= _program[5] && !isSixth) {
			isSixth = true;
			newProps(_program[5]);
		} else if (player.position.z >= _program[6] && !isSeventh) {
			isSeventh = true;
			newProps(_program[6]);
		}
	}
		

	void newProps(int num){
		// For example, _bothTimes of 2 gives 3500, the z limit the prop must stay short of.
		tunnels = (RoadBoth.m_roadboth._bothTimes - 1)*2500 + 1000 ;
		int typeNum = Random.Range (0, 3);//类型
		int length = Random.Range (0, 4);
		switch (typeNum) {
		case 0:
			switch (length) {
			case 0:
				propsLength = 75;
				break;
			case 1:
				propsLength = 100;
				break;
			case 2:
				propsLength = 125;
				break;
			case 3:
				propsLength = 150;
				break;
			}
			// The prop is placed at z + 486 (80+356+50). With propsLength 100 and tunnels 3500, it
			// spawns only while the car's z is below 2914.
			if (tunnels - player.position.z > 436 + propsLength + 50) { 
				roadNumber = Random.Range (1, 4);
				produceAICar.getInstance ().specailLocation = roadNumber;  //通知AI不要往这里面跑
				// roadNumber*5-10 maps lanes 1 to 3 onto x values of -5, 0 and 5. The prefab index
				// is the same as the length choice.
				Instantiate (speedUpPrefabs [length], new Vector3 (roadNumber * 5 - 10, 0.1f, player.position.z + 80 + 356 + 50), Quaternion.Euler (0.0f, 0.0f, 0.0f));
			}
			break;
		case 1:
			switch (length) {
				case 0:
				propsLength = 70;
				break;
			case 1:
				propsLength = 80;
				break;
			case 2:
				propsLength = 90;
				break;
			case 3:
				propsLength = 100;
				break;
			}
			if (tunnels - player.position.z > 436 + propsLength + 50) { 
				roadNumber = Random.Range (1, 4);
				produceAICar.getInstance ().specailLocation = roadNumber;  //通知AI不要往这里面跑
				Instantiate (slowDownPrefabs [length], new Vector3 (roadNumber * 5 - 10, 0.1f, player.position.z + 80 + 356 + 50), Quaternion.Euler (0.0f, 0.0f, 0.0f));
			}
			break;
		case 2:
			// 561 is 486 plus the 75 used in the strip check.
			if (tunnels - player.position.z > 561) { 
				// Only 1 or 2 is drawn here. Choice 2 is reported to the AI as lane 3 at x 5, so
				// obstacles sit only in the outer lanes.
				roadNumber = Random.Range (1, 3);
				if (roadNumber == 1) {
					produceAICar.getInstance ().specailLocation = roadNumber;  //通知AI不要往这里面跑
					UIHUD._UIHUD.showBarAlert(0);
					isObstacle = true;
					target = (GameObject)Instantiate (obstaclePrefabs[0], new Vector3 (-5, 0.1f, player.position.z + 80 + 356 + 50 ), Quaternion.Euler (0.0f, 0.0f, 0.0f));
				} else {
					produceAICar.getInstance ().specailLocation = roadNumber + 1; 
					UIHUD._UIHUD.showBarAlert(2);
					isObstacle = true;
					target = (GameObject)Instantiate (obstaclePrefabs[1], new Vector3 (5, 0.1f, player.position.z + 80 + 356 + 50 ), Quaternion.Euler (0.0f, 0.0f, 0.0f));
				}
			}
			break;
		}
	}
		

	/// <summary>
	/// This reopens all seven checkpoints but keeps the current table, because only startGame picks
	/// a new one.
	/// </summary>
	public void InitializationData(){
		isFirst = false;
		isSecond = false;
		isThird = false;
		isFourth = false;
		isFifth = false;
		isSixth = false;
		isSeventh = false;
	}

	public static produceProps getInstance(){
		return _mproduceProps;
	}
		
	/// <summary>
	/// Props are found by their tags, so a prefab without one of these three tags survives a reset.
	/// </summary>
	public void destroyAll(){
		InitializationData ();
		GameObject[] speedUPArea = GameObject.FindGameObjectsWithTag("speedUPArea");
		GameObject[] slowDownArea = GameObject.FindGameObjectsWithTag("slowDownArea");
		GameObject[] obstacleArea = GameObject.FindGameObjectsWithTag("obstacleArea");

		for (int i = 0; i < speedUPArea.Length; i++) {
			Destroy (speedUPArea [i]);
		}

		for (int j = 0; j < slowDownArea.Length; j++) {
			Destroy (slowDownArea[j]);
		}

		for (int k = 0; k < obstacleArea.Length; k++) {
			Destroy (obstacleArea[k]);
		}
	}
}
