using System.Collections.Generic;
using System.Data;

namespace Export2WAPRO
{
	/// <summary>
	/// Zestaw dokumentów jednego typu pobranych do eksportu
	/// </summary>
	public class ModelZestaw
	{
		/// <summary>
		/// Czy zestaw zawiera dokumenty finansowe (kasowe, bankowe)
		/// </summary>
		public bool IsFinancial { get; set; }

		/// <summary>
		/// Dane zestawu
		/// </summary>
		public DataView dvDataView { get; set; }

		/// <summary>
		/// Identyfikatory wyeksportowanych dokumentów
		/// </summary>
		public List<int> Exported { get; set; }
	}
}
