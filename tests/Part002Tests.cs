using UnityEngine;
using Xunit;

namespace Tests
{
	public class Part002Tests : Frames
	{
		[Fact]
		public void TestingButtonLogsWhenTapped()
		{
			string logged = null;
			Debug.Logged += (text, type) => logged = text == "123" ? text : logged;
			Make("Buttons", typeof(testingbuttons));
			Host.Run(2);
			Input.ScriptTap(350, 350);
			Host.Run(3);
			Assert.Equal("123", logged);
		}
	}
}
