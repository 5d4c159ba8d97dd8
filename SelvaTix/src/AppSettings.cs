/*
 * Holds the program's saved settings and moves them to and from XML with XmlSerializer. The
 * settings are three clock entries and a skin file name. Load reads an instance from a stream the
 * caller supplies, and Save writes the current instance to a named file, replacing any file
 * already there.
 */
using System;

namespace SelvaTix
{
	[Serializable]
	public class AppSettings
	{
		
		/// <summary>
		/// Always sized for three entries. The parameterless constructor leaves all three null
		/// until deserialization or the defaults fill them.
		/// </summary>
		private ClockSettings[] m_clockSettings = new ClockSettings [3];
		string m_skinFile;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to rebuild an instance during
		/// Load.
		/// </summary>
		public AppSettings() {}

		public AppSettings( bool setDefaults )
		{
			// When false, this behaves like the parameterless constructor: the clock entries stay
			// null and the skin file stays null.
			if ( setDefaults )
			{
				m_clockSettings[0] = new ClockSettings("Local",0,0);
				m_clockSettings[1] = new ClockSettings("Local",0,0);
				m_clockSettings[2] = new ClockSettings("Local",0,0);
				m_skinFile = "lens.bmp";
			}
		}

		public string SkinFile
		{
			get	{ return m_skinFile; }
			set { m_skinFile = value; }
		}


		public ClockSettings[] ClockSettings
		{
			get	{ return m_clockSettings; }
			set { m_clockSettings = value; }
		}

		public static AppSettings Load(System.IO.Stream inputStream)
		{
			try
			{
				System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(AppSettings));
				System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
				// With no resolver, the reader does not fetch external resources that the XML
				// refers to.
				readerSettings.XmlResolver = null;
				// The reader is disposed here, but with default reader settings the input stream
				// is left open, so the caller still owns it.
				using ( System.Xml.XmlReader reader = System.Xml.XmlReader.Create(inputStream, readerSettings) )
				{
					AppSettings settings = (AppSettings) ser.Deserialize(reader);
					return settings; 
				}
			}
			catch (Exception exc) 
			{
				throw exc;
			}
		}
		/// <summary>
		/// Saves the settings to an XML file
		/// </summary>
		public void Save( string fileName )
		{
		
			try
			{
				// File.OpenWrite does not truncate. Without this delete, a shorter new document
				// would leave old trailing bytes in the file.
				if (System.IO.File.Exists(fileName)) 
					System.IO.File.Delete(fileName);
			
				using ( System.IO.FileStream outputStream = System.IO.File.OpenWrite(fileName) )
				{
					System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(outputStream, System.Text.Encoding.UTF8); 
					System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
					writer.Formatting = System.Xml.Formatting.Indented;
					ser.Serialize(writer, this);				
					writer.Close();
				}
			}
			catch(Exception exc)
			{
				throw exc;
			}

		}
	}
}
