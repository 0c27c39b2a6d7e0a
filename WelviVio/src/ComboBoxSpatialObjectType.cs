namespace WelviVio
{
    /// <summary>
    /// Class model representing an instance of a combo box item (row).
    /// </summary>
    public class ComboBoxSpatialObjectType
    {
        // Default constructor needed for ability to data bind
        public ComboBoxSpatialObjectType() { }

        // Strongly-typed value to bind the row to
        public ViewModelSpatialObjectType ValueObjectEnum { get; set; }

        // String-typed value to bind to for pretty-print rendering of the Enum value
        public string ValueObjectString { get; set; }
    }
}
