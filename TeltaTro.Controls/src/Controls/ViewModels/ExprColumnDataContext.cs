/*
 * Describes a function-call column: its alias is Name followed by Expression in parentheses, and
 * both its column type and its properties text come from ReturnType.
 */
namespace TeltaTro.Controls.ViewModels
{
    class ExprColumnDataContext : ColumnDataContextBase
    {
        public string Name { get; set; }
        public string Expression { get; set; }

        public override string Alias
        {
            get
            {
                // Example: Name "SUM" and Expression "price" give "SUM(price)"; a null Expression
                // concatenates as empty, giving "SUM()".
                return Name + @"(" + Expression + @")";
            }            
        }

        public override FunctionDTType ColType
        {
            get
            {
                return ReturnType;
            }            
        }

        public override string ColProperties
        {
            get
            {
                return ReturnType.ToString();
            }
        }

        public FunctionDTType ReturnType { get; set; }
        public int NumParams { get; set; }
    }
}
