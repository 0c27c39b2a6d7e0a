using Newtonsoft.Json.Converters;

namespace com.precisely.apis.Client
{
	/// <summary>
	/// Formatter for 'date' swagger formats: ISO 8601 dates without a time part (yyyy-MM-dd).
	/// </summary>
	public class SwaggerDateConverter : IsoDateTimeConverter
	{
		public SwaggerDateConverter()
		{
			DateTimeFormat = "yyyy-MM-dd";
		}
	}
}
