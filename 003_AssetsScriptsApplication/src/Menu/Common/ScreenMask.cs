/*
 * Bit flags combined by OR; for example, Default | Connecting equals 257.
 */
using System;

namespace Assets.Scripts.Application.Menu.Common
{
	[Flags]
	public enum ScreenMask : int
	{
		None       = 0,
		Default    = 1 << 0,
		Sequence   = 1 << 4,
		Connecting = 1 << 8,
		ApperConnect = 1 << 16,
	}
}
