/*
 * Summary line: Header is printed straight before Text, and Status picks the line's colour.
 */
namespace Export2WAPRO
{
	/// <summary>
	/// Linia podsumowania eksportu
	/// </summary>
	public class FormatedLine
	{
		public enum EStatus
		{
			Normal,
			Info,
			Warning,
			Error
		}

		public string Header { get; set; }

		public string Text { get; set; }

		public EStatus Status { get; set; }
	}
}
