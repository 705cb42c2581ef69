/*
 * Lists print range modes, which take the values 0 to 3 in declaration order because none are
 * given explicitly.
 */
using System;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	[Guid("0BEDC325-4902-499D-A663-999CC1F91535")]
	public enum PrinterRangeMode
	{
		PRINT_RANGE_ALL,
		PRINT_RANGE_CURRENT_VIEW,
		PRINT_RANGE_CURRENT_PAGE,
		PRINT_RANGE_SELECTED
	}
}
