using UnityEngine;

/// <summary>
/// Self-steering cart: UpdateInfo sets mInput from the next waypoint, and Update smooths that into
/// speed and steering.
/// </summary>
[RequireComponent(typeof(HorseCartcontroller))]
public class HorseControl : MonoBehaviour
{
	//	horse controlls to take input change it to target speed. target speed value are reached to normal speed value
	public Vector2 mInput = Vector2.zero;
	//	sensitivity of the vehicles
	Vector2 mSensitivity = new Vector2(20f, 1f);
	//	timer to wait 
	float timer;
	//	speed
	float mSpeed;
	//	steering value
	float mSteering;
	//	target speed
	float mTargetSpeed;
	//	target steeering
	float mTargetSteering;
	//	this is the transform of the 
	Transform mTrans;
	//	this is the have script
	HorseCartcontroller mStats;
	//	this counts the waypoitne
	private int wayPointCounter;

	///	
	///	data passing for input
	///	
	public Vector2 input
	{
		get { return mInput; }
		set
		{
			mInput = value;
		}
	}
	

	/// <summary>
	/// Walks up the parent chain and returns the nearest HorseControl, or null if none is found.
	/// </summary>
	public static HorseControl Find (Transform trans)
	{
		for(; trans != null; trans = trans.parent)
		{
			HorseControl control = trans.GetComponent<HorseControl>();
			if (control != null)
				return control;
		}
		return null;
	}

	///	
	///	getting input horsecart gets its body tranform and stats script
	///	
	void Start ()
	{
		mTrans = transform;
		mStats = GetComponent<HorseCartcontroller>();
	}


	///	
	///	speed property gets speed value
	///	
	public float speed
	{
		get
		{
			return mSpeed;
		}
	}
	///	
	///	speed property gets steering value
	/// 
	public float steering
	{
		get
		{
			return mSteering;
		}
	}
	///	
	///	update method this method moves the car and when the vehicle gets destoryed when it reaches to the end pont
	///	
	void Update ()
	{
		// Destroy takes effect at end of frame, so the movement code below still runs this frame.
		if(wayPointCounter>=KnightHorseGenerator.totalNumberOfWayPoints-1)
		{
			if(this.gameObject!=null)
			Object.Destroy(this.gameObject);
			else
			{
				return;
			}
		}
		else
		{
		//	initially this is the call which is calculates the vehicles move (which direciton does the vehicles move and turn)
			UpdateInfo();
			// Always follows route 1 of KnightHorseGenerator.wayPointContainer.
			if(Vector3.Distance(transform.position,KnightHorseGenerator.wayPointContainer[1][wayPointCounter+1])<5f)
			{
				wayPointCounter++;
			}
		}


		float  delta = Time.deltaTime;
		// Target speed decays faster while steering. With full steering at 60 fps the factor is
		// 1/60*1.5 = 0.025.
		mTargetSpeed = Mathf.Lerp(mTargetSpeed, 0f, (delta * (0.5f + Mathf.Abs(mTargetSteering))));
		mTargetSteering = Mathf.Lerp(mTargetSteering, 0f, delta * 3f);
		// Sensitivity y=1 means full throttle builds over about 1 s. x=20 saturates steering in
		// about 0.05 s. Both are clamped to [-1, 1].
		mTargetSpeed = Mathf.Clamp((mTargetSpeed + ((delta * mSensitivity.y) * mInput.y)), -1f, 1);
		mSpeed = Mathf.Lerp(mSpeed, mTargetSpeed, Mathf.Clamp01(delta * 5f));
		mTargetSteering = Mathf.Clamp((mTargetSteering + ((delta * mSensitivity.x) * mInput.x *1f)), -1f, 1f);
		mSteering = Mathf.Lerp(mSteering, mTargetSteering, delta * 5f);
		// Turn rate is mSteering*turningSpeed degrees per second. Position moves along the new
		// local forward.
		mTrans.localRotation =  mTrans.localRotation * Quaternion.Euler(0f, (mSteering * delta) * mStats.turningSpeed, 0f);
		mTrans.localPosition = mTrans.localPosition + (((mTrans.localRotation * Vector3.forward) * (mSpeed * delta)) * mStats.movementSpeed);
	}

	///	
	///	update info :->
	///	total waypoints present and current position of the vehicle then we get the angle of the current position and the next waypoint
	///	the calculated angle is then used to change the mSensitivity to take turns and to move in the direction that the next waypoint is
	///	and we also change the value of the input forward which makes the vehicle move forward

	void UpdateInfo()
	{
		if(wayPointCounter>= KnightHorseGenerator.wayPointContainer[1].Length-1)
		{
			return;
		}
		Vector3 lastPos = transform.position;
		Vector3 nextPos = KnightHorseGenerator.wayPointContainer[1][wayPointCounter + 1];

		Vector3 nextVector = nextPos - lastPos;
		// The sign of Cross(next, forward)·up gives the side. A target straight to the right gives
		// -1, so dir<0 steers with x=+1.
		Vector3 normle = Vector3.Cross(nextVector, transform.forward);
		float dir = Vector3.Dot(normle, transform.up);
		if (dir<0)
		{
			float angle=Vector3.Angle(transform.forward,nextVector);
			// Vector3.Angle never exceeds 180. In effect, 20 degrees or more means a full-throttle
			// turn; less means going straight at 0.15 throttle.
			if(angle<=180f&&angle>=20f)
			{
				Debug.Log("i am in 11");
				mInput.y=1f;
				mInput.x=1f;
				
			}
			else
			{
				Debug.Log("i am in 10");
				mInput.y=0.15f;
				mInput.x=0f;
			}
		}
		else 
		{
			float angle=Vector3.Angle(transform.forward,nextVector);
			
			if(angle<=180f&&angle>=20f)
			{
				Debug.Log("i am in 11");
				mInput.y=1f;
				mInput.x=-1f;
				
			}
			else
			{
				Debug.Log("i am in 10");
				
				mInput.y=0.15f;
				mInput.x=0f;
			}
			
		}
		
	}
}
