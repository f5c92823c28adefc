// Zastępnik (stand-in) klasy ADODB.Connection z interopu COM ADO firmy Microsoft, którą Subiekt GT
// przekazuje dodatkowi. Poza Windows niedostępna; dodatek czyta z niej tylko ConnectionString.
namespace ADODB
{
	public class Connection
	{
		public string ConnectionString { get; set; }
	}
}
