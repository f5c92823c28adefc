namespace Export2WAPRO
{
	/// <summary>
	/// Pozycja listy: wyświetlany tekst i wartość (identyfikator)
	/// </summary>
	public class ComboItem
	{
		public string Text { get; set; }

		public object Value { get; set; }

		public ComboItem(string text, object value)
		{
			Text = text;
			Value = value;
		}

		/// <summary>
		/// List controls display ToString, so Text is what the user sees.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}
	}
}
