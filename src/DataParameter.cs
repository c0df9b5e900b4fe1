using System;

namespace cylaria.Core
{
	/// <summary>
	/// A named value passed to the SQL of DataFactory
	/// </summary>
	public class DataParameter
	{
		public string Name;
		public object Value;

		public DataParameter(string name,object value)
		{
			Name = name;
			Value = value;
		}
	}
}
