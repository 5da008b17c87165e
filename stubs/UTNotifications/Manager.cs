// Stands in for UTNotifications' Manager: local notifications are not shown; scheduled ones are kept.
using System.Collections.Generic;

namespace UTNotifications
{
	public class Manager
	{
		public class Scheduled
		{
			public int triggerInSeconds;
			public string title;
			public string text;
			public int id;
		}

		static Manager instance;

		public readonly List<Scheduled> scheduled = new List<Scheduled>();

		public static Manager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new Manager();
				}
				return instance;
			}
		}

		// A notification of the same id replaces the earlier one.
		public void ScheduleNotification(int triggerInSeconds, string title, string text, int id)
		{
			this.scheduled.RemoveAll(n => n.id == id);
			this.scheduled.Add(new Scheduled { triggerInSeconds = triggerInSeconds, title = title, text = text, id = id });
		}
	}
}
