namespace MVC3Razor.Models
{
	using System.Configuration;
	using System.Data;
	using System.Data.Common;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	public class DataClassesDataContext : System.Data.Linq.DataContext
	{
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		public DataClassesDataContext() : 
				base(Connect(ConfigurationManager.ConnectionStrings["UsersDB"]), mappingSource)
		{
		}
		
		private static IDbConnection Connect(ConnectionStringSettings settings)
		{
			DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
			connection.ConnectionString = settings.ConnectionString;
			return connection;
		}
		
		public DataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public Table<UsersDB> UsersDB
		{
			get { return this.GetTable<UsersDB>(); }
		}
	}
	
	[Table(Name="UsersDB")]
	public class UsersDB
	{
		[Column(IsPrimaryKey=true, IsDbGenerated=true)]
		public int idUser { get; set; }
		
		[Column]
		public string UserName { get; set; }
		
		[Column]
		public string FirstName { get; set; }
		
		[Column]
		public string LastName { get; set; }
		
		[Column]
		public string City { get; set; }
	}
}
