/*
 * Four-byte date made of a 16-bit year and signed-byte month and day.
 */
namespace TeltaTro.UtilityWrapper
{
	using System;
	struct mmiDATE
	{
		public Int16 y;
		public sbyte m;
		public sbyte d;
	}
}
