namespace Sellario.Cryptography
{
	/// <summary>
	/// Clave y entropía leídas de Security.config para encriptar la configuración.
	/// </summary>
	public sealed class ConfigEncriptionProperties
	{
		private string key;
		private string entropy;

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		public string Entropy
		{
			get { return entropy; }
			set { entropy = value; }
		}
	}
}
