// Stand-in of the Unity engine (the host): LayerMask, plain maths for the game's scripts.
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly object gate = new object();
		static readonly string[] names = BuiltinNames();

		static string[] BuiltinNames()
		{
			string[] n = new string[32];
			n[0] = "Default";
			n[1] = "TransparentFX";
			n[2] = "Ignore Raycast";
			n[4] = "Water";
			n[5] = "UI";
			return n;
		}

		int m_Mask;

		public int value
		{
			get { return m_Mask; }
			set { m_Mask = value; }
		}

		public static implicit operator int(LayerMask mask)
		{
			return mask.m_Mask;
		}

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask;
			mask.m_Mask = intVal;
			return mask;
		}

		// Unknown names get the first free user slot (8..31) on first use; -1 when full or empty.
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
			{
				return -1;
			}
			lock (gate)
			{
				for (int i = 0; i < 32; i++)
				{
					if (names[i] == layerName)
					{
						return i;
					}
				}
				for (int i = 8; i < 32; i++)
				{
					if (names[i] == null)
					{
						names[i] = layerName;
						return i;
					}
				}
			}
			return -1;
		}
	}
}
