/*
 * Feature operations take values 0 to 3 and node operations take 4 to 6.
 */
namespace TeltaTro.ToolsWrapper
{
	internal enum mOperationMode : int
	{
		FeatureMove = 0,
		FeatureResize = 1,
		FeatureRotate = 2,
		FeatureDelete = 3,
		NodeMove = 4,
		NodeAdd = 5,
		NodeDelete = 6
	}
}
