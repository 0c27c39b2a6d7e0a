using System.ServiceModel;

namespace TeltaTro.Commands
{
	/// <summary>
	/// LayerLabelCommandID
	/// </summary>
	[Command(typeof(LayerLabelCommands))]
	public enum LayerLabelCommandID
	{
		/// <summary>
		/// AllCaps
		/// </summary>
		[ShowInMoreCommands(false)]
		AllCaps = 2557,
		/// <summary>
		/// Bold
		/// </summary>
		[ShowInMoreCommands(false)]
		Bold = 2558,
		/// <summary>
		/// Expanded
		/// </summary>
		[ShowInMoreCommands(false)]
		Expanded = 2559,
		/// <summary>
		/// FontColor
		/// </summary>
		[ShowInMoreCommands(false)]
		FontColor = 2560,
		/// <summary>
		/// FontSize
		/// </summary>
		[ShowInMoreCommands(false)]
		FontSize = 2561,
		/// <summary>
		/// FontFamily
		/// </summary>
		[ShowInMoreCommands(false)]
		FontFamily = 2562,
		/// <summary>
		/// Halo
		/// </summary>
		[ShowInMoreCommands(false)]
		Halo = 2563,
		/// <summary>
		/// Highlight
		/// </summary>
		[ShowInMoreCommands(false)]
		Highlight = 2564,
		/// <summary>
		/// Italic
		/// </summary>
		[ShowInMoreCommands(false)]
		Italic = 2565,
		/// <summary>
		/// Shadow
		/// </summary>
		[ShowInMoreCommands(false)]
		Shadow = 2566,
		/// <summary>
		/// Underline
		/// </summary>
		[ShowInMoreCommands(false)]
		Underline = 2567,
		/// <summary>
		/// Increase
		/// </summary>
		[ShowInMoreCommands(false)]
		IncreaseFontSize = 2568,

		/// <summary>
		/// Decrease
		/// </summary>
		[ShowInMoreCommands(false)]
		DecreaseFontSize = 2569,

		/// <summary>
		/// BackGround
		/// </summary>
		[ShowInMoreCommands(false)]
		BackgroundColor = 2570,

		/// <summary>
		/// AllowDuplicate
		/// </summary>
		[ShowInMoreCommands(false)]
		AllowDuplicate = 2571,

		/// <summary>
		/// LabelPartialObject
		/// </summary>
		[ShowInMoreCommands(false)]
		LabelPartialObject = 2572,

		/// <summary>
		/// DiscardOverlapLabel
		/// </summary>
		[ShowInMoreCommands(false)]
		DiscardOverlapLabel = 2573,

		/// <summary>
		/// PositionRetry
		/// </summary>
		[ShowInMoreCommands(false)]
		PositionRetry = 2574,

		/// <summary>
		/// AllowOverlapLabel
		/// </summary>
		[ShowInMoreCommands(false)]
		AllowOverlapLabel = 2575,

		/// <summary>
		/// LabelPosition
		/// </summary>
		[ShowInMoreCommands(false)]
		LabelPosition = 2576,
		
		/// <summary>
		/// LineLeader None
		/// </summary>
		[ShowInMoreCommands(false)]
		LineLeaderNone = 2577,
		
		/// <summary>
		/// Line Leader Simple
		/// </summary>
		[ShowInMoreCommands(false)]
		LineLeaderSimple = 2578,
		
		/// <summary>
		/// Line Leader Arrow
		/// </summary>
		[ShowInMoreCommands(false)]
		LineLeaderArrow = 2579,

		/// <summary>
		/// Label Using
		/// </summary>
		[ShowInMoreCommands(false)]
		LabelUsing = 2580,

		/// <summary>
		/// Abbreviations using
		/// </summary>
		[ShowInMoreCommands(false)]
		AbbreviationsUsing = 2581,

		/// <summary>
		/// Label Preview
		/// </summary>
		[ShowInMoreCommands(false)]
		LabelPreview = 2582
	}
}
