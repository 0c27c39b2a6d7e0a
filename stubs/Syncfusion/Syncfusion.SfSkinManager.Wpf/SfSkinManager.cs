// Stand-in for the Syncfusion WPF suite (commercial, not served): the skin manager. The shell only imports its
// namespace (Syncfusion.SfSkinManager); it calls no member, so the class is empty and controls keep their own look.
namespace Syncfusion.SfSkinManager
{
    public static partial class SfSkinManager
    {
    }
}
