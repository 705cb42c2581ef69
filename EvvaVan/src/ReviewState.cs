/*
 * Lists review states numbered 0 to 4 in declaration order, with NONE as 4.
 */
using System;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	[Guid("532CE454-5D2B-4FFA-82DE-4459EA9086A0")]
	public enum ReviewState
	{
		ACCEPTED,
		REJECTED,
		CANCELLD,
		COMPLETED,
		NONE
	}
}
