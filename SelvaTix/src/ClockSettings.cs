using System;

namespace SelvaTix
{
	/// <summary>
	/// One clock entry of AppSettings: its name and its offset from the local time.
	/// The parameterless constructor and public properties let XmlSerializer write and read it.
	/// </summary>
	[Serializable]
	public class ClockSettings
	{
		private string m_name;
		private int m_offsetHours;
		private int m_offsetMinutes;

		public ClockSettings() {}

		public ClockSettings(string name, int offsetHours, int offsetMinutes)
		{
			m_name = name;
			m_offsetHours = offsetHours;
			m_offsetMinutes = offsetMinutes;
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public int OffsetHours
		{
			get { return m_offsetHours; }
			set { m_offsetHours = value; }
		}

		public int OffsetMinutes
		{
			get { return m_offsetMinutes; }
			set { m_offsetMinutes = value; }
		}
	}
}
