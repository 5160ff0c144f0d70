/*
 * Holds display settings, of which only the logo file name is XML-serialized; the logo image and
 * both grid colors are skipped by XmlSerializer, so the colors keep their field defaults after
 * loading. The image is loaded lazily from the local application data folder and cached until the
 * file name changes.
 */
namespace Sellario.DatabaseApp
{
	using System;
	using System.Reflection;
	using System.Xml.Serialization;
	using System.Drawing;

	using Sellario.Data;
	using Sellario.Drawing;

	[Obfuscation(Exclude = true)]
	public sealed class AppearanceConfig
	{
		private Image companyLogo;

		private string companyLogoFile;

		public string CompanyLogoFile {
			get { return companyLogoFile; }
			// Clearing the cached image makes the next CompanyLogo read reload from the new file.
			set { companyLogoFile = value; companyLogo = null; }
		}

		[XmlIgnore]
		public Image CompanyLogo {
			get { 
				if (companyLogo == null && !String.IsNullOrEmpty(companyLogoFile)) {
					companyLogo = ImageUtil.CloneImage(System.IO.Path.Combine(AppUtil.LocalApplicationData, companyLogoFile));
				}

				return companyLogo;
			} 
		}

		private Color gridRowBackColor = Color.White; 
		
		[XmlIgnore]
		public Color GridRowAlternatingBackColor {
			get { return gridRowAlternatingBackColor; }
			set { gridRowAlternatingBackColor = value; }
		}

		private Color gridRowAlternatingBackColor = Color.FromArgb(232, 242, 254);

		[XmlIgnore]
		public Color GridRowBackColor {
			get { return gridRowBackColor; }
			set { gridRowBackColor = value; }
		}
	}
}
