/*
 * Holds a name and value pair; neither property raises change notices.
 */
namespace TeltaTro.Controls.ViewModels
{
    public class EnglishOperator: ViewModelBase
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
