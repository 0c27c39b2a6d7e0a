namespace TeltaTro.GeoObjectWrapper
{
	/// <summary>
	/// Nine anchor positions, numbered row by row from top left to bottom right, except that
	/// center-center takes 0.
	/// </summary>
	internal enum eLabelPosition : int
	{
		LABEL_CTR_CTR = 0,
		LABEL_TOP_LEFT = 1,
		LABEL_TOP_CTR = 2,
		LABEL_TOP_RT = 3,
		LABEL_CTR_LEFT = 4,
		LABEL_CTR_RT = 5,
		LABEL_BOT_LEFT = 6,
		LABEL_BOT_CTR = 7,
		LABEL_BOT_RT = 8
	}
}
