namespace TeltaTro.Commands
{
	/// <summary>
	/// Gridline Commands
	/// </summary>
	[Command(typeof(GridlineCommands))]
	public enum GridlineCommandId
	{
		/// <summary>
		/// Create Gridline
		/// </summary>
		GridlineCreate = 845,
		/// <summary>
		/// Modify Gridline
		/// </summary>
		GridlinePropertiesDialog = 846,

		/// <summary>
		/// Align Left
		/// </summary>
		GridlineLabelAlignmentLeft = 847,
		/// <summary>
		/// Align Right
		/// </summary>
		GridlineLabelAlignmentRight = 848,
		/// <summary>
		/// Align Above
		/// </summary>
		GridlineLabelAlignmentAbove = 849,
		/// <summary>
		/// Align Below
		/// </summary>
		GridlineLabelAlignmentBelow = 850,
		/// <summary>
		/// Align Horizontal
		/// </summary>
		GridlineLabelAlignmentHorizontalCenter = 851,
		/// <summary>
		/// Align Vertical
		/// </summary>
		GridlineLabelAlignmentVerticalCenter = 852,

		/// <summary>
		/// Show Labels Horizontal
		/// </summary>
		GridlineLabelDirectionHorizontal = 853,
		/// <summary>
		/// Show Labels Vertical
		/// </summary>
		GridlineLabelDirectionVertical = 854,
		/// <summary>
		/// Offest from Gridline
		/// </summary>
		GridlineLabelOffset = 855,
		/// <summary>
		/// Offest from Map Edge
		/// </summary>
		GridlineLabelMapEdgeOffset = 856,
		/// <summary>
		/// Label Placement
		/// </summary>
		GridlineLabelPlacement = 857,
		/// <summary>
		/// Change Label Format
		/// </summary>
		GridlineLabelFormat = 858,
	}
}
