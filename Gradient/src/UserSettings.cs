/*
 * Saves the program's image and text gradient settings to an XML file with the SOAP formatter,
 * reads them back, and can show that file as a WinForms tree. A UserSettings instance holds the
 * file path and a TypeConfiguration made of four nested structs. SaveSoapData writes the whole
 * instance. LoadSoapData deserializes a new instance and copies only its Configuration across.
 * DisplayConfigFile parses the same file with XmlDocument and walks it recursively into TreeNodes.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;
using System.Drawing;

namespace Gradient {
	/// <summary>
	/// The attribute is required because SaveSoapData serializes the whole instance, including
	/// ConfigFileName, and each nested struct carries its own attribute for the same reason.
	/// </summary>
	[Serializable]
	public class UserSettings {
		
		protected string ConfigFileName;
		public TypeConfiguration Configuration;

		#region Initialize ...
	
		[Serializable]
		public struct TypeConfiguration {
			public TypeImageOptions ImageOptions;
			public TypeBlend ImageBlend;
			public TypeTextOptions TextOptions;
			public TypeBlend TextBlend;
		}

		[Serializable]
		public struct TypeTextOptions {
			public string Text;
			public int AntiAliasMode;
			public int TextAlignment;
			public string FontName;
			public float FontSize;
			public FontStyle FontStyle;
			public decimal RotationAngle;
			public decimal BorderHeight;
			public decimal BorderWidth;
			public int TextAlign;
			public int GradientMode;
			public decimal Angle;
			public decimal CenterHeight;
			public decimal CenterWidth;
			public Color StartColor;
			public decimal StartAlpha;
			public Color EndColor;
			public bool EndColorEnabled;
			public decimal EndAlpha;
		}

		[Serializable]
		public struct TypeBlend {
			public bool Enabled;
			public int[] Blend;

		}

		[Serializable]
		public struct TypeImageOptions {
			public decimal Height;
			public decimal Width;
			public int GradientMode;
			public decimal Angle;
			public decimal CenterHeight;
			public decimal CenterWidth;
			public Color StartColor;
			public Color EndColor;
			public bool EndColorEnabled;
		}


		public UserSettings() {
			// For example, a program run from Gradient.exe reads and writes
			// Gradient.exe.config.xml beside it.
			ConfigFileName = Application.ExecutablePath + ".config.xml";
		}

		public UserSettings (string FileName) {
			ConfigFileName = FileName;
		}
		#endregion Initialize ...

		#region Properties ...
		public string FileName {
			get {
				return this.ConfigFileName;
			}
			set {
				this.ConfigFileName = value;
			}
		}
		#endregion Properties ...

		#region Methods ...
		public void SaveSoapData () {
			SaveSoapData(FileName, this);
		}

		public static void SaveSoapData(string FileName, object obj) {

			// FileMode.Create truncates any existing file at this path before the new data is
			// written.
			FileStream  xmlFileStream =  new FileStream(FileName, FileMode.Create);
				
			if(!xmlFileStream.CanWrite) {
				throw(new System.IO.FileLoadException("Cannot load xml file to write. File name: " + FileName,FileName));
			}

			//create a SOAP-based serializer
			SoapFormatter soapFormatter =   new SoapFormatter(null, new StreamingContext(StreamingContextStates.File));

			//serialize the object into the xml file
			soapFormatter.Serialize(xmlFileStream, obj);
			xmlFileStream.Close();
		}

		public void LoadSoapData() {
			// The cast throws if the file's root object is not a UserSettings; only Configuration
			// is copied, so the path stored in the file never replaces this instance's
			// ConfigFileName.
			UserSettings config = (UserSettings)LoadSoapData(FileName);
			Configuration = config.Configuration;
		}
		
		public static object LoadSoapData(string FileName) {

			// FileMode.Open throws when the file does not exist, and that exception reaches the
			// caller.
			FileStream  xmlFileStream =  new FileStream(FileName, FileMode.Open);

			if(!xmlFileStream.CanRead) {
				throw(new System.IO.FileLoadException("Cannot load xml file to read. File name: " + FileName,FileName));
			}
	
			//create a SOAP-based serializer
			SoapFormatter soapFormatter =   new SoapFormatter(null, new StreamingContext(StreamingContextStates.File));

			// Deserialize the object from the file
			try {
				 return soapFormatter.Deserialize(xmlFileStream);
			} catch (Exception ex) {
				throw ex;
			} finally {
				// Runs on both success and failure, so the file handle is released either way.
				xmlFileStream.Close();
			}


		}
		
		public void DisplayConfigFile(TreeNodeCollection Tree) {
			// Any load or parse error is swallowed, so the tree may be left empty or partly built.
			try {
				XmlDocument  xmlDoc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(this.FileName);	
				DisplayXmlNode(xmlDoc, Tree);
			} catch {}
		}

		/// <summary>
		/// Adds one TreeNode per XmlNode, labelled with its Name, then recurses over FirstChild and
		/// NextSibling so the tree follows document order; attributes are not child nodes here,
		/// which is why they are listed separately.
		/// </summary>
		private void DisplayXmlNode(XmlNode configXmlNode, TreeNodeCollection configTreeNode)
		{
			TreeNode tmpNode = configTreeNode.Add(configXmlNode.Name);
			TreeNode TempNode;

			switch (configXmlNode.NodeType) {
				case System.Xml.XmlNodeType.Element:
					if (configXmlNode.Attributes.Count > 0) {
						TempNode = tmpNode.Nodes.Add("ATTRIBUTES");
						foreach (XmlAttribute a in configXmlNode.Attributes) {
							TempNode.Nodes.Add(a.Name + " = " + a.Value);
						}
					}
					break;
				case System.Xml.XmlNodeType.Text:
					// A text node's Name is "#text", so the label is replaced with its content.
					tmpNode.Text = configXmlNode.Value;
					break;
				case System.Xml.XmlNodeType.Comment:
					tmpNode.Text = "<!--" + configXmlNode.Value + "-->";
					break;
				case System.Xml.XmlNodeType.XmlDeclaration:
				case System.Xml.XmlNodeType.ProcessingInstruction:
					// A declaration's Value is its inner text, giving a label such as <?xml
					// version="1.0"?>.
					tmpNode.Text = "<?" + configXmlNode.Name + " " + configXmlNode.Value + "?>";
					break;
				case System.Xml.XmlNodeType.Attribute:
					break;
			}
			XmlNode n = configXmlNode.FirstChild;
			while (n != null) {
				DisplayXmlNode(n, tmpNode.Nodes);
				n = n.NextSibling;
			}
		}
		#endregion Methods ...
	}
}
