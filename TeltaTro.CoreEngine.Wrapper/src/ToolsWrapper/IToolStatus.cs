/*
 * Declares callbacks a tool implements while it runs: start, in progress, finish, complete and
 * cancel, plus reports of the current pointer position and of snapping to a node. Every bool
 * return and every bool parameter is marshalled as one byte (U1). Three Finish overloads exist,
 * one taking a key list with a SelectionType, one an mOperationMode, and one an AllType.
 */
namespace TeltaTro.ToolsWrapper
{
	using System.Runtime.InteropServices;
	using TeltaTro.AllTypeWrapper;
	using TeltaTro.Geometry;
	using TeltaTro.SelectionWrapper;

	internal interface IToolStatus
	{
		// Methods
		[return: MarshalAs(UnmanagedType.U1)]
		bool Start(AllType pAllType);
		[return: MarshalAs(UnmanagedType.U1)]
		bool InProgress(AllType pAllType);
		/// <summary>
		/// The Finish overloads differ only in parameter types, so the argument type decides which
		/// one is called.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Finish(mKeyListSet pmKeyListSet, SelectionType mSelType);
		[return: MarshalAs(UnmanagedType.U1)]
		bool Finish(mOperationMode Mode);
		[return: MarshalAs(UnmanagedType.U1)]
		bool Finish(AllType pAllType);
		[return: MarshalAs(UnmanagedType.U1)]
		bool Complete(AllType pAllType);
		void Cancel(AllType pAllType);
		/// <summary>
		/// LPoint is passed by ref, and bShift and bCtrl each marshal as one byte.
		/// </summary>
		void CurrentPosition(AllType pAllType, ref LPoint pPntClient, [MarshalAs(UnmanagedType.U1)] bool bShift, [MarshalAs(UnmanagedType.U1)]  bool bCtrl);
		void SnappedToNodeStart(AllType pAllType, ref LPoint pPntClient, [MarshalAs(UnmanagedType.U1)] bool bShift, [MarshalAs(UnmanagedType.U1)] bool bCtrl);
		void SnappedToNodeComplete(AllType pAllType, ref LPoint pPntClient, [MarshalAs(UnmanagedType.U1)] bool bShift, [MarshalAs(UnmanagedType.U1)] bool bCtrl);
	}
}
