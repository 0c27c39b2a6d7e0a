using TeltaTro.Types.Data;

namespace GartaTix.Tabs
{
    /// <summary>An entry of the time tab's extent list: a time layer, or (with no layer) one of the fixed extent choices.</summary>
    public class LayerReference
    {
        public LayerReference(string name, ILayer layer)
        {
            Name = name;
            Layer = layer;
        }

        public string Name { get; }

        public ILayer Layer { get; }

        public override string ToString() => Name;
    }
}
