/*
 * Builds the computer-driven traffic when the scene starts, then drives it every frame. Start
 * reads the five lane X positions from scene markers. It picks the traffic count, model ids,
 * lanes, spacing, speeds and behaviours from the player's car power level, a police race or the
 * tutorial, and stores the CityTraffic objects in the static Traffics array. LateUpdate walks that
 * array to blink turn lights, move cars and run their extra behaviours. On a throttled timer,
 * Update copies the player's and rival's lane, speed and Z into two proxy CityTraffic objects,
 * then steers the rival away from the player and around blocked lanes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarAnimation : MonoBehaviour {

	/// <summary>
	/// Upper limit on how many traffic slots may get the same randomly drawn model id in Start.
	/// </summary>
	private const int OneTypeCarCount = 3;

	public Color[] CarColors;
	public Color[] BusColors;
	public GameObject[] CarPrefabs;
	public GameObject[] CarSoundsPrefabs;

	// FPS control
	private float UpdTime = 0;
	// AI Traffic
	public static CityTraffic[] Traffics;
	/// <summary>
	/// X coordinate of each lane, index 0 to 4, read from the CarPoint_1 to CarPoint_5 scene
	/// objects.
	/// </summary>
	public static float[] LinesX;
	/// <summary>
	/// Replaced in Start; UpdateCarPositions iterates exactly this many entries of Traffics.
	/// </summary>
	private int TrafficCount = 15;
	/// <summary>
	/// Turn-light colors: index 0 is the dim phase and index 1 the lit phase, chosen by a car's
	/// TurnGlow flag.
	/// </summary>
	private Color[] TurnsColors = new Color[] { new Color(0.4f, 0.4f, 0.4f, 1), new Color(1, 1, 1, 1) };
	// User control
	public static int CurrentTurnActivity = 0;
	public static int OvertakingCount = 0;
	public static Transform UserTF;
	public static bool RaceFinish;
	private AxisCarController UserCC;
	Drivetrain UserDrivetrain;
	private int UserCurrentLine = 1;
	// Rival control
	AxisCarController RivalCC;
	Drivetrain RivalDrivetrain;
	/// <summary>
	/// Rival lane, 0 to 4, changed only when this script tells the rival controller to turn.
	/// </summary>
	private int RivalCurrentLine = 3;
	private bool RivalTurning = false;
	public static bool RaceStart;
	/// <summary>
	/// Proxies holding the player's and rival's lane, speed and Z, so traffic cars can compute
	/// collision times against them.
	/// </summary>
	private CityTraffic UserInTraffic;
	private CityTraffic RivalInTraffic;
	/// <summary>
	/// When true, lane 2 traffic is built as inverse like lanes 3 and 4.
	/// </summary>
	public static bool ReversLineForward = true;
	/// <summary>
	/// Cooldown in seconds after the rival dodges the player; no new dodge happens until it reaches
	/// zero.
	/// </summary>
	private float LastRivalUserTurn;

	public static bool RaceWithPolice = false;
	public static List<int> PoliceStoppedLines = null;

	public TutorialController TutorialControl;

	public static bool AlwaysVisible = false;
	public static bool AlwaysLOD0 = false;
	/// <summary>
	/// Countdown for traffic distance checks: DistanceCheck runs on the frame it is at or below
	/// zero, then it resets to 0.5 s.
	/// </summary>
	public static float UpdateTimeH;
	/// <summary>
	/// Starting at -1 makes the first Update run the rival AI at once.
	/// </summary>
	public static float UpdateAITimeH;

	private int UpdCount;


	// Use this for initialization
	void Start () {

		// Static fields keep their values across scene loads, so each race resets them here.
		RaceStart = false;
		RaceFinish = false;

		AlwaysVisible = false;
		AlwaysLOD0 = false;

		UpdateTimeH = 0.5f;
		UpdateAITimeH = -1;


		LinesX = new float[5];
		// Each marker must exist, or reading its transform fails.
		for (int i = 0; i < 5; i++) LinesX[i] = GameObject.Find("CarPoint_" + (i+1)).transform.position.x;
		// Retrieve AI Traffic configurations
		if (!RaceController.Tutorial) {
			System.Random rnd = new System.Random();
			// rnd.Next upper bounds are exclusive, so level 3 gives 10 or 11 cars. Any other level
			// keeps the default 15 slots and 3 preset slots.
			int userCarPower = StaticCarsController.UserCurrentCar.PowerLevel;
			int busCount = 3;
			switch (userCarPower) {
			case 1: // Very Easy
				TrafficCount = rnd.Next(5, 8);
				busCount = 0;
				break;
			case 2: // Easy
				TrafficCount = rnd.Next(8, 10);
				busCount = 1;
				break;
			case 3: // Medium
				TrafficCount = rnd.Next(10, 12);
				busCount = 2;
				break;
			case 4: // Hard
				TrafficCount = rnd.Next(12, 14);
				busCount = 2;
				break;
			}

			if (RaceWithPolice) {
				TrafficCount = 10;
				busCount = 0;
			}

			// Last Z placed in each lane, so later cars in that lane are spaced beyond it.
			float[] linesZ = new float[5];
			int[] slotIds = new int[TrafficCount];
			int[] typesCount = new int[9];

			// Presets slots to model id 2, which later becomes a Bus; repeated draws can hit the
			// same slot, giving fewer.
			for (int i = 0; i < busCount; i++) {
				int slot = rnd.Next(0, TrafficCount);
				slotIds[slot] = 2;
			}


			Traffics = new CityTraffic[TrafficCount];
			string dmsg = string.Empty;
			PoliceStoppedLines = new List<int>(5);

			// Every slot not preset to 2 gets a random id from 1 to 8, excluding 2 and any id
			// already used OneTypeCarCount times.
			for (int i = 0; i < TrafficCount; i++) {
				if (slotIds[i] != 2) {
					int randId = 0;
					do {
						randId = rnd.Next(1, 9);
					} while (typesCount[randId] >= OneTypeCarCount || randId == 2);
					typesCount[randId]++;
					slotIds[i] = randId;
				}
				dmsg += slotIds[i] + " ";
			}

			// Picks 0 to 2 slots to become slow Lerning cars. A slot qualifies only if its lane
			// (index mod 5) is 1, 2 or 3 and its id is neither 8 nor 2; the draw is among those,
			// and none is picked when no slot qualifies. The same slot may be picked twice.
			List<int> slotsLC = new List<int>();
			for (int i = 0; i < TrafficCount; i++) {
				if (i % 5 > 0 && i % 5 < 4 && slotIds[i] != 8 && slotIds[i] != 2) slotsLC.Add(i);
			}
			int countLC = slotsLC.Count > 0 ? rnd.Next(0, 3) : 0;
			int[] chosenSlotsLC = new int[countLC];
			for (int i = 0; i < countLC; i++) {
				chosenSlotsLC[i] = slotsLC[rnd.Next(0, slotsLC.Count)];
			}

			int countRoadhog = rnd.Next(0, 5) / 2;
			int countRC = 0;
			int countResentful = rnd.Next(0,2);
			countResentful = 0;
			countRoadhog = 0;
			if (RaceWithPolice) {
				countResentful = 0;
				countRoadhog = 0;
				countLC = 0;
			}
			Debug.Log ("LC count " + countLC);
			Debug.Log ("Roadhog count " + countRoadhog);
			Debug.Log ("Resentful count " + countResentful);

			// Picks two distinct lanes from 2 to 4, each mapped to zone 0 or 1; in a police race
			// the car at that lane and zone becomes police.
			Dictionary<int, int> PoliceLines = new Dictionary<int, int>();
			while (PoliceLines.Count < 2) {
				int line = rnd.Next(2, 5);
				if (!PoliceLines.ContainsKey(line)) {
					int zone = rnd.Next(0, 2);
					PoliceLines.Add(line, zone);
					Debug.Log("PoliceLines "+line+" "+zone);
				}
			}


			// Slots form a grid: lane = i % 5, zone = i / 5. For example, i = 7 is lane 2, zone 1.
			for (int i = 0; i < TrafficCount; i++) {
				int tLine = i % 5;
				int zone = i / 5;
				bool tInverse = (tLine > 2) || (tLine == 2 && ReversLineForward);
				float startZ = 0;

				// In a police race, zones after the first on lanes 0 to 2 get a CityTraffic built
				// with no arguments instead of a car.
				if (RaceWithPolice && zone > 0 && tLine < 3) {
					Traffics[i] = new CityTraffic();
					continue;
				}
				
				TrafficType tType = TrafficType.Normal; // Normal
				for (int j = 0; j < countLC; j++) {
					if (i == chosenSlotsLC[j]) {
						tType = TrafficType.Lerning;
						break;
					}
				}
				int tSpeed = rnd.Next(11, 20);
				if (tType == TrafficType.Lerning) tSpeed = 8;
				int tID = slotIds[i];
				if (RaceWithPolice && PoliceLines.ContainsKey(tLine) && PoliceLines[tLine] == zone) {
					// Yields 9 or 10; 9 becomes a police patrol car and 10 a police jeep, both at
					// speed 5.
					tID = rnd.Next(9, 11);
					tType = (tID == 9) ? TrafficType.PolicePatrol : TrafficType.PoliceJeep;
					tSpeed = 5;
				}
				// Find z position
				if (i < 5) {
					// In the first zone, non-inverse cars start at Z 200 to 299 and inverse cars
					// at 20 to 49. Later zones add 150 to 249 or 100 to 149 to the lane's last Z.
					// For example, lane 3 starting at 30 puts its zone 1 car at 30 + 120 = 150.
					if (!tInverse) {
						startZ = linesZ[i] = rnd.Next(200, 300);
						// Slot 1 (lane 1, first zone) is forced to speed 8.
						if (i == 1) tSpeed = 8;
					}
					else startZ = linesZ[i] = rnd.Next(20, 50);
				}
				else {
					if (!tInverse) startZ = linesZ[tLine] + rnd.Next(150, 250);
					else startZ = linesZ[tLine] + rnd.Next(100, 150);
					linesZ[tLine] = startZ;
				}
				if (tID == 8) tType = TrafficType.Taxi;
				Color tColor;
				if (tID == 2) {
					int busColorIndex = rnd.Next(0, 2);
					if (busColorIndex > 1) busColorIndex = 1;
					tColor = BusColors[busColorIndex];
					tType = TrafficType.Bus;
				}
				else tColor = CarColors[rnd.Next(0, 14)];
				if (tID == 5 && tType != TrafficType.Lerning && countRoadhog > 0) {
					countRoadhog--;
					tType = TrafficType.Roadhog;

					if (countRC == 0) {
						tInverse = true;
						tLine = 0;
						startZ = -150 + countRoadhog * 10;
						countRC = 1;
					}
					else {
						tInverse = true;
						tLine = 4;
						startZ = -120 + countRoadhog * 10;
					}
				}
				if (tInverse && countResentful > 0 && tType == TrafficType.Normal) {
					tType = TrafficType.Resentful;
					countResentful = 0;
				}
				Traffics[i] = new CityTraffic (tLine, tID, tInverse, startZ, tSpeed, tColor, this, tType);
			}
		}
		else {
			// The tutorial uses four fixed, zero-speed cars at Z 580 to 610. The first, a taxi,
			// becomes a trigger without gravity, and Update watches it for tutorial stage 8.
			TrafficCount = 4;
			Traffics = new CityTraffic[TrafficCount];
			Traffics[0] = new CityTraffic (2, 8, true, 580, 0, CarColors[1], this, TrafficType.Taxi);
			Traffics[1] = new CityTraffic (3, 5, true, 590, 0, CarColors[2], this, TrafficType.Normal);
			Traffics[2] = new CityTraffic (4, 7, true, 600, 0, CarColors[6], this, TrafficType.Normal);
			Traffics[3] = new CityTraffic (2, 1, true, 610, 0, CarColors[3], this, TrafficType.Normal);
			Traffics[0].CarTransform.rigidbody.useGravity = false;
			Traffics[0].CarTransform.collider.isTrigger = true;
		}

		UserCC = StaticCarsController.UserCurrentCar.CarGO.GetComponent<AxisCarController>();
		UserDrivetrain = StaticCarsController.UserCurrentCar.CarGO.GetComponent<Drivetrain>();

		RivalCC = StaticCarsController.RivalCurrentCar.CarGO.GetComponent<AxisCarController>();
		RivalDrivetrain = StaticCarsController.RivalCurrentCar.CarGO.GetComponent<Drivetrain>();

		// The player proxy starts in lane 1; Update refreshes both proxies' Line, Speed and Z.
		UserInTraffic = new CityTraffic (1, 0, true);
		RivalInTraffic = new CityTraffic (RivalCurrentLine, 0, true);

		// After all CityTraffic objects are built, every non-null CarPrefabs entry is destroyed.
		for (int i = 0; i < CarPrefabs.Length; i++) {
			GameObject tPref = CarPrefabs[i];
			if (tPref != null) Destroy (tPref);
		}

		// Runs one positioning pass now rather than waiting for the first LateUpdate.
		UpdateCarPositions();
	}

	/// <summary>
	/// Requires Traffics to be built by Start; it sets AlwaysVisible and calls LOD_Hide(true) on
	/// every car.
	/// </summary>
	public static void ShowAllTraffics() {
		AlwaysVisible = true;
		for (int i = 0; i < Traffics.Length; i++)
			Traffics[i].LOD_Hide(true);
	}

	/// <summary>
	/// Sets the proxy's TurnLine to the target lane. Only if CheckLine accepts it does the rival
	/// controller turn and RivalCurrentLine change.
	/// </summary>
	void RivalTurn(bool _left) {
		if (_left) {
			RivalInTraffic.TurnLine = RivalCurrentLine - 1;
			if (RivalInTraffic.CheckLine()) {
				RivalCC.TurnLeft ();
				RivalCurrentLine --;
			}
		}
		else {
			RivalInTraffic.TurnLine = RivalCurrentLine + 1;
			if (RivalInTraffic.CheckLine()) {
				RivalCC.TurnRight();
				RivalCurrentLine ++;
			}
		}
	}

	/// <summary>
	/// Same lane-change steps as RivalTurn, for the player's proxy and controller.
	/// </summary>
	void UserTurn(bool _left) {
		if (_left) {
			UserInTraffic.TurnLine = UserCurrentLine - 1;
			if (UserInTraffic.CheckLine()) {
				UserCC.TurnLeft ();
				UserCurrentLine --;
			}
		}
		else {
			UserInTraffic.TurnLine = UserCurrentLine + 1;
			if (UserInTraffic.CheckLine()) {
				UserCC.TurnRight();
				UserCurrentLine ++;
			}
		}
	}


	void UpdateCarPositions() {
		for (int i = 0; i < TrafficCount; i++) {
			CityTraffic tCar = Traffics[i];
			TrafficType type = tCar.Type;
			// Empty slots are skipped entirely.
			if (type == TrafficType.Empty) continue;
			// Calculate next position of car
			if (tCar.CrashComp.Crash && !tCar.isPolice) {
				tCar.LOD_CalculateDistance();
				if (tCar.LOD_CurrentLevel == 0) {
					Color TurnColor = TurnsColors[tCar.TurnGlow ? 1 : 0];
					tCar.VisibleTurnLight(true, TurnColor);
					tCar.TurnActiveTime += Time.deltaTime;
					if (tCar.TurnActiveTime > 0.4f) {
						tCar.TurnGlow = !tCar.TurnGlow;
						tCar.TurnCount ++;
						tCar.TurnActiveTime = 0;
					}
				}
				continue;
			}
			// A car signalling a lane change blinks every 0.2 s, and only at LOD level 0.
			if (tCar.TurnActivate && tCar.LOD_CurrentLevel == 0) {
				Color TurnColor = TurnsColors[tCar.TurnGlow ? 1 : 0];
				tCar.VisibleTurnLight(tCar.CurrentTurnLeft, TurnColor);
				tCar.TurnActiveTime += Time.deltaTime;
				if (tCar.TurnActiveTime > 0.2f) {
					tCar.TurnGlow = !tCar.TurnGlow;
					tCar.TurnCount ++;
					tCar.TurnActiveTime = 0;
				}
			}
			// Roadhog cars act only after RaceStart; Resentful cars act from the start. The car
			// swerves right, or left when in lane 4, in two cases: the player is in or moving into
			// its lane, is ahead, and is under 1.5 collision time away; or the rival in its lane
			// is ahead under the same limit.
			if (type == TrafficType.Roadhog || type == TrafficType.Resentful) {
				if (!RaceStart && type != TrafficType.Resentful) continue;
				float tUserTime = tCar.CalculateTimeCollision (UserInTraffic);
				float tRivalTime = tCar.CalculateTimeCollision (RivalInTraffic);
				if (((tCar.Line == UserInTraffic.TurnLine || tCar.Line == UserInTraffic.Line) &&
				    (tUserTime > 0 && tUserTime < 1.5f && tCar.CurrentZ < UserInTraffic.CurrentZ)) ||
				    (tCar.Line == RivalInTraffic.Line && tRivalTime > 0 && tRivalTime < 1.5f && tCar.CurrentZ < RivalInTraffic.CurrentZ)) {
					if (tCar.Line != 4) tCar.TurnRight(); else tCar.TurnLeft ();
				}
			}

			tCar.ForwardRotateWheels();
				tCar.ChangingSpeed ();
	
			if (tCar.isPolice) tCar.PoliceFlashLights();
			tCar.MoveForward();

			// Every car checks on the same frame, once the 0.5 s countdown has run out.
			if (UpdateTimeH <= 0) tCar.DistanceCheck(i);

			tCar.LOD_CalculateDistance();

			tCar.AdditionalBehaviour(UserInTraffic, RivalInTraffic);

			if (tCar.CrashComp.UserCrash && !tCar.isPolice) tCar.Speed = 0;
		}

		// Resets only after the whole loop, so no car misses that frame's check.
		if (UpdateTimeH <= 0 ) UpdateTimeH = 0.5f;
	}

	void LateUpdate() {
		// LateUpdate runs after all Update calls, so cars move after this frame's AI decisions.
		UpdateCarPositions();
	}

	// Update is called once per frame
	void Update () {
		if (LastRivalUserTurn >= 0) LastRivalUserTurn -= Time.deltaTime;

		if (UpdateTimeH > 0) UpdateTimeH -= Time.deltaTime;

		if (RaceController.Tutorial) {
			// Stage 8 advances once the fixed taxi's collision time with the player drops below
			// 0.4.
			float userCollisionTime = Traffics[0].CalculateTimeCollision(UserInTraffic);
			if (TutorialControl.CurrentStage == 8) {
				if (userCollisionTime < 0.4f) TutorialControl.NextStage();
			}
		}


		UpdateAITimeH -= Time.deltaTime;
		if (UpdateAITimeH <= 0) {

			if (!RaceFinish) {
				// current_line is 1-based, while the proxies use lanes 0 to 4.
				UserInTraffic.Line = UserCC.current_line - 1;
				UserInTraffic.Speed = Mathf.FloorToInt(UserDrivetrain.velo);
				UserInTraffic.CurrentZ = UserCC.transform.position.z;

				RivalInTraffic.Line = RivalCC.current_line - 1;
				RivalInTraffic.Speed = Mathf.FloorToInt(RivalDrivetrain.velo);
				RivalInTraffic.CurrentZ = RivalCC.transform.position.z;

				// If the distance is positive, the collision time is between 0 and 2, and the
				// rival is in the player's lane or the lane the player is turning into, the rival
				// moves one lane left. From lane 0 it moves right. It turns through the controller
				// without CheckLine, then waits 2 s.
				float RivalCheckColUser = RivalInTraffic.CalculateTimeCollision (UserInTraffic);
				float RivalDistance = RivalInTraffic.CalculateDistance (UserInTraffic);
				if (LastRivalUserTurn <= 0) {
					if (RivalDistance > 0 && RivalCheckColUser > 0 && RivalCheckColUser < 2) {
						if (RivalCurrentLine == UserInTraffic.TurnLine || 
						    RivalCurrentLine == UserInTraffic.Line) {
							if (RivalCurrentLine != 0) {
								RivalCC.TurnLeft();
								RivalCurrentLine --;
							}
							else {
								RivalCC.TurnRight();
								RivalCurrentLine ++;
							}
							LastRivalUserTurn = 2;
						}
					}
				}
			}

			// Skipped while the rival controller reports during_depose. When the current lane's
			// value is between 0 and 1, the neighbours are tested. A negative value counts as a
			// free lane and is taken first, left before right.
			if (!RaceFinish && !RivalCC.during_depose) {
				float currentLineTime = RivalInTraffic.FindLineObstacleCT (RivalCurrentLine);
				if (currentLineTime > 0 && currentLineTime < 1) {
					float leftTime = 0, rightTime = 0;

					if (RivalCurrentLine > 0) leftTime = RivalInTraffic.FindLineObstacleCT (RivalCurrentLine-1);
					if (RivalCurrentLine < 4) rightTime = RivalInTraffic.FindLineObstacleCT (RivalCurrentLine+1);

					if (leftTime < 0) RivalTurn (true); else if (rightTime < 0) RivalTurn (false);
					else {
						// When both neighbours are under 2, the code scans all five lanes for the
						// first free one, or else the largest value, and steps toward it. For
						// example, from lane 3 toward lane 1, DistL = 2 gives two left turns.
						if (leftTime < 2 && rightTime < 2) {
							int bestLine = -1;
							float bestTime = 0;
							for (int i = 0; i < 5; i++) {
								float lineTime = RivalInTraffic.FindLineObstacleCT (i);
								if (lineTime < 0) {
									bestTime = lineTime;
									bestLine = i;
									break;
								}
								else 
									if (lineTime > bestTime) {
										bestTime = lineTime;
										bestLine = i;
									}
							}

							int DistL = RivalCurrentLine-bestLine;

							for (int i = 0; i < Mathf.Abs(DistL); i++) {
								if (DistL < 0) RivalTurn (false); else RivalTurn (true);
							}

						}
						else {
							// Otherwise the rival moves toward the neighbour with the larger
							// value; a missing edge neighbour stays 0.
							if (leftTime > rightTime) RivalTurn (true); else RivalTurn (false);
						}
					}
				}
			}
			// The rival AI runs every 0.33 s in races and every 0.05 s in the tutorial.
			if (!RaceController.Tutorial) UpdateAITimeH = 0.33f; else UpdateAITimeH = 0.05f;
		}
	}

}
