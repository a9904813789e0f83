/*
 * Simulates one car of road traffic on a five-lane road (lanes 0 to 4), driving along z at an
 * integer Speed and sliding sideways into a neighbouring lane when blocked. Each frame,
 * DistanceCheck finds a close car ahead through FindLineObstacle and CheckLine and asks TurnLeft
 * or TurnRight. A granted turn is animated by MoveForward, which calls TurnEndHandler to commit
 * the new lane. LOD_CalculateDistance and LOD_CheckLevel pick a detail level or hide the car by
 * its z distance from the user's car. All cars share the CarAnimation.Traffics array and the
 * static counters CurrentTurnActivity and OvertakingCount, and police cars also share the
 * PoliceStoppedLines list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CityTraffic
{
	/// <summary>
	/// Lane index the car is committed to; it changes only in TurnEndHandler, after the sideways
	/// move has finished.
	/// </summary>
	public int Line;
	public int Speed;
	public int StartSpeed;
	
	public bool Forward;
	public bool EdgeLine;
	
	public Transform CarTransform;

	private Transform Body;
	private Transform FrontWheels;
	private Transform RearWheels;

	public bool LOD_Visibility;
	private float LOD_Distance;
	/// <summary>
	/// Active detail container index; -1 means none is shown yet, so the next LOD_CheckLevel always
	/// shows one.
	/// </summary>
	public int LOD_CurrentLevel = -1;

	private Transform[] LOD_Containers;

	/// <summary>
	/// Set only by the constructor that builds no transform; it selects a different gap rule in
	/// CheckLine.
	/// </summary>
	private bool RacerInTraffic;

	/// <summary>
	/// Cached z position, refreshed by DistanceCheck only while no turn is active; all distance and
	/// collision calculations read it.
	/// </summary>
	public 	float CurrentZ;
	public Material LeftTurnMat;
	public Material RightTurnMat;

	public bool TurnGlow;
	public bool TurnActivate;
	public bool CurrentTurnLeft;
	public int TurnCount;
	public float TurnActiveTime;

	public int TurnLine;
	/// <summary>
	/// Lane the car is in or is moving into; obstacle scans match on it, so a car mid-turn already
	/// blocks its target lane.
	/// </summary>
	public int PotentialLine;

	/// <summary>
	/// 0 = normal, 1 = moving left to overtake, 2 = in the passing lane and trying to turn back
	/// right.
	/// </summary>
	public int OvertakingStage;

	/// <summary>
	/// Remaining sideways distance of the current turn (always stored positive); OffsetSign keeps
	/// its direction. Greater than 0 means a turn is in progress.
	/// </summary>
	public float OffsetX;
	public float OffsetSign;

	public float DefaultX;

	/// <summary>
	/// _add_Trim marks that a type-specific lane change has already been made, and it suppresses
	/// SpeedDown on a refused left turn; _add_Stop blocks both turn methods.
	/// </summary>
	public bool _add_Trim;
	public bool _add_Stop;
	public bool _add_Accel;
	public bool _add_Pursuit;

	public TrafficType Type;

	/// <summary>
	/// TurnWait means the car slowed behind an obstacle and keeps retrying a turn each frame.
	/// CauseTurnWait means the pending turn came from such a wait, so its end restores StartSpeed.
	/// </summary>
	private bool TurnWait;
	private bool CauseTurnWait;
	private bool SmoothSpeedDown;
	private float CurrentWheelsAngle;

	private TrafficData Data;
	
	private Transform UserTF;

	public TrafficCrash CrashComp;

	public bool isPolice;
	private AudioSource SoundEffect;
	private Material[] PoliceLamps;
	private int PoliceCurrentLamp;
	private float PoliceFlashTime;

	/// <summary>
	/// Placeholder entry: Empty cars are skipped by every traffic scan and by LOD_Hide.
	/// </summary>
	public CityTraffic()
	{
		Type = TrafficType.Empty;
	}
	
	/// <summary>
	/// Builds a car with no transform, marked as the racer in traffic; it only has a lane, speed
	/// and direction.
	/// </summary>
	public CityTraffic(int _line, int _speed, bool _forward)
	{
		Line = _line;	
		PotentialLine = Line;
		
		Forward = _forward;
		
		DefaultX = CarAnimation.LinesX[Line];
		EdgeLineCheck();
		
		Speed = _speed;
		StartSpeed = Speed;
		CurrentWheelsAngle = 0;
		
		RacerInTraffic = true;
	}
	
	public CityTraffic(int _line, int _pref_index, bool _forward, float _start_z, int _speed, 
	                    Color _body_color, CarAnimation _main_comp, TrafficType _type)
	{
		// Spawn points are named with one-based lane numbers, so lane 0 uses "CarPoint_1". The car
		// is placed at height 10.5 and shifted along z by _start_z.
		Vector3 TrafficStart = GameObject.Find("CarPoint_" + (_line + 1)).transform.position;
		
		Line = _line;
		PotentialLine = Line;
		Forward = _forward;
		LOD_Visibility = true;
		Type = _type;
		
		isPolice = (Type == TrafficType.PoliceJeep || Type == TrafficType.PolicePatrol);
		
		DefaultX = CarAnimation.LinesX[Line];
		EdgeLineCheck();
		
		Speed = _speed;
		StartSpeed = Speed;
		
		// _pref_index is one-based into CarPrefabs.
		GameObject PrefCar = _main_comp.CarPrefabs[_pref_index - 1];
		CarTransform = (UnityEngine.Object.Instantiate(PrefCar, new Vector3(TrafficStart.x, 10.5f, TrafficStart.z + _start_z),
		                           PrefCar.transform.rotation) as GameObject).transform;
		
		int _sound_effect_id = 2;
		// Police cars get a sound object parented at the car's origin, and BeepSignal starts it
		// looping straight away.
		if (isPolice)
		{
			GameObject _sound_effect = UnityEngine.Object.Instantiate(_main_comp.CarSoundsPrefabs[_sound_effect_id]) as GameObject;
			_sound_effect.transform.parent = CarTransform;
			_sound_effect.transform.localPosition = new Vector3(0, 0, 0);
			
			SoundEffect = _sound_effect.audio;
		}
		
		if (isPolice)
			BeepSignal();
		
		if (Type == TrafficType.Roadhog)
		{
			// Roadhogs drive at 45 but keep StartSpeed from _speed, so a later StartSpeed reset
			// returns them to the passed speed.
			Speed = 45;
			CarTransform.gameObject.tag = "Roadhog";
		}
		
		CrashComp = CarTransform.gameObject.GetComponent<TrafficCrash>();
		
		Data = CarTransform.gameObject.GetComponent<TrafficData>();

		CurrentZ = CarTransform.position.z;
		
		// Detail containers LOD0..LOD3; wheels, body and turn-light materials are taken from LOD0
		// only, but the body colour goes to all four.
		LOD_Containers = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			LOD_Containers[i] = CarTransform.FindChild("LOD" + i);
		}
	
		Transform _lod0 = LOD_Containers[0];
		
		FrontWheels = _lod0.FindChild("front_wheels");
		RearWheels = _lod0.FindChild("rear_wheels");
		
		Body = _lod0.FindChild("body");
		
		if (Type != TrafficType.Taxi && !isPolice)
			LOD_SetBodyColor(_body_color);
		
		LeftTurnMat = _lod0.FindChild("left_orange_lights").renderer.material;
		RightTurnMat = _lod0.FindChild("right_orange_lights").renderer.material;
		
		if (isPolice)
		{
			PoliceLamps = new Material[]{CarTransform.FindChild("flash_blue_lights").renderer.material,
										 CarTransform.FindChild("flash_red_lights").renderer.material};
		}
		
		if (Type == TrafficType.Lerning)
		{
			Transform _sign_point = CarTransform.FindChild("LerningCarSign");
			UnityEngine.Object _sign_prefab = Resources.Load("LerningCarSign");
			
			Transform _sign = (UnityEngine.Object.Instantiate(_sign_prefab, _sign_point.position, _sign_point.rotation) as GameObject).transform;
			_sign.parent = CarTransform;
		}
		
		CurrentWheelsAngle = 0;
		UnityEngine.Object.Destroy(PrefCar);
	}
	
	
	/// <summary>
	/// Alternates the two police lamps every 0.1 s. The timer runs down even at low detail, where
	/// the lamps are left unchanged. With PoliceCurrentLamp 0, lamp 0 goes dark, lamp 1 lights up,
	/// and the index flips to 1.
	/// </summary>
	public void PoliceFlashLights()
	{
		PoliceFlashTime -= Time.deltaTime;
		
		if (LOD_CurrentLevel >= 3)
			return;
		
		if (PoliceFlashTime < 0)
		{
			for (int i = 0; i < 2; i++)
			{
				Material _mt = PoliceLamps[i];
				
				if (PoliceCurrentLamp == i)
				{
					 _mt.SetFloat("_GlowStrength", 0);
					 _mt.SetFloat("_EmissionLM", 0);
				}
				else
				{
					_mt.SetFloat("_GlowStrength", 1);
					_mt.SetFloat("_EmissionLM", 1);
				}
			}
			
			
			PoliceCurrentLamp = 1 - PoliceCurrentLamp;
			
			PoliceFlashTime = 0.1f;
		}
	}
	
	public void BeepSignal()
	{
		if (SoundEffect != null)
		{
			if (!SoundEffect.isPlaying)
			{
				SoundEffect.loop = true;
				SoundEffect.Play();
			}
		}
	}
	
	/// <summary>
	/// Shows the chosen turn signal at glow 2 and emission 2 while TurnGlow is on, otherwise glow 1
	/// and emission 0.
	/// </summary>
	public void VisibleTurnLight(bool _left, Color _color)
	{
		Material _mt = _left ? LeftTurnMat : RightTurnMat;
		
		_mt.color = _color;
		_mt.SetFloat("_GlowStrength", TurnGlow ? 2 : 1);
		_mt.SetFloat("_EmissionLM", TurnGlow ? 2 : 0);
	}
	
	/// <summary>
	/// Spins the wheels only at detail level 0. Speed 20 at a 0.02 s frame adds 20 degrees, and the
	/// angle wraps back below 360.
	/// </summary>
	public void ForwardRotateWheels()
	{
		if (LOD_CurrentLevel == 0)
		{
			CurrentWheelsAngle += Speed * 50 * Time.deltaTime;
			if (CurrentWheelsAngle > 360) CurrentWheelsAngle -= 360;
			
			Vector3 _rot_f = FrontWheels.localEulerAngles;
			Vector3 _rot_r = RearWheels.localEulerAngles;
			
			_rot_f.z = CurrentWheelsAngle;
			_rot_r.z = CurrentWheelsAngle;
	
			FrontWheels.localEulerAngles = _rot_f;
			RearWheels.localEulerAngles = _rot_r;
		}
	}
	
	/// <summary>
	/// Resets the signal's counters, so each new turn starts its blinking state from zero.
	/// </summary>
	public void ActivateTurnLight(bool _left, bool _active)
	{
		TurnGlow = _active;
		TurnActivate = _active;
		TurnCount = 0;
		TurnActiveTime = 0;
		CurrentTurnLeft = _left;
	}
	
	public bool TurnLeft()
	{
		return TurnLeft(false);
	}
	
	/// <summary>
	/// Left is a lower lane index when driving forward and a higher one when reversed, because the
	/// car is turned 180 degrees. Outside lanes 0..4 the request becomes a right turn with the same
	/// _forced flag.
	/// </summary>
	public bool TurnLeft(bool _forced)
	{
		if (_add_Stop)
			return false;
		
		if (Speed == 0)
			return false;
		
		if (Forward)
			TurnLine = Line - 1;
		else
			TurnLine = Line + 1;
			
		if (TurnLine < 0 || TurnLine > 4) return TurnRight(_forced);
			
		if (CheckLine() || _forced)
		{
			// PotentialLine moves at once, so other cars see the target lane as taken for the
			// whole turn. CurrentTurnActivity is decremented in TurnEndHandler.
			PotentialLine = TurnLine;
			OffsetX = CarAnimation.LinesX[TurnLine] - CarAnimation.LinesX[Line];
			OffsetSign = Mathf.Sign(OffsetX);
			OffsetX = Mathf.Abs(OffsetX);
			CarAnimation.CurrentTurnActivity++;
			ActivateTurnLight(true, true);	
		
			return true;
		}
		else
		{
			// A refused turn slows the car to the obstacle's speed and sets TurnWait, unless a
			// type-specific lane change is already done.
			if (!_add_Trim)
			{
				SpeedDown();
			
				if (CauseTurnWait)
					CauseTurnWait = false;
			}

			return false;
		}
	}
	
	public bool TurnRight()
	{
		return TurnRight(false);
	}
	
	public bool TurnRight(bool _forced)
	{
		if (_add_Stop)
			return false;
		
		if (Speed == 0)
			return false;
		
		if (Forward)
			TurnLine = Line + 1;
		else 
			TurnLine = Line - 1;
		
		// Unlike TurnLeft, an out-of-range right turn is simply refused.
		if (TurnLine < 0 || TurnLine > 4) return false;
		
		if (CheckLine() || _forced)
		{
			PotentialLine = TurnLine;
			OffsetX = CarAnimation.LinesX[TurnLine] - CarAnimation.LinesX[Line];
			OffsetSign = Mathf.Sign(OffsetX);
			OffsetX = Mathf.Abs(OffsetX);
			CarAnimation.CurrentTurnActivity++;
			ActivateTurnLight(false, true);
	
			return true;			
		}
		else
		{
			// Only Normal cars react to a refusal. In an edge lane they may start an overtake;
			// otherwise they slow down. During an overtake the car keeps its boosted speed.
			if (Type == TrafficType.Normal)
			{
				if (EdgeLine && OvertakingStage == 0)
					OvertakeStart();
				
				if (OvertakingStage == 0)
					SpeedDown();
				
				if (CauseTurnWait)
				CauseTurnWait = false;

				return false;
			}
			return false;
		}
	}
	
	/// <summary>
	/// Starts an overtake into the left neighbour lane only when no other car is overtaking (the
	/// shared OvertakingCount is 0). The lane must have no car ahead (-1), an ahead car pulling
	/// away (negative time), or a collision time over 5 s. The car speeds up to StartSpeed + 5.
	/// </summary>
	public void OvertakeStart()
	{
		if (Forward) TurnLine = Line - 1;
		else TurnLine = Line + 1;
		
		if (CarAnimation.OvertakingCount == 0)
		{
			if (FindLineObstacleCT(TurnLine) > 5 || FindLineObstacleCT(TurnLine) < 0)
			{
				OvertakingStage = 1;
				PotentialLine = TurnLine;
				CarAnimation.OvertakingCount = 1;
				OffsetX = CarAnimation.LinesX[TurnLine] - CarAnimation.LinesX[Line];
				OffsetSign = Mathf.Sign(OffsetX);
				OffsetX = Mathf.Abs(OffsetX);
				TurnWait = false;
				CauseTurnWait = false;
				CarAnimation.CurrentTurnActivity ++;
				Speed = StartSpeed + 5;		
				ActivateTurnLight(true, true);
			}
		}
	}
	
	/// <summary>
	/// Commits the finished turn. Stage 2 is tested before stage 1, so a car entering stage 2 here
	/// is not reset in the same call; only the return turn ends the overtake and frees
	/// OvertakingCount.
	/// </summary>
	public void TurnEndHandler()
	{
		if (CauseTurnWait)
		{
			TurnWait = false;
			Speed = StartSpeed;
		}
		
		Line = TurnLine;
		
		EdgeLineCheck();
		
		CarAnimation.CurrentTurnActivity--;
		
		ActivateTurnLight(true, false);
		
		if (OvertakingStage == 2)
		{
			OvertakingStage = 0;
			CarAnimation.OvertakingCount = 0;
		}
		
		if (OvertakingStage == 1)
			OvertakingStage = 2;
	}
	
	/// <summary>
	/// During a turn, x slides from the old lane toward LinesX[TurnLine] at 2 units/s times a type
	/// factor (1.7 for bus, taxi and Lerning; 4 for roadhog, Resentful and police). If lanes were 3
	/// units apart, a factor of 1 would take 1.5 s.
	/// </summary>
	public void MoveForward()
	{
		Vector3 _pos = CarTransform.position;
		float _newX = 0; 
		
		if (OffsetX > 0)
		{
			float _speed = 1;
			if (Type == TrafficType.Bus || Type == TrafficType.Taxi || Type == TrafficType.Lerning) 
				_speed = 1.7f;
			if (Type == TrafficType.Roadhog || Type == TrafficType.Resentful || isPolice) 
				_speed = 4;
			
			OffsetX -= Time.deltaTime * 2 * _speed;
			_newX = CarAnimation.LinesX[TurnLine] + (OffsetX * -OffsetSign);
	
			if (OffsetX <= 0)
			{
				DefaultX = _newX;
				TurnEndHandler();
			}
		}
		else
		{
			_newX = DefaultX;
		}
		
		_pos.x = _newX;		
		// z advances by Speed per second, with sign by direction, and the yaw is forced to 0 or
		// 180 every frame.
		_pos.z += Speed * Time.deltaTime * (Forward ? 1 : -1);
		
		CarTransform.eulerAngles = new Vector3(0, !Forward ? 180 : 0, 0);
		CarTransform.position = _pos;
	}
	
	public void EdgeLineCheck()
	{
		// Which two middle lanes count as edge lanes (where Normal cars may overtake) depends on
		// ReversLineForward.
		if (CarAnimation.ReversLineForward)
			EdgeLine = (Line == 1 || Line == 2);
		else
			EdgeLine = (Line == 2 || Line == 3);
	}
	
	public void LOD_CalculateDistance()
	{
		if (CarAnimation.RaceFinish) return;
		
		if (UserTF == null)
			UserTF = StaticCarsController.UserCurrentCar.CarGO.transform;
		
		// Positive when this car is ahead of the user's car in z. The user transform is looked up
		// once and cached.
		LOD_Distance = CurrentZ - UserTF.position.z;
		
		LOD_CheckLevel();
	}
	
	private void LOD_SetBodyColor(Color _color)
	{
		for (int i = 0; i < 4; i++)
		{
			LOD_Containers[i].FindChild("body").renderer.material.color = _color;
		}
	}
	
	/// <summary>
	/// Speed is an int, so flooring makes each call drop at least 1: Speed 30 at a 0.02 s frame
	/// gives 29.6, then 29. The car stops at 0 and the slowdown ends.
	/// </summary>
	public void ChangingSpeed()
	{
		if (SmoothSpeedDown)
		{
			if (Speed > 0)
			{
				float _speed = Speed;
				_speed -= Time.deltaTime * 20;
				Speed = Mathf.FloorToInt(_speed);
				if (Speed <= 0) 
				{
					Speed = 0;
					SmoothSpeedDown = false;
				}
			}
		}
	}
	
	public void LOD_CheckLevel()
	{
		int _lod_level = 0;
		
		// Ahead of the user (or with AlwaysVisible): up to 50 uses LOD0, up to 100 LOD1, up to 200
		// LOD2, up to 350 LOD3, and police never go past LOD3. Beyond that the children are
		// deactivated while the root stays active; LOD_CurrentLevel is kept, and a later call
		// reactivates the car through LOD_Hide(true).
		if (LOD_Distance > 0 || CarAnimation.AlwaysVisible)
		{
			if (!LOD_Visibility) LOD_Hide(true);
			
			if (LOD_Distance <= 50) 
				_lod_level = 0;
			else if (LOD_Distance <= 100)
				_lod_level = 1;
			else if (LOD_Distance <= 200)
				_lod_level = 2;
			else if (LOD_Distance <= 350 || isPolice) 
				_lod_level = 3;
			else
			{
				_lod_level = 4;
				
				CarTransform.gameObject.SetActiveRecursively(false);
				CarTransform.gameObject.SetActive(true);
				
				LOD_Visibility = false;
			}
			
			if (CarAnimation.AlwaysLOD0)
				_lod_level = 0;
			
			if (_lod_level != LOD_CurrentLevel)
			{
				if (_lod_level != 4)
					LOD_ReplaceObj(_lod_level);
			}
		}
		else
		{
			// Behind the user, non-police cars are hidden only once 20 units back; between -20 and
			// 0 nothing changes.
			if (LOD_Visibility && !isPolice)
			{
				if (LOD_Distance <= -20)
					LOD_Hide(false);
			}
		}
	}
	
	/// <summary>
	/// Activates only the selected container and all of its descendants, and deactivates the
	/// others.
	/// </summary>
	private void LOD_ReplaceObj(int _new_lod_level)
	{
		for (int i = 0; i < 4; i++)
		{
			ShowObject(LOD_Containers[i], i == _new_lod_level);
		}
		
		LOD_CurrentLevel = _new_lod_level;
	}
	
	/// <summary>
	/// Hiding also destroys the rigidbody and collider, and the root object stays active either
	/// way. LOD_CurrentLevel is reset to -1, so the nested LOD_CheckLevel re-applies a level when
	/// the car is shown again.
	/// </summary>
	public void LOD_Hide(bool _visible)
	{
		if (Type == TrafficType.Empty) return;
		
		if (CarAnimation.AlwaysVisible && !_visible)
			return;
		
		if (!_visible && CarTransform.rigidbody != null)
		{
			UnityEngine.Object.Destroy(CarTransform.rigidbody);
			UnityEngine.Object.Destroy(CarTransform.collider);
		}
		
		CarTransform.gameObject.SetActiveRecursively(_visible);
		CarTransform.gameObject.SetActive(true);
		LOD_Visibility = _visible;
		
		LOD_CurrentLevel = -1;
		LOD_CheckLevel();
	}
	
	/// <summary>
	/// Positive when _other is ahead in this car's travel direction: a forward car at z 10 and
	/// another at z 30 gives 20.
	/// </summary>
	public float CalculateDistance(CityTraffic _other)
	{
		float _delta = CurrentZ - _other.CurrentZ;
		
		if (Forward) return -_delta;
		else return _delta;
	}
	
	/// <summary>
	/// The same direction uses the closing speed Speed - other.Speed; opposite directions add the
	/// speeds. Equal speeds divide by zero in float and give infinity (NaN at zero distance), and a
	/// faster car ahead gives a negative time.
	/// </summary>
	public float CalculateTimeCollision(CityTraffic _other)
	{
		float _distance = CalculateDistance(_other);
		
		if ((Forward && _other.Forward) || (!Forward && !_other.Forward))
		{
			int _speed = Speed - _other.Speed;
			return (_distance / _speed);
		}
		else
		{
			return (_distance / (Speed + _other.Speed));
		}
	}
	
	/// <summary>
	/// Nearest car ahead, within 1000, whose PotentialLine is _line; returns null if there is none.
	/// </summary>
	private CityTraffic FindLineObstacle(int _line)
	{
		CityTraffic[] _traffics = CarAnimation.Traffics;
		
		float _distance = 1000;
		
		CityTraffic _obstacle = null;
		
		for (int i = 0; i < _traffics.Length; i++)
		{
			CityTraffic _other = _traffics[i];
			
			if (_other.Type == TrafficType.Empty || _other == this || _other.PotentialLine != _line)
				continue;
			
			float d = CalculateDistance(_other);
			
			if (d > 0 && d < _distance)
			{
				_distance = d;
				
				_obstacle = _other;
			}
		}
		
		return _obstacle;
	}
	
	private bool FindLineRealObstacle(int _line)
	{
		CityTraffic _obstacle = FindLineObstacle(_line);
		
		if (_obstacle == null)
		{
			return false;
		}
		
		float _distance = CalculateDistance(_obstacle);
		
		float _time = CalculateTimeCollision(_obstacle);
		
		// Blocking means closer than 15 units and a time under 10 s. Equal speeds give infinity
		// and do not block, but a faster car ahead gives a negative time and does.
		if (_distance < 15 && _time < 10)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Returns -1 when there is no car ahead in that lane.
	/// </summary>
	public float FindLineObstacleCT(int _line)
	{
		CityTraffic _obstacle = FindLineObstacle(_line);
		
		float _time = -1;

		if (_obstacle == this) return 0.5f;
		
		if (_obstacle != null)
		{
			_time = CalculateTimeCollision(_obstacle);
		}

		return _time;
	}
	
	/// <summary>
	/// Returns 0 both when the lane is empty and when the car ahead is stopped; callers treat 0 as
	/// "no speed to follow".
	/// </summary>
	private int FindLineObstacleSpeed(int _line)
	{
		CityTraffic _obstacle = FindLineObstacle(_line);
		
		int _speed = 0;

		if (_obstacle != null)
		{
			_speed = _obstacle.Speed;
		}
		
		return _speed;
	}
	
	/// <summary>
	/// Decides whether the lane TurnLine has room. Lerning and Roadhog cars always do. The scan
	/// keeps the nearest car ahead (positive d) and the nearest behind (negative d); a car at
	/// exactly 0 counts as neither.
	/// </summary>
	public bool CheckLine()
	{
		CityTraffic[] _traffics = CarAnimation.Traffics;
		
		bool _checking = false;
		
		float _min_forward_d = 1000;
		float _min_backward_d = -1000;
		
		
		CityTraffic _fwd = null;
		CityTraffic _bwd = null;
		
		if (Type == TrafficType.Lerning || Type == TrafficType.Roadhog)
			return true;
		
		for (int i = 0; i < _traffics.Length; i++)
		{
			CityTraffic _other = _traffics[i];
			if (_other.Type == TrafficType.Empty || _other == this || _other.PotentialLine != TurnLine)
				continue;
			
			float d = CalculateDistance(_other);
			
			if (d > 0 && d < _min_forward_d)
			{
				_min_forward_d = d;
				
				_fwd = _other;
			}
			if (d < 0 && d > _min_backward_d)
			{
				_min_backward_d = d;
				
				_bwd = _other;
			}
		}
		
		_min_backward_d = Mathf.Abs(_min_backward_d);
		
		if (OvertakingStage == 0)
		{
			// Traffic rule: the car ahead must be over 15 units away if faster, or over 50 if
			// slower. The car behind must be over 5 units away if slower, or over 60 if faster.
			// Equal speeds fail both, e.g. Speed 20 with a car ahead at 30 going 15 is refused.
			if (!RacerInTraffic)
			{
				if (_fwd == null || 
					((_min_forward_d > 15 && _fwd.Speed > Speed) || (_min_forward_d > 50 && _fwd.Speed < Speed)))
				{
					_checking = true;
				}
				
				if (_checking)
				{
					if (_bwd == null ||
						(_min_backward_d > 5 && _bwd.Speed < Speed) || (_min_backward_d > 60 && _bwd.Speed > Speed))
					{
						_checking = true;
					}
					else	
					{
						_checking = false;
					}
				}
			}
			else
			{
				// Racer rule: over 25 units to a forward-moving car ahead, over 70 to an oncoming
				// one, and over 2 to the car behind.
				if (_fwd == null || 
					(_fwd.Forward && _min_forward_d > 25 || !_fwd.Forward && _min_forward_d > 70))
				{
					_checking = true;
				}
				
				if (_checking)
				{
					if (_bwd == null || _min_backward_d > 2)
					{
						_checking = true;
					}
					else
					{
						_checking = false;
					}
				}
			}
		}
		else if (OvertakingStage == 2)
		{
			// Returning from an overtake needs over 25 units ahead and over 8 behind. Stage 1
			// never passes.
			if (_fwd == null || _min_forward_d > 25) 
			{
				_checking = true;
			}
			
			if (_checking && (_bwd == null || _min_backward_d > 8))
			{
				_checking = true;
			}
			else
			{
				_checking = false;
			}
		}
		
		return _checking;
	}
	
	/// <summary>
	/// Both helpers skip the request while a turn is active, force it for police, and set _add_Trim
	/// when a turn starts.
	/// </summary>
	private void AdditionalLeft()
	{
		if (!TurnActivate)
		{
			if (Type == TrafficType.Lerning || isPolice || (Line != 1  && Line != 2))
			{
				if (TurnLeft(isPolice)) _add_Trim = true;
			}
		}
	}
	
	private void AdditionalRight()
	{
		if (!TurnActivate)
		{
			if (Type != TrafficType.Lerning || isPolice || (Line != 4 && Line != 0))
			{
				if (TurnRight(isPolice)) _add_Trim = true;
			}
		}
	}
	
	public void AdditionalBehaviour(CityTraffic _user, CityTraffic _rival)
	{
		// _delta_user is positive when this car is ahead of the user in the user's travel
		// direction. _line_user is the user's lane minus this lane.
		float _delta_user = _user.CalculateDistance(this);	
		float _abs_delta_user = Mathf.Abs(_delta_user);
		
		int _line_user = _user.Line - Line;
		int _abs_line_user = Mathf.Abs(_line_user);
		
		if (Type == TrafficType.Bus)
		{
			// A forward bus within 50 units, in a lane next to the user, asks to turn toward the
			// user's lane index.
			if (Forward && !_add_Trim && _abs_delta_user < 50 && _abs_line_user == 1)
			{
				if (_line_user < 0)
				{
					if (Forward)
						AdditionalLeft();
					else
						AdditionalRight();
				}
				else
				{
					if (Forward)
						AdditionalRight();
					else
						AdditionalLeft();
				}					
			}
		}
		else if (Type == TrafficType.Taxi)
		{
			// Within 100 units and outside lane 2, the taxi is flagged to pull over: it requests
			// right turns until it is in the outermost lane (4 forward, 0 reversed), where its
			// speed is set to 0 and the flag is cleared.
			if (_abs_delta_user < 100 && !_add_Stop && Line != 2)
				_add_Stop = true;

			if (_add_Stop)
			{
				if ((Forward && Line != 4) || (!Forward && Line != 0))
	                if (!TurnActivate) TurnRight(); 
			}
			
			if (_add_Stop)
			{
				if ((Forward && Line == 4) || (!Forward && Line == 0))
				{
					Speed = 0;
					_add_Stop = false;				
				}
			}
		}
		else if (Type == TrafficType.Lerning)
		{
			// A learner within 30 units, in a lane next to the user, asks to turn toward the lane
			// index away from the user.
			if (_abs_line_user == 1 && !_add_Trim && _abs_delta_user < 30)
			{
				if (_line_user > 0)
				{
					if (Forward)
						AdditionalLeft();
					else
						AdditionalRight();
				}
				else
				{
					if (Forward)
						AdditionalRight();
					else
						AdditionalLeft();
				}					
			}
		}
		else if (Type == TrafficType.Resentful && !_add_Accel)
		{
			// Once more than 10 units behind the user, it drives 10 faster than the user. After
			// that speed exceeds StartSpeed, _add_Accel latches and the speed is no longer
			// updated.
			if (_delta_user < -10)
			{
				Speed = _user.Speed + 10;
				if (Speed > StartSpeed) _add_Accel = true;
			}
		}
		else if (isPolice)
		{
			if (_add_Pursuit)
			{
				// Once more than 15 units ahead of the user, it matches the user's speed and
				// steers to the first lane, from the user's lane upward with 4 wrapping to 0, not
				// in PoliceStoppedLines. User in lane 3 with {3,4} taken gives lane 0. On reaching
				// it, the car brakes smoothly and records that lane as taken.
				if (_delta_user > 15)
				{
					Speed = _user.Speed;
					
					int _free_line = _user.Line;
					while (CarAnimation.PoliceStoppedLines.IndexOf(_free_line) != -1)
					{
						_free_line++;
						if (_free_line > 4) _free_line = 0;
					}
					
					int _line_to_free = _free_line - Line;
					
					if (_line_to_free != 0)
					{
						if (_line_to_free < 0)
							AdditionalLeft();
						else
							AdditionalRight();
					}
					else
					{
						if (CarAnimation.PoliceStoppedLines.IndexOf(Line) == -1)
						{
							SmoothSpeedDown = true;
							
							_add_Stop = true;
							_add_Pursuit = false;
							
							CarAnimation.PoliceStoppedLines.Add(Line);
						}
					}
				}
				else if (_abs_line_user != 0)
					Speed = _user.Speed + 6;
				else
					Speed = _user.Speed;

				// Clears the path: a car ahead in the same lane with a positive time under 2 s is
				// forced out, to the right when this car is in lane 3 or 4, otherwise to the left.
				// A positive time guarantees FindLineObstacle found a car.
				float _obstacle_time = FindLineObstacleCT(Line);
				
				if (_obstacle_time > 0 && _obstacle_time < 2)
				{
					CityTraffic _obstacle = FindLineObstacle(Line);
					
					if (!_obstacle.isPolice && !_obstacle.TurnActivate)
					{
						if (Line > 2)
							_obstacle.TurnRight(true);
						else
							_obstacle.TurnLeft(true);
					}
				}
			}
			else
			{
				// Pursuit starts when more than 5 units behind the user, or more than 40 if
				// stopped, and the speed user + 3 exceeds StartSpeed. Leaving a stop releases its
				// lane in PoliceStoppedLines.
				if ((_delta_user < -5 && !_add_Stop) || (_delta_user < -40 && _add_Stop))
				{
					Speed = _user.Speed + 3;
					
					if (Speed > StartSpeed) _add_Pursuit = true;
					
					if (_add_Stop)
					{
						_add_Stop = false;
						CarAnimation.PoliceStoppedLines.Remove(Line);
					}
				}
			}
		}
	}
	
	public void DistanceCheck(int _index)
	{
		Vector3 _pos = CarTransform.position;
		
		// Keeps the car from rising above its spawn height of 10.5.
		if (_pos.y > 10.5f)
		{
			_pos.y = 10.5f;
			CarTransform.position = _pos;
		}
		
		// z wrapping and the obstacle logic run only between turns.
		if (!TurnActivate)
		{
			CurrentZ = CarTransform.position.z;
			
			// Reversed cars past z -500 jump to 300 only while the player z is below 100; the
			// player z is read as 0 until LOD_CalculateDistance has cached the user transform.
			if (CurrentZ < -500 && !Forward)
			{
				float _playerZ = 0;
				if (UserTF != null) _playerZ = UserTF.position.z;
				
				if (_playerZ < 100)
				{
					Vector3 _newPos = CarTransform.position;
					_newPos.z = 300;
					CarTransform.position = _newPos;
				}
			}
			if (CurrentZ > 310 && Forward)
			{
				Vector3 _newPos = CarTransform.position;
				_newPos.z = -480;
				CarTransform.position = _newPos;
			}
			
			if (OvertakingStage != 2)
			{
				bool _real_cause = FindLineRealObstacle(Line);
				
				// A blocked or already waiting car retries a turn every frame. CauseTurnWait is
				// set before the attempt so that a completed turn restores StartSpeed; a refused
				// turn clears it again in SpeedDown. In lanes 0 and 4 the left request can fall
				// back to a right turn.
				if (_real_cause || TurnWait)
				{
					if (TurnWait)
						CauseTurnWait = true;
					else
						CauseTurnWait = false;
						
					if(Line == 0)
					{
						TurnLeft();
					}
					else if(Line == 1)
					{
						TurnRight();
					}
					else if(Line == 2)
					{
						if (CarAnimation.ReversLineForward)
							TurnRight();
						else
							TurnLeft();
					}
					else if(Line == 3)
					{
						TurnRight();
					}
					else if(Line == 4)
					{
						TurnLeft();
					}
				}
				
				// A waiting car resumes StartSpeed once the car ahead in its lane is faster.
				if (!_real_cause && TurnWait && FindLineObstacleSpeed(Line) > Speed)
				{
					Speed = StartSpeed;
					TurnWait = false;
				}
			}
			else
			{
				// In overtake stage 2 the car keeps requesting the right turn back until CheckLine
				// allows it.
				TurnRight();
			}
		}
	}
	
	/// <summary>
	/// Sets the active state of the object and of each descendant one by one.
	/// </summary>
	private void ShowObject(Transform _obj, bool _vis)
	{
		_obj.gameObject.SetActive(_vis);
		
		if (_obj.childCount > 0)
		{
			for (int i = 0; i < _obj.childCount; i++)
			{
				ShowObject(_obj.GetChild(i), _vis);
			}
		}
	}
	
	/// <summary>
	/// Roadhogs and police never slow down. Others take the speed of the car ahead in their lane if
	/// it is known and not above StartSpeed, then wait to turn.
	/// </summary>
	private void SpeedDown()
	{
		if (Type != TrafficType.Roadhog && !isPolice)
		{
			int _obstacle_speed = FindLineObstacleSpeed(Line);
			
			if (_obstacle_speed != 0 && _obstacle_speed <= StartSpeed)
			{	
				Speed = _obstacle_speed;
			}
	
			TurnWait = true;
			CauseTurnWait = false;
		}
	}
	
	public void DataUpdate()
	{
	}
}
