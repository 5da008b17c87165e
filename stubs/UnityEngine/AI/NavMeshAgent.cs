// Stand-in of the Unity engine (the host): NavMeshAgent; with no nav mesh, it walks straight to its destination at its speed.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;

		Vector3 simulated;

		bool hasTarget;

		bool moving;

		bool stopped;

		public float speed { get; set; } = 3.5f;

		public bool updatePosition { get; set; } = true;

		public bool updateRotation { get; set; } = true;

		public Vector3 destination
		{
			get { return this.hasTarget ? this.target : this.Position; }
			set { this.SetDestination(value); }
		}

		// Setting a destination sets the agent going again after Stop, as the game expects.
		public bool SetDestination(Vector3 target)
		{
			if (!this.moving && !this.updatePosition)
			{
				this.simulated = this.transform.position;
			}
			this.target = target;
			this.hasTarget = true;
			this.moving = true;
			this.stopped = false;
			return true;
		}

		public void Stop()
		{
			this.stopped = true;
		}

		Vector3 Position
		{
			get { return this.updatePosition ? this.transform.position : this.simulated; }
		}

		internal void Move(float dt)
		{
			if (!this.moving || this.stopped || this.speed <= 0f)
			{
				return;
			}
			Vector3 from = this.Position;
			Vector3 to = Vector3.MoveTowards(from, this.target, this.speed * dt);
			if (this.updatePosition)
			{
				this.transform.position = to;
			}
			else
			{
				this.simulated = to;
			}
			Vector3 flat = this.target - from;
			flat.y = 0f;
			if (this.updateRotation && flat.sqrMagnitude > 1e-8f)
			{
				this.transform.rotation = Quaternion.LookRotation(flat);
			}
			if ((to - this.target).sqrMagnitude < 1e-8f)
			{
				this.moving = false;
			}
		}
	}
}
